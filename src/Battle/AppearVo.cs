namespace Battle
{
    /// <summary>
    /// How a role comes into the fight: whether it stands there from the first.
    /// </summary>
    public class AppearVo
    {
        public bool isFirst;
    }
}
