// Stand-in for the EasyTouch input plug-in: the one touch manager of the scene; gestures come
// from the host's typed input, so it recognises none of its own.
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
    public class EasyTouch : MonoBehaviour
    {
        static EasyTouch current;

        /// <summary>The manager, made on a new object when there is none.</summary>
        public static EasyTouch instance
        {
            get
            {
                if (current == null)
                    current = new GameObject("EasyTouch").AddComponent<EasyTouch>();
                return current;
            }
        }

        /// <summary>The manager if there is one, else null.</summary>
        public static EasyTouch safeInstance
        {
            get { return current; }
        }
    }
}
