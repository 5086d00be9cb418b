// Stand-in for UnityEngine.Sprite: a blank placeholder with a name.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
    }

    public enum TextAnchor
    {
        MiddleLeft,
        MiddleCenter
    }
}
