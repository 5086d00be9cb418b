using UnityEngine;

/// <summary>
/// What a FollowObjDrag drags: a copy that follows the pointer, handed to a target on release with
/// the drag it came from.
/// </summary>
public class FollowObjRes : MonoBehaviour
{
    public FollowObjDrag fromDrag;
}
