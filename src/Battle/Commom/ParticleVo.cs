namespace Battle.Commom
{
    /// <summary>
    /// A particle effect by its id; an empty id means none.
    /// </summary>
    public class ParticleVo
    {
        public string id = string.Empty;

        public bool hasData
        {
            get { return !string.IsNullOrEmpty(id); }
        }
    }
}
