namespace Battle
{
    public static class AppearManager
    {
    }
}
