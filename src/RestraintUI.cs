using UnityEngine;

/// <summary>
/// Has no members: attached, it only marks its object as having this component.
/// </summary>
public class RestraintUI : MonoBehaviour
{
}
