/// <summary>
/// The view named HeroUpExp.
/// </summary>
public class HeroUpExp : UIView
{
}
