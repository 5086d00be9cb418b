/// <summary>
/// The view named TipForgeDecomposeConfirm.
/// </summary>
public class TipForgeDecomposeConfirm : UIView
{
}
