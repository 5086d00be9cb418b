// Stand-in for Unity's coroutines and the yields that the game's files use.
using System;
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction
    {
        internal float startTime;

        internal virtual bool Ready()
        {
            return true;
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }

        internal override bool Ready()
        {
            return Time.time >= startTime + seconds - 1e-6f;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator Root;
        internal object wait;
        internal bool done;
        int yieldFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            Root = routine;
        }

        internal override bool Ready()
        {
            return done;
        }

        internal bool CanResume()
        {
            if (wait is YieldInstruction y)
                return y.Ready();
            return Time.frameCount > yieldFrame;
        }

        internal void MoveNext()
        {
            bool more;
            try
            {
                more = Root.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more || done)
            {
                Stop();
                return;
            }
            wait = Root.Current;
            yieldFrame = Time.frameCount;
            if (wait is YieldInstruction y)
                y.startTime = Time.time;
        }

        internal void Stop()
        {
            done = true;
            Engine.Remove(this);
        }
    }
}
