public static class EffManagers
{
}
