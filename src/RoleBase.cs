using UnityEngine;

public class RoleBase : MonoBehaviour
{
}
