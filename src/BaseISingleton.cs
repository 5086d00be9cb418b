using UnityEngine;

/// <summary>
/// One component of a kind: I finds the one in the scene, or makes it on a new object.
/// </summary>
public class BaseISingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T instance;

    public static T I
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>() ?? new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return instance;
        }
    }

    public static bool IsValid
    {
        get { return instance != null; }
    }

    protected virtual void Awake()
    {
        instance = this as T;
    }

    protected virtual void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }
}
