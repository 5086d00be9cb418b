using UnityEngine;

public class FightResultBossWorldHelp : MonoBehaviour
{
}
