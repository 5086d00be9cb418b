// Stand-in for UnityEngine.Input: the pointer's position on the screen, moved by the host's typed input.
namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
    }
}
