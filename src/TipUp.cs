/// <summary>
/// The view of rising messages (TipManage).
/// </summary>
public class TipUp : UIView
{
}
