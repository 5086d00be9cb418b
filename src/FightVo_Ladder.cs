public class FightVo_Ladder
{
}
