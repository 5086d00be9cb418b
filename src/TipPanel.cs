/// <summary>
/// A short message to the player from the account SDK, shown as the game's other short messages are.
/// </summary>
public static class TipPanel
{
    public static void showTip(string info)
    {
        DataPort.tip.ViewSys(info);
    }
}
