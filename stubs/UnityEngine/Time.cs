// Stand-in for UnityEngine.Time, advanced by the frame loop (Engine.Step).
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float fixedTime { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
        public static float maximumDeltaTime = 0.3333333f;
        public static float timeScale = 1f;
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; internal set; }

        internal static void Reset()
        {
            time = fixedTime = realtimeSinceStartup = 0f;
            fixedDeltaTime = 0.02f;
            timeScale = 1f;
            frameCount = 0;
        }

        internal static void Advance(float dt)
        {
            frameCount++;
            // deltaTime is not capped by maximumDeltaTime, unlike Unity.
            deltaTime = dt * timeScale;
            time += deltaTime;
            realtimeSinceStartup += dt;
        }
    }
}
