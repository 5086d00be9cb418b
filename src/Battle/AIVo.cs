namespace Battle
{
    /// <summary>
    /// The AI data that an attack or a hurt hands on.
    /// </summary>
    public class AIVo
    {
    }
}
