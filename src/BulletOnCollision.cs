using UnityEngine;

public class BulletOnCollision : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {

    }

    // Update is called once per frame
    void Update ()
    {

    }

    /// <summary>
    /// Removes this bullet the first time it enters anything on the Enemy layer.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        GameObject go = other.gameObject;

        if (go.layer == LayerMask.NameToLayer("Enemy"))
        {
            Object.Destroy(gameObject);
            print("HHHHHHHHHHH");
        }
    }
}
