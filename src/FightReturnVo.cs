/// <summary>
/// Carries a view name and an untyped payload as one pair.
/// </summary>
public class FightReturnVo
{
    public string viewName = "";
    public object data = null;
}
