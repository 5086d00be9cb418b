public class FightChange
{
}
