// Stand-in for UnityEngine.Handheld (the full-screen movie of a phone: nothing is played here, it
// is logged) and QualitySettings.
namespace UnityEngine
{
    public enum FullScreenMovieControlMode
    {
        Hidden
    }

    public enum FullScreenMovieScalingMode
    {
        AspectFill
    }

    public static class Handheld
    {
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
        {
            Debug.Log("movie " + path);
            return true;
        }
    }

    public static class QualitySettings
    {
        public static void SetQualityLevel(int index)
        {
            Debug.Log("quality " + index);
        }
    }
}
