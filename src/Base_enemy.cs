public class Base_enemy
{
}
