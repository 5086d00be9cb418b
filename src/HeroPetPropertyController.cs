/*
 * Runs the property tab of a hero pet. It shows name, level, stars, stats, career and the six rune
 * slots needed for the next upgrade rank, and it handles wearing runes, rank rise, fostering and
 * the exp view. SetData shows or hides the panel, subscribing to or unsubscribing from the
 * DataPort rune and pet change events; isEvent keeps the handlers from attaching twice. Rune wear
 * and rise go through SocketController.api requests. Their callbacks reload the pet from DataPort
 * and play effects. The rise callback also hands before-and-after data to the HeroPetRuneUpSucceed
 * view through hprud.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Config;
using DarkTonic.MasterAudio;
using DG.Tweening;
using LitJson;

public class HeroPetPropertyController : UIViewController<User_pet>
{
    [SerializeField]
    private HeroModel model;
    [SerializeField]
    private Text txtName;
    [SerializeField]
    private Text txtlv;
    [SerializeField]
    private Text txtPower;

    [SerializeField]
    private Button btnUpgrade;
    [SerializeField]
    private HeroExpProg expProg;
    [SerializeField]
    private StarImage star;
    [SerializeField]
    private StarImage starBg;
    [SerializeField]
    private Image CareerImg;
    [SerializeField]
    private Button btnWearRune;
    [SerializeField]
    private Button btnRiseRune;
    [SerializeField]
    private Button btnRiseRuneComplete;
    [SerializeField]
    private Sprite[] CareerSpr;
    [SerializeField]
    private RunePropertyCell[] runePropertyCell;
    [SerializeField]
    private Sprite[] addSprites;
    [SerializeField]
    private Outline outLine;
    [SerializeField]
    private HeroPetRuneAni heroPetRuneAni;
    [SerializeField]
    private HeroPetRuneTextAni heroPetRuneTextAni;
    [SerializeField]
    private GameObject[] buttonRise;
    [SerializeField]
    private QualityImage qualityImage;
    [SerializeField]
    private HeroPropertyInfoController heroPropertyInfoController;

    /// <summary>
    /// Carries the property captured before Rune.RiseRune and the pet reloaded after it into the
    /// success view.
    /// </summary>
    private HeroPetRuneUpData hprud = new HeroPetRuneUpData();

    /// <summary>
    /// Colours indexed by pet quality, loaded on first UpdateUI.
    /// </summary>
    private Color[] petColor;

    /// <summary>
    /// Rune slot strings captured before Rune.EquipRune, compared in callBackWearRune to find slots
    /// that went from "0" to worn.
    /// </summary>
    private string[] runeStrEff;

    /// <summary>
    /// Upgrade config for the rank after the current one (upgrade + 1); it supplies the six rune
    /// ids shown in the cells.
    /// </summary>
    private Base_runeUpgrade baseRuneUpgrade;

    /// <summary>
    /// Cleared on each SetData and set by the next UpdateUI; callBackRiseRune animates its rune
    /// list, then moves it on to baseRuneUpgrade.
    /// </summary>
    private Base_runeUpgrade baseRuneUpgradeAni;

    /// <summary>
    /// Grow at SetData time, compared after fostering to decide whether the model must be reloaded.
    /// </summary>
    private int curGrow;

    /// <summary>
    /// True while both change handlers are subscribed, so repeated SetData(true) calls add no
    /// second copy.
    /// </summary>
    private bool isEvent = false;

    /// <summary>
    /// Only entry 6, the exp bottle dot, is used here.
    /// </summary>
    [SerializeField]
    private GameObject[] red;


    protected override void OnBeforeShow()
    {
    }

    protected override void OnBeforeHide()
    {
    }

    public void SetData(User_pet _userPet, bool isShow)
    {
        gameObject.SetActive(isShow);
        if (!isShow)
        {
            DataPort.rune.onValueChangedN -= OnValueChangedN;
            DataPort.pet.onValueChanged -= OnValueChanged;
            isEvent = false;

            // Hiding the panel also clears the award hint.
            Raids.awardNeed = string.Empty;
            return;
        }

        baseRuneUpgradeAni = null;
        Data = _userPet;

        curGrow = data.grow;

        model.gameObject.SetActive(false);
        // The model stays hidden until setShowHero runs 0.3 s later; Invoke calls it by name, so
        // the method must keep that name.
        Invoke("setShowHero", 0.3f);

        if (isShow && !isEvent)
        {
            DataPort.rune.onValueChangedN += OnValueChangedN;
            DataPort.pet.onValueChanged += OnValueChanged;
            isEvent = true;
        }
    }

    /// <summary>
    /// Reacts only to changes of the shown pet. The rise button is set from the pet held before the
    /// reload on the next line.
    /// </summary>
    private void OnValueChanged(User_pet obj)
    {
        if (obj.pid == data.pid)
        {
            SetButtonRiseState(DataPort.pet.IsPetCanRiseUp(Data));
            Data = DataPort.pet.GetUserPetPID(data.pid);
            if (HeroPetProperty.instance != null)
            {
                HeroPetProperty.instance.UpdateUIData();
            }
        }
    }

    /// <summary>
    /// Rebinds the six cells to the current baseRuneUpgrade, so UpdateUI must have run once before
    /// a rune change arrives. callBackRefresh is assigned only when empty, so rebinding never
    /// stacks callbacks.
    /// </summary>
    private void OnValueChangedN()
    {
        for (int i = 0, count = 6; i < count; i++)
        {
            runePropertyCell[i].addSprites = addSprites;
            runePropertyCell[i].heroPetPropertyController = this;
            if (runePropertyCell[i].callBackRefresh == null)
            {
                runePropertyCell[i].callBackRefresh = new Action(WearOneRuneCB);
            }
            runePropertyCell[i].UserPet = data;
            runePropertyCell[i].BaseRune = DataPort.rune.SelectFirstBase(baseRuneUpgrade.runeIdList[i]);
        }
    }

    /// <summary>
    /// Exactly one of the three buttons ends up visible: wear while the worn runes are not enough,
    /// otherwise rise for grow up to 12 and complete above. Grow 12 shows rise, 13 shows complete.
    /// </summary>
    private void ChangeBtnStatus()
    {
        btnWearRune.gameObject.SetActive(false);
        btnRiseRune.gameObject.SetActive(false);
        btnRiseRuneComplete.gameObject.SetActive(false);

        if (DataPort.rune.isCheckWearRuneEnough(data))
        {
            if (baseRuneUpgrade.grow <= 12)
            {
                btnRiseRune.gameObject.SetActive(true);
            }
            else
            {
                btnRiseRuneComplete.gameObject.SetActive(true);
            }
        }
        else
        {
            btnWearRune.gameObject.SetActive(true);
        }
    }

    public void setShowHero()
    {
        model.Data = data;
        model.gameObject.SetActive(true);
    }

    public override void UpdateUI()
    {
        Base_pet basePet = data.BasePet;

        if (petColor == null)
        {
            petColor = Func.getPetColor();
        }
        outLine.effectColor = petColor[basePet.quality];
        // The upgrade suffix appears only above 0: upgrade 3 gives "Name  +3".
        txtName.text = basePet.name + (data.upgrade > 0 ? "  +" + data.upgrade : string.Empty);

        Property baseP = new Property(basePet, true);
        // The factor is the product of both ratios: phaseUp 1.5 and growUp 1.2 scale the base
        // property by 1.8.
        Property gProperty = baseP * (data.BGrow.phaseUp * data.BGrow.growUp);//阶升比例 * 星升比例；

        heroPropertyInfoController.UpdateUI(data.Property, gProperty);

        star.Grow = data.grow;
        // The background shows the highest star of the current phase, and the foreground shows the
        // stars reached.
        starBg.Star = GetMaxStarByGrow(data.grow);

        // Levels above PET_LV_MAX are shown as PET_LV_MAX.
        txtlv.text = data.lv <= GameConfig.PET_LV_MAX ? "L" + data.lv : "L" + GameConfig.PET_LV_MAX;

        expProg.Data = data;

        if (data.IsRole())
        {
            btnUpgrade.gameObject.SetActive(false);
        }
        else
        {
            btnUpgrade.gameObject.SetActive(true);
        }

        CareerImg.sprite = CareerSpr[basePet.career];

        // Upgrade 0 reads the config of rank 1. runeIdList must hold at least six ids for the loop
        // below.
        baseRuneUpgrade = DataPort.rune.SelectFirstBaseRuneUpgrade(data.upgrade + 1, basePet.type);

        // The first set seen for the hero set is kept for the rank-up animation, which needs the runes of the rank
        // just completed.
        if (baseRuneUpgradeAni == null)
        {
            baseRuneUpgradeAni = baseRuneUpgrade;
        }

        for (int i = 0, count = 6; i < count; i++)
        {
            runePropertyCell[i].addSprites = addSprites;
            runePropertyCell[i].heroPetPropertyController = this;
            if (runePropertyCell[i].callBackRefresh == null)
            {
                runePropertyCell[i].callBackRefresh = new Action(WearOneRuneCB);
            }
            runePropertyCell[i].UserPet = data;
            runePropertyCell[i].BaseRune = DataPort.rune.SelectFirstBase(baseRuneUpgrade.runeIdList[i]);
        }

        qualityImage.Quality = basePet.quality;
        ChangeBtnStatus();

        bool isPetCanRiseUp = DataPort.pet.IsPetCanRiseUp(Data);
        SetButtonRiseState(isPetCanRiseUp);

        SetPetFightNum();

        SetRedMessage();
    }

    /// <summary>
    /// Uses the same exp bottle rule as the parent's badge 0, plus the level-up function check, and
    /// then has the parent refresh its reset button.
    /// </summary>
    private void SetRedMessage()
    {
        //英雄经验瓶红点
        List<User_item> exBtlList = DataPort.item.GetAllExpBottle();

        if (exBtlList.Count > 0 && Data.position > 0 && DataPort.user.Role.lv - Data.lv >= 5 && OpenFunc.IsOpen(BtnFuncCellType.y英雄升级))
        {
            red[6].SetActive(true);
        }
        else
        {
            red[6].SetActive(false);
        }

        if (HeroPetProperty.instance != null)
        {
            HeroPetProperty.instance.UpdateUIData();
        }
    }

    private void WearOneRuneCB()
    {
        UpdateUI();
    }

    /// <summary>
    /// Finds the grow row, collects every row of the same phase, sorts them by star in descending
    /// order and returns the first. For a phase with stars 1, 2 and 3 it returns 3. An unknown grow
    /// leaves bg1 null and throws.
    /// </summary>
    private int GetMaxStarByGrow(int grow)
    {
        Base_grow bg1 = DataPort.pet.ListBaseGrow.Find(d => d.grow == grow);
        List<Base_grow> list = DataPort.pet.ListBaseGrow.FindAll(d => d.phase == bg1.phase);
        list.Sort((d1, d2) => d2.star.CompareTo(d1.star));
        return list[0].star;
    }

    private void SetButtonRiseState(bool value)
    {
        buttonRise[0].SetActive(value);
    }

    private void SetPetFightNum()
    {
        txtPower.text = Data.FightPower.ToString();
    }

    /// <summary>
    /// At max level only a tip is shown; otherwise the exp view receives a copy of the pet.
    /// </summary>
    public void OpenExpAddView()
    {
        Raids.awardNeed = string.Empty;
        if (data.lv >= GameConfig.PET_LV_MAX)
        {
            DataPort.tip.ViewSys(Language.Get(13013));
            return;
        }

        UIViewSwitcher.LoadToState(UIController.instance.canvasFront.transform, "HeroUpExp", ViewState.Show, data.Copy(), false);
    }

    public void OnClickFoster()
    {
        Raids.awardNeed = string.Empty;
        // The model is hidden while the foster view is open. OnHeroPetFosterHide runs when that
        // view enters state 1.
        UIViewSwitcher.LoadToState(transform.parent, "HeroPetFoster", ViewState.Show, data, true, false, false, (GameObject o) =>
         {
             UIView heroFoster = o.GetComponent<UIView>();

             heroFoster.stateTransform[1].callAfterEnterState.AddListener(OnHeroPetFosterHide);
             model.gameObject.SetActive(false);
         });
    }

    /// <summary>
    /// Needs at least one cell that can wear; the rune slots are captured before the request so the
    /// callback can tell which ones changed.
    /// </summary>
    public void OnClickWearRune()
    {
        Raids.awardNeed = string.Empty;
        if (!CheckCanWear())
        {
            DataPort.tip.ViewSys(Language.Get(13014));
            return;
        }

        JsonData j = new JsonData();
        j["pid"] = data.pid;

        runeStrEff = data.rune;

        SocketController.api("Rune.EquipRune", j, callBackWearRune);
    }

    private bool CheckCanWear()
    {
        for (int i = 0, count = 6; i < count; ++i)
        {
            if (runePropertyCell[i].isCanWearRune())
            {
                return true;
            }
        }
        return false;
    }

    public void OnClickWearRuneComplete()
    {
        DataPort.tip.ViewSys(Language.Get(13015));
    }

    /// <summary>
    /// Reloads the pet and spawns effect 0, removed after 1.67 s, on each slot that was "0" before
    /// and is worn now. A slot going from "0" to a rune id gets one effect.
    /// </summary>
    private void callBackWearRune(JsonData obj)
    {
        int n = runeStrEff.Length;
        Data = DataPort.pet.GetUserPetPID(data.pid);
        for (int i = 0; i < n; i++)
        {
            if (runeStrEff[i] == "0" && Data.rune[i] != "0")
            {
                GameObject go = ObjectPoolManager.Spawn(HeroPetProperty.instance.preEff[0]);
                go.transform.parent = runePropertyCell[i].cellObj.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                go.AddComponent<ObjectDestroyInPool>().delayTime = 1.67f;
            }
        }
        MasterAudio.PlaySound("wearRune");
    }

    /// <summary>
    /// The reverse of wearing: rise is refused while any cell can still take a rune. The current
    /// property is captured before the request so the success view can show the before values.
    /// </summary>
    public void OnClickRiseRune()
    {
        Raids.awardNeed = string.Empty;
        if (CheckCanWear())
        {
            DataPort.tip.ViewSys(Language.Get(13016));
            return;
        }

        JsonData j = new JsonData();
        j["pid"] = data.pid;

        hprud.pty = data.Property;
        SocketController.api("Rune.RiseRune", j, callBackRiseRune);
    }

    private void callBackRiseRune(JsonData obj)
    {
        // Both animations must start before the next line moves baseRuneUpgradeAni on.
        heroPetRuneAni.StartPlay(baseRuneUpgradeAni.runeIdList);
        heroPetRuneTextAni.StartPlay(baseRuneUpgradeAni.runeIdList);

        baseRuneUpgradeAni = baseRuneUpgrade;

        Data = DataPort.pet.GetUserPetPID(data.pid);

        GameObject go = ObjectPoolManager.Spawn(HeroPetProperty.instance.preEff[2]);
        go.transform.parent = model.gameObject.transform;
        // The effect is placed 20 units in front of the model on z.
        go.transform.localPosition = new Vector3(0, 0, -20);
        go.transform.localScale = Vector3.one;
        go.AddComponent<ObjectDestroyInPool>().delayTime = 1.67f;

        MasterAudio.PlaySound("ChouCardShow");

        hprud.userPet = data;
        // The success view opens 0.8 s after the effect; Invoke calls it by name.
        Invoke("ShowHeroUpSucceed", 0.8f);
    }

    private void ShowHeroUpSucceed()
    {
        UIViewSwitcher.LoadToState(UIController.instance.canvasFront.transform, "HeroPetRuneUpSucceed", ViewState.Show, hprud);
    }

    /// <summary>
    /// Always reshows the model, but reloads it only when fostering changed grow.
    /// </summary>
    private void OnHeroPetFosterHide()
    {
        User_pet newData = DataPort.pet.GetUserPetPID(data.pid);

        model.gameObject.SetActive(true);
        if (curGrow != newData.grow)
        {
            curGrow = newData.grow;
            model.Data = newData;
        }

        Data = newData;
    }

    public void OnBeforeHidePropertyController()
    {
        model.gameObject.SetActive(false);
    }

    /// <summary>
    /// Unsubscribes regardless of isEvent; removing a handler that is not attached leaves the
    /// delegate unchanged.
    /// </summary>
    private void OnDestroy()
    {
        hprud = null;
        baseRuneUpgrade = null;
        petColor = null;
        DataPort.rune.onValueChangedN -= OnValueChangedN;
        DataPort.pet.onValueChanged -= OnValueChanged;
    }
}
