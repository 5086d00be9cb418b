/// <summary>
/// The player's data ports.
/// </summary>
public static class DataPort
{
    public static Port_ride ride = new Port_ride();
}
