// Stand-in for Unity's coroutines and the yields that the game's files use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
        internal float startTime;
        internal float startRealtime;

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

    /// <summary>Waits that many seconds of real time, whatever Time.timeScale is.</summary>
    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        readonly float seconds;

        public WaitForSecondsRealtime(float time)
        {
            seconds = time;
        }

        internal override bool Ready()
        {
            return Time.realtimeSinceStartup >= startRealtime + seconds - 1e-6f;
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
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            Root = routine;
            stack.Push(routine);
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

        /// <summary>Runs to the next yield; a yielded IEnumerator runs nested until it ends.</summary>
        internal void MoveNext()
        {
            while (!done)
            {
                var top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    more = false;
                    stack.Clear();
                    stack.Push(top);
                }
                if (done)
                    return;
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0)
                        Stop();
                    continue;
                }
                wait = top.Current;
                if (wait is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                yieldFrame = Time.frameCount;
                if (wait is YieldInstruction y)
                {
                    y.startTime = Time.time;
                    y.startRealtime = Time.realtimeSinceStartup;
                }
                return;
            }
        }

        internal void Stop()
        {
            done = true;
            Engine.Remove(this);
        }
    }
}
