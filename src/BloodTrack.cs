using UnityEngine;

public class BloodTrack : MonoBehaviour
{
}
