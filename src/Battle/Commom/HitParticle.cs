namespace Battle.Commom
{
    /// <summary>
    /// The effects a role shows when hit, one picked at random.
    /// </summary>
    public class HitParticle
    {
        public HitEffectOptions[] hitEffects = new HitEffectOptions[0];
    }
}
