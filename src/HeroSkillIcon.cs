using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A skill's icon.
/// </summary>
public class HeroSkillIcon : MonoBehaviour
{
    [SerializeField]
    private Image imgIcon;

    private User_skill userSkill;

    public User_skill UserSkill
    {
        get { return userSkill; }
        set
        {
            userSkill = value;
            // The icon loads on set, so the value must not be null.
            imgIcon.sprite = LoadManager.GetBundleAsset<Sprite>("icon", userSkill.BaseSkill.urlPic);
        }
    }
}
