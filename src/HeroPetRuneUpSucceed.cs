/*
 * Runs the popup shown after a successful rune rise. OnBeforeShow reads HeroPetRuneUpData from the
 * pipeline key "HeroPetRuneUpSucceed" and keeps the property captured before the rise and the
 * reloaded pet. UpdateUI shows the model, the name with its upgrade, and HP, attack, physical and
 * magical defence before and after side by side, rounded to whole numbers. The "StarUp" sound
 * plays on Start. HeroPetRuneUpData is the carrier that HeroPetPropertyController fills.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

public class HeroPetRuneUpSucceed : UIViewController<User_pet>
{
    [SerializeField]
    private HeroModel model = null;

    [SerializeField]
    private Text[] txtContent = null;

    [SerializeField]
    private Text txtName = null;

    [SerializeField]
    private Text[] txt_Property = null;

    /// <summary>
    /// Property from before the rise, compared against the pet's current property.
    /// </summary>
    private Property pty;

    private void Start()
    {
        MasterAudio.PlaySound("StarUp");
    }

    protected override void OnBeforeShow()
    {
        HeroPetRuneUpData hprud = (HeroPetRuneUpData)UIViewPipeline.Get("HeroPetRuneUpSucceed", false);
        pty = hprud.pty;
        Data = hprud.userPet;
    }

    public override void UpdateUI()
    {
        base.UpdateUI();

        model.Data = data;

        // The suffix is added even at upgrade 0, giving "Name+0".
        txtName.text = data.BasePet.name + "+" + data.upgrade;

        Property afterProperty = Data.Property;

        Property preProperty = pty;

        // Label 0 shows hprud.pty, the property captured before the rise.
        txt_Property[0].text = Config.Property.GetFieldName(PropertyField.Hp) + ":" + preProperty.hp.ToString("f0") + "\n" + Config.Property.GetFieldName(PropertyField.Attack) + ":" + preProperty.attack.ToString("f0") +
                               "\n" + Config.Property.GetFieldName(PropertyField.PDef) + ":" + preProperty.pDef.ToString("f0") + "\n" + Config.Property.GetFieldName(PropertyField.MDef) + ":" + preProperty.mDef.ToString("f0");

        // Label 1 shows the current pet property, the one after the rise.
        txt_Property[1].text = Config.Property.GetFieldName(PropertyField.Hp) + ":" + afterProperty.hp.ToString("f0") + "\n" + Config.Property.GetFieldName(PropertyField.Attack) + ":" + afterProperty.attack.ToString("f0") +
                               "\n" + Config.Property.GetFieldName(PropertyField.PDef) + ":" + afterProperty.pDef.ToString("f0") + "\n" + Config.Property.GetFieldName(PropertyField.MDef) + ":" + afterProperty.mDef.ToString("f0");
    }
}

/// <summary>
/// pty is filled before the Rune.RiseRune request and userPet after its response, so the two
/// describe different moments.
/// </summary>
public class HeroPetRuneUpData
{
    public Property pty;
    public User_pet userPet;
}
