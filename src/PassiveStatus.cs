/// <summary>
/// Passive phases Start, Ing and End, numbered 0 to 2.
/// </summary>
public enum PassiveStatus
{
    Start = 0,
    Ing = 1,
    End = 2
}
