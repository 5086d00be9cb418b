public enum FightAtkType
{
}
