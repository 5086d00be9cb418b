using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The property tab of the main character: his model, name, level, power and values.
/// </summary>
public class HeroPropertyController_MainRole : UIDataController<User_pet>
{
    public static HeroPropertyController_MainRole instance;

    [SerializeField]
    private HeroModel model = null;
    [SerializeField]
    private Text txtName = null;
    [SerializeField]
    private Text txtLv = null;
    [SerializeField]
    private Text txtPower = null;
    [SerializeField]
    private HeroPropertyInfoController heroPropertyInfoController = null;

    protected override void Awake()
    {
        // Holds the most recently awakened instance; OnDestroy clears it.
        instance = this;
    }

    public override void UpdateUI()
    {
        model.Data = data;
        model.gameObject.SetActive(true);
        // The name comes from the user, not from data.
        txtName.text = DataPort.user.GetUser().name;
        txtLv.text = "L" + data.lv;
        txtPower.text = data.FightPower.ToString();
        heroPropertyInfoController.UpdateUI(data.Property, data.EquipProperty);
    }

    public void OnBeforeHidePropertyController()
    {
        // Hides the model; UpdateUI shows it again.
        model.gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        // Clears the static reference so it does not point at a destroyed object.
        instance = null;
    }
}
