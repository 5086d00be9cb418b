public static class FightTypeFights
{
}
