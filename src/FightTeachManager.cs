public class FightTeachManager
{
}
