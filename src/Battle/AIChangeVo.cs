namespace Battle
{
    /// <summary>
    /// One step of a role's AI: what it does next.
    /// </summary>
    public class AIChangeVo
    {
        public AIChangeType type;
    }
}
