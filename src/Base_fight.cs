public class Base_fight
{
}
