public class BossInfoVo
{
}
