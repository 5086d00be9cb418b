using UnityEngine;

public class BoarUIRoad : MonoBehaviour
{
}
