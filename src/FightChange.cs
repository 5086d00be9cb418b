using LitJson;

/// <summary>
/// A hero who comes to help during a fight: pid, and whether he takes the place of the weakest
/// hero (IsTraget) rather than joining beside the player.
/// </summary>
public class FightChange
{
    public int pid;
    public bool IsTraget;

    public FightChange(JsonData d)
    {
        pid = FightJson.Int(d, "pid", 0);
        IsTraget = FightJson.Bool(d, "isTarget", false);
    }
}
