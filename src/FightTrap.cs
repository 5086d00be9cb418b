public class FightTrap
{
}
