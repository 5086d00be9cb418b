public static class PreparationManager
{
}
