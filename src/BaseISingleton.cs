using UnityEngine;

/// <summary>
/// One component of a kind: I finds the one in the scene, or makes it on a new object.
/// </summary>
public class BaseISingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T instance;

    public static T I
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
                if (instance == null)
                {
                    instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
            }
            return instance;
        }
    }

    /// <summary>
    /// Makes the one component on a new object; isDontDestroy keeps it through scene loads.
    /// </summary>
    public static void CreateInstance(bool isDontDestroy)
    {
        instance = new GameObject(typeof(T).Name).AddComponent<T>();
        if (isDontDestroy)
        {
            DontDestroyOnLoad(instance.gameObject);
        }
    }

    public static bool IsValid()
    {
        return instance != null;
    }

    protected virtual void Awake()
    {
        instance = this as T;
    }

    /// <summary>
    /// Keeps this as the one component of its kind, or, when another is there already, removes this
    /// one's object and says so.
    /// </summary>
    protected bool CheckInstance()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return false;
        }
        instance = this as T;
        return true;
    }

    protected virtual void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }
}
