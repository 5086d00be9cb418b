using UnityEngine;

public class FightResultLadder : MonoBehaviour
{
}
