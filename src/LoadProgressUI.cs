using UnityEngine;

public class LoadProgressUI : MonoBehaviour
{
}
