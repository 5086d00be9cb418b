namespace BaseClass
{
    /// <summary>
    /// Declares no members, so instances carry no state or behaviour of their own.
    /// </summary>
    public class StageObject
    {
    }
}
