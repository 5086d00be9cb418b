public class FightThing
{
}
