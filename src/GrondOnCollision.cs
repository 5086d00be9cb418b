/*
 * When an Enemy-layer collider enters this trigger, that collider stops being a trigger and
 * collides solidly.
 */
using UnityEngine;

public class GrondOnCollision : MonoBehaviour
{
    void OnCollisionStay2D(Collision2D coll)
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Enemy"))
        {
            other.gameObject.GetComponent<Collider2D>().isTrigger = false;
        }
    }
}
