// Stand-in for the ootii physics library: a force applied to a body, in one of Unity's force
// modes, from its start time for its duration, taken from and given back to a pool.
using System.Collections.Generic;
using UnityEngine;

namespace com.ootii.Physics
{
    [System.Serializable]
    public class Force
    {
        static readonly Stack<Force> pool = new Stack<Force>();

        public ForceMode Type;
        public Vector3 Value;
        public float StartTime;
        public float Duration;

        public static Force Allocate()
        {
            Force force = pool.Count > 0 ? pool.Pop() : new Force();
            force.Type = ForceMode.Force;
            force.Value = Vector3.zero;
            force.StartTime = Time.time;
            force.Duration = 0f;
            return force;
        }

        public static void Release(Force force)
        {
            if (force != null && !pool.Contains(force))
                pool.Push(force);
        }
    }
}
