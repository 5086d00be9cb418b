/*
 * Each frame mirrors this object to match the parent's facing. A parent y-angle of 180 gives a
 * local y-rotation of 180 and a negative x scale. Any other angle gives zero rotation and a
 * positive x scale. _parent falls back to transform.parent in Start when not set.
 */
using UnityEngine;

public class OnParticleCollisionManagers : MonoBehaviour
{

    private Rigidbody2D _rigidbody;
    public Vector3 _Velocity;
    private int id = 0;
    public Transform _parent;
    void Start()
    {
        if (_parent == null)
        {
            _parent = transform.parent;
        }

    }

    // Update is called once per frame
    void Update()
    {
        // The int cast truncates, so 179.9 counts as not flipped.
        if ((int)_parent.transform.localEulerAngles.y == 180)
        {
            gameObject.transform.localRotation = (Quaternion.Euler(new Vector3(0, 180, 0)));
            // Checking the sign first flips the scale only once instead of every frame.
            if (gameObject.transform.localScale.x > 0)
            {
                gameObject.transform.localScale = new Vector3(-gameObject.transform.localScale.x,
                    gameObject.transform.localScale.y,
                    gameObject.transform.localScale.z);
            }
        }
        else
        {
            gameObject.transform.localRotation = (Quaternion.Euler(new Vector3(0, 0, 0)));
            if (gameObject.transform.localScale.x < 0)
            {
                gameObject.transform.localScale = new Vector3(-gameObject.transform.localScale.x,
                    gameObject.transform.localScale.y,
                    gameObject.transform.localScale.z);
            }
        }
    }
    void OnEnable()
    {
    }
}
