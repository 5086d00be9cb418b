public class Base_grow
{
}
