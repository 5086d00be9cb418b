/// <summary>
/// The combined activities, one port each.
/// </summary>
public class Port_activityYY : IPort
{
    public Port_planSnatch planSnatch = new Port_planSnatch();
    public Port_planSnatchLog planSnatchLog = new Port_planSnatchLog();
    public Port_planShop planShop = new Port_planShop();
    public Port_planTreasure planTreasure = new Port_planTreasure();
    public Port_planTreasureLog planTreasureLog = new Port_planTreasureLog();
    public Port_gameEgg gameEgg = new Port_gameEgg();
    public Port_planLuckGameLog planLuckGameLog = new Port_planLuckGameLog();

    /// <summary>
    /// Clears nothing, so the nested ports keep their data through DataPort.Reset.
    /// </summary>
    public void Destroy()
    {
    }
}
