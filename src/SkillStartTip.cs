using UnityEngine;

public class SkillStartTip : MonoBehaviour
{
}
