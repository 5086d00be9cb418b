/// <summary>
/// The view named EquipsRefine.
/// </summary>
public class EquipsRefine : UIView
{
}
