public static class UICache
{
}
