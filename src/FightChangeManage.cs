public static class FightChangeManage
{
}
