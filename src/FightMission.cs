public static class FightMission
{
}
