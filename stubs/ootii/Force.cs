// Stand-in for the ootii physics library: a force applied to a body.
namespace com.ootii.Physics
{
    public class Force
    {
    }
}
