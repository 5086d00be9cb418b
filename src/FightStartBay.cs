public class FightStartBay
{
}
