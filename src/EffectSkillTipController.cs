using UnityEngine;

public class EffectSkillTipController : MonoBehaviour
{
}
