namespace Battle
{
    public class Hit
    {
    }
}
