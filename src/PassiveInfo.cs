public static class PassiveInfo
{
}
