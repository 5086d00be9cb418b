/*
 * Fills the result screen shown after a pet's grow stage rises by one. It finds a skill-open row
 * whose level equals the new grow value and whose type is 1. If one exists and the pet isn't the
 * role, the panel takes the size and position of the skill layout and shows that skill; otherwise
 * it takes the initial layout and hides the skill block. Stat text is then built by comparing the
 * pet with a copy whose grow is one lower.
 */
using LitJson;
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

public class HeroUpFosterSucceed : UIViewController<User_pet>
{
    [SerializeField]
    HeroModel model;
    [SerializeField]
    private RectTransform baseTransform;
    [SerializeField]
    private RectTransform initBaseTransform;
    [SerializeField]
    private RectTransform skillBaseTransform;
    [SerializeField]
    private GameObject skillObj;
    [SerializeField]
    private Image icon;
    [SerializeField]
    private Text txtInfo;
    [SerializeField]
    private Text txtName;
    /// <summary>
    /// Skill-open row matched in the last UpdateUI, or null when the new grow stage unlocks none.
    /// </summary>
    Base_skill_open baseSkillOpen;

    [SerializeField]
    private Text[] txt_Property;

    void Start()
    {
        MasterAudio.PlaySound("StarUp", 1f);
    }

    public override void UpdateUI()
    {
        base.UpdateUI();
        model.Data = data;

        baseSkillOpen = DataPort.pet.ListBaseSkillOpen.Find(d => d.lv == data.grow && d.type == 1);
        if (baseSkillOpen != null && !data.IsRole())
        {
            // Size and world position are both taken from the placeholder rect, so the layout is
            // set by those two rects in the scene.
            baseTransform.SetSize(skillBaseTransform.rect.width, skillBaseTransform.rect.height);
            baseTransform.transform.position = skillBaseTransform.position;
            skillObj.SetActive(true);
            // sort counts from 1, so sort 2 selects Skills[1].
            var uSkill = data.Skills[baseSkillOpen.sort - 1];
            var bSkill = uSkill.BaseSkill;
            icon.sprite = LoadManager.GetBundleAsset<Sprite>("icon/skill", bSkill.urlPic);
            txtInfo.text = uSkill.Info;
            // Turns literal backslash-n sequences in the skill text into real line breaks.
            txtInfo.text = txtInfo.text.Replace("\\n", "\n");
            txtName.text = LanguageKit.GetLabel(bSkill.name);
        }
        else
        {
            baseTransform.SetSize(initBaseTransform.rect.width, initBaseTransform.rect.height);
            baseTransform.transform.position = initBaseTransform.position;
            skillObj.SetActive(false);
        }
        // The copy's grow is lowered, not data's, so it stands for the stage before the upgrade.
        var preUserPet = data.Copy();
        preUserPet.grow--;
        var basePetPro = new Property(data.BasePet, true);
        var property = data.Property - preUserPet.Property;

        // Base pet stats scaled by phaseUp times growUp of the matching grow row, for the new and
        // the previous stage.
        var growPetPro = basePetPro * (data.BGrow.phaseUp * data.BGrow.growUp);
        var preGrowPetPro = basePetPro * (preUserPet.BGrow.phaseUp * preUserPet.BGrow.growUp);

        var str_addProperty = Language.Get(12048);
        txt_Property[0].text = Property.GetFieldName(PropertyField.Hp) + str_addProperty + ":" + preGrowPetPro.hp.ToString("f1") + "\n"
                             + Property.GetFieldName(PropertyField.Attack) + str_addProperty + ":" + preGrowPetPro.attack.ToString("f1") + "\n"
                             + Property.GetFieldName(PropertyField.PDef) + str_addProperty + ":" + preGrowPetPro.pDef.ToString("f1") + "\n"
                             + Property.GetFieldName(PropertyField.MDef) + str_addProperty + ":" + preGrowPetPro.mDef.ToString("f1");

        txt_Property[1].text = growPetPro.hp.ToString("f1") + "\n" + growPetPro.attack.ToString("f1") + "\n" + growPetPro.pDef.ToString("f1") + "\n" + growPetPro.mDef.ToString("f1");

        txt_Property[2].text = Property.GetFieldName(PropertyField.Hp) + ": +" + property.hp.ToString("f0") + "\n"
                             + Property.GetFieldName(PropertyField.Attack) + ": +" + property.attack.ToString("f0") + "\n"
                             + Property.GetFieldName(PropertyField.PDef) + ": +" + property.pDef.ToString("f0") + "\n"
                             + Property.GetFieldName(PropertyField.MDef) + ": +" + property.mDef.ToString("f0");
    }
}
