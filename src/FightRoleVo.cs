public class FightRoleVo
{
}
