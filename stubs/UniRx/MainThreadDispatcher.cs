// Stand-in for UniRx's MainThreadDispatcher: runs a coroutine on one lasting object of its own.
using System.Collections;
using UnityEngine;

namespace UniRx
{
    public class MainThreadDispatcher : MonoBehaviour
    {
        static MainThreadDispatcher instance;

        public static new Coroutine StartCoroutine(IEnumerator routine)
        {
            if (instance == null)
            {
                instance = new GameObject("MainThreadDispatcher").AddComponent<MainThreadDispatcher>();
                DontDestroyOnLoad(instance.gameObject);
            }
            return ((MonoBehaviour)instance).StartCoroutine(routine);
        }
    }
}
