using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The skills tab of the hero detail: each skill's name and level.
/// </summary>
public class HeroSkillController : MonoBehaviour
{
    [SerializeField]
    private Text[] txtSkills = null;

    public void SetData(User_pet up, bool isShow)
    {
        gameObject.SetActive(isShow);
        if (!isShow)
        {
            return;
        }
        List<User_skill> skills = up.Skills;
        for (int i = 0; i < txtSkills.Length; i++)
        {
            txtSkills[i].gameObject.SetActive(i < skills.Count);
            if (i < skills.Count)
            {
                txtSkills[i].text = skills[i].BaseSkill.name + " L" + skills[i].lv;
            }
        }
    }
}
