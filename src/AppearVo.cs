public class AppearVo
{
}
