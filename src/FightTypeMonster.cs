public static class FightTypeMonster
{
}
