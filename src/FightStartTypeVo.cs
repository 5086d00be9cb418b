public class FightStartTypeVo
{
}
