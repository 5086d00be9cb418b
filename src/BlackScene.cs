using UnityEngine;

public class BlackScene : MonoBehaviour
{
}
