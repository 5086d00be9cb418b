/// <summary>
/// A stage of several fights: which one is fought, how many there are, and the rage carried from
/// one to the next.
/// </summary>
public static class FightTypeFights
{
    public static int curFightId;
    public static int maxFight;
    public static float rage;

    public static void OnLoadBattleScene(int fightId, int fightCount)
    {
        curFightId = fightId;
        maxFight = fightCount;
    }
}
