namespace Battle.Enum
{
    /// <summary>
    /// Where on the body a hit effect appears: at the feet, the centre, or the top of the hurt box.
    /// </summary>
    public enum EffectBodyBones
    {
        Bottom,
        Center,
        Hurt
    }
}
