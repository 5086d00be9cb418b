using UnityEngine;

/// <summary>
/// What the skill tip shows: the skill, and where.
/// </summary>
public class TipSkillInfoVo
{
    public User_skill uSkill;
    public Vector3 position;
}
