public static class FightTypeTower
{
}
