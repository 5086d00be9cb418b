public static class RolePreb
{
}
