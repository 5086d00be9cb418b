using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The skills tab of the main character: an icon for each skill; tapping one shows its tip.
/// </summary>
public class HeroSkillControllerMainRole : UIDataController<User_pet>
{
    public static HeroSkillControllerMainRole Instance;

    [SerializeField]
    private HeroSkillIcon[] icons = null;

    protected override void Awake()
    {
        Instance = this;
    }

    public override void UpdateUI()
    {
        List<User_skill> skills = data.Skills;
        for (int i = 0; i < icons.Length; i++)
        {
            icons[i].gameObject.SetActive(i < skills.Count);
            if (i < skills.Count)
            {
                icons[i].UserSkill = skills[i];
            }
        }
    }

    public void OnClickSkill(HeroSkillIcon icon)
    {
        HeroUpgrade_MainRole.instance.OnShowSkillInfo(icon.UserSkill, icon.transform.position);
    }

    void OnDestroy()
    {
        Instance = null;
    }
}
