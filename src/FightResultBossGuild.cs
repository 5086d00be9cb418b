using UnityEngine;

public class FightResultBossGuild : MonoBehaviour
{
}
