public static class FightSoundManager
{
}
