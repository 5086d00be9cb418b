/// <summary>
/// The view named TipLuckyGameAwards.
/// </summary>
public class TipLuckyGameAwards : UIView
{
}
