using UnityEngine;

/// <summary>
/// Gives its pooled object back to the pool delayTime seconds after it was spawned.
/// </summary>
public class ObjectDestroyInPool : MonoBehaviour
{
    public float delayTime;

    void Start()
    {
        Invoke("Recycle", delayTime);
    }

    void Recycle()
    {
        Destroy(this);
        ObjectPoolManager.Despawn(gameObject);
    }
}
