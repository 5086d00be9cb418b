public static class GameConfig
{
}
