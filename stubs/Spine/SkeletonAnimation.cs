// Stand-in for spine-unity's SkeletonAnimation: a skeleton on an object, playing its starting
// animation from when it wakes and advancing its animation state each frame. Nothing is drawn.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        /// <summary>The skeleton's data: its name in Assets/Animations.</summary>
        public string skeletonDataAsset = "";
        public string AnimationName = "";
        public bool loop;
        public float timeScale = 1f;

        public AnimationState state;
        float lastTime;

        void Awake()
        {
            lastTime = Time.time;
            state = new AnimationState(skeletonDataAsset);
            if (AnimationName.Length > 0)
                state.SetAnimation(0, AnimationName, loop);
        }

        void Update()
        {
            state.Update((Time.time - lastTime) * timeScale);
            lastTime = Time.time;
        }
    }
}
