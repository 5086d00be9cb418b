using UnityEngine;
using System.Collections;
using System;

namespace Game.Utils.Extends
{
	//MonoBehaviour扩展
	public static class MonoBehaviourExtends
	{

		static IEnumerator Delay(float time,System.Action action)
		{
			yield return new WaitForSeconds(time);
			action ();
		}


		/// <summary>
		/// A null action starts nothing and returns null. The coroutine stops if the GameObject is
		/// deactivated or destroyed.
		/// </summary>
		public static Coroutine Delay(this MonoBehaviour behaviour,float time,System.Action action)
		{
			if(action==null)
			{
				return null;
			}
			return behaviour.StartCoroutine(Delay(time,action));

		}

		/// <summary>
		/// Each pass waits first and then tests, so func first runs after one interval. The loop
		/// ends when func returns true.
		/// </summary>
		static IEnumerator Loop(float seconds,Func<bool> func)
		{
			while(true)
			{
				yield return new WaitForSeconds(seconds);
				if(func())
				{
					break;
				}
			}
		}

		public static Coroutine Loop(this MonoBehaviour behaviour,float time,Func<bool> func)
		{
			if(func==null)
			{
				return null;
			}
			return behaviour.StartCoroutine(Loop(time,func));

		}

		static IEnumerator Loop(float min_t,float max_t,Func<bool> func)
		{
			while(true)
			{
				// A new random wait is drawn each pass. For floats, Random.Range can return max_t
				// itself.
				yield return new WaitForSeconds(UnityEngine.Random.Range(min_t, max_t));
				if(func())
				{
					break;
				}
			}
		}

		public static Coroutine Loop(this MonoBehaviour behaviour,float min_t,float max_t,Func<bool> func)
		{
			if(func==null)
			{
				return null;
			}
			return behaviour.StartCoroutine(Loop(min_t,max_t,func));

		}

		static IEnumerator FrameEnd(System.Action action)
		{
			// Runs after the frame has rendered.
			yield return new WaitForEndOfFrame();
			action ();
		}


		public static Coroutine FrameEnd(this MonoBehaviour behaviour,System.Action action)
		{
			if(action==null)
			{
				return null;
			}
			return behaviour.StartCoroutine(FrameEnd(action));

		}

		static IEnumerator LoopFrame(System.Action action)
		{

			while(true)
			{
				// Runs the action every frame starting with the next one and never ends by itself.
				// Stop it with the returned Coroutine.
				yield return null;
				action ();
			}
		}

		public static Coroutine LoopFrame(this MonoBehaviour behaviour,System.Action action)
		{
			if(action==null)
			{
				return null;
			}
			return behaviour.StartCoroutine(LoopFrame(action));
		}


		static IEnumerator LoopFrameBreak(System.Func<bool> func)
		{

			while(true)
			{
				yield return null;
				if(func())
				{
					break;
				}

			}
		}

		public static Coroutine LoopFrameBreak(this MonoBehaviour behaviour,System.Func<bool> func)
		{
			if(func==null)
			{
				return null;
			}
			return behaviour.StartCoroutine(LoopFrameBreak(func));
		}
	}
}
