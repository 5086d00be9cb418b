using UnityEngine;

public class FightResultCommon : MonoBehaviour
{
}
