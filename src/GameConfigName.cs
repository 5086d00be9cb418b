public static class GameConfigName
{
}
