namespace Battle.Enum
{
    public enum HitType
    {
    }
}
