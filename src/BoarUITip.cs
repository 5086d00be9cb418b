using UnityEngine;

public class BoarUITip : MonoBehaviour
{
}
