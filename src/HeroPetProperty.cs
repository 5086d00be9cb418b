/*
 * Runs the hero pet detail screen. It has a property panel and lazily created skill, god and
 * fetter panels, with one of them shown per selected tab. The pet data is read from UIViewPipeline
 * under "HeroPetProperty". OnBeforeShowC must load it before SelectTab hands Data.userPet to the
 * panels. Red-dot badges are recomputed on UpdateUI. The static instance lets
 * HeroPetPropertyController call UpdateUIData after a pet change, so the reset button keeps up
 * with the pet's level.
 */
using Config;
using DarkTonic.MasterAudio;
using DG.Tweening;
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class HeroPetProperty : UIViewController<HeroPetData>
{
    /// <summary>
    /// Effect prefabs that HeroPetPropertyController spawns through instance: index 0 for a newly
    /// worn rune slot, index 2 on the model after a rune rise.
    /// </summary>
    public GameObject[] preEff;

    [SerializeField]
    private GameObject[] redMessage = null;

    [SerializeField]
    private TabController tabController = null;

    [SerializeField]
    private HeroPetPropertyController heroPetPropertyController = null;

    /// <summary>
    /// Null until tab 2 is first selected; SelectTab then instantiates it from
    /// heroSkillControllerObj and keeps it for reuse.
    /// </summary>
    private HeroSkillController heroSkillController;

    private HeroPetGodController heroPetGodController;

    private HeroPetFetterController heroPetFetterController;

    [SerializeField]
    private GameObject heroSkillControllerObj = null;

    [SerializeField]
    private GameObject heroPetGodControllerObj = null;

    [SerializeField]
    private GameObject heroPetFetterControllerObj = null;

    [SerializeField]
    private GameObject parentObj = null;

    [SerializeField]
    private Button btnReset = null;

    /// <summary>
    /// Config row with id 5; its param, parsed as an int, is the minimum pet level at which the
    /// reset button appears.
    /// </summary>
    private Base_revive baseRevive;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy; the property panel checks it for null before calling
    /// UpdateUIData.
    /// </summary>
    public static HeroPetProperty instance = null;

    /// <summary>
    /// Last tab passed to SelectTab; OnClickReset reselects it once the reset view finishes.
    /// </summary>
    private int selectTab = 0;

    protected override void Awake()
    {
        base.Awake();
        instance = this;
        baseRevive = Singleton.Instance.DBH.SelectFirstDB<Base_revive>("base_revive", "id =" + 5, string.Empty);
    }

    protected override void OnBeforeShow()
    {

    }

    /// <summary>
    /// The tab controller counts from zero while SelectTab counts from one, so Data.selectTab 1
    /// switches the tab bar to 0. With param "60", the reset button shows from level 60 on; a
    /// non-numeric param makes int.Parse throw.
    /// </summary>
    public void OnBeforeShowC()
    {
        Data = (HeroPetData)UIViewPipeline.Get("HeroPetProperty", false);
        SelectTab(Data.selectTab);
        tabController.OnSwitchTab(Data.selectTab - 1);
        btnReset.gameObject.SetActive(Data.userPet.lv >= int.Parse(baseRevive.param));
    }

    public void OnBeforeHideC()
    {
        // No panel matches index 0, so every created panel gets isShow false, and panels never
        // created stay uncreated.
        SelectTab(0);
    }

    protected override void OnAfterShow()
    {
        WeakTip.onClickBtnNext(gameObject, "HeroPet" + Data.userPet.pid);
    }

    public override void UpdateUI()
    {
        base.UpdateUI();
        UpdateRedMessage();
    }

    /// <summary>
    /// Reloads the pipeline data and the reset button without reselecting tabs, so panels are not
    /// rebuilt.
    /// </summary>
    public void UpdateUIData()
    {
        Data = (HeroPetData)UIViewPipeline.Get("HeroPetProperty", false);
        btnReset.gameObject.SetActive(Data.userPet.lv >= int.Parse(baseRevive.param));
    }

    /// <summary>
    /// Sets the three badges: 0 for strengthening, 2 for god and 1 for skill. Badge 0 lights for
    /// rune or rise-up readiness. Otherwise, when levelling is open, it lights if an exp bottle
    /// exists, the pet is placed and the role is at least 5 levels higher: role 30 with pet 25
    /// lights it, pet 26 does not.
    /// </summary>
    public void UpdateRedMessage()
    {
        //英雄强化
        if (DataPort.pet.IsCanEquipRune(Data.userPet) || DataPort.pet.IsPetCanRiseUp(Data.userPet))
        {
            SetRedMessage(0, true);
        }
        else if (OpenFunc.IsOpen(BtnFuncCellType.y英雄升级))
        {
            List<User_item> exBtlList = DataPort.item.GetAllExpBottle();

            if (exBtlList.Count > 0 && Data.userPet.position > 0 && DataPort.user.Role.lv - Data.userPet.lv >= 5)
            {
                SetRedMessage(0, true);
            }
            else
            {
                SetRedMessage(0, false);
            }
        }
        else
        {
            SetRedMessage(0, false);
        }

        //英雄神灵
        if (OpenFunc.IsOpen(BtnFuncCellType.y英雄神灵))
        {
            // A gem badge takes precedence; the spirit and god upgrade checks run only when it is
            // off.
            if (DataPort.redMessage.CheckForHeroGemRedMessage(Data.userPet))
            {
                SetRedMessage(2, true);
            }
            else
            {
                //英雄战魂
                bool isGodUp = DataPort.pet.IsGodCanUpgrade(Data.userPet);
                //神灵升级
                bool isPetGodUp = DataPort.pet.IsPetGodCanUpgrade(Data.userPet);
                if (isGodUp || isPetGodUp)
                {

                    SetRedMessage(2, true);
                }
                else
                {
                    SetRedMessage(2, false);
                }
            }
        }
        else
        {
            SetRedMessage(2, false);
        }

        //英雄技能
        if (DataPort.redMessage.CheckHeroSkillRedMessage(Data.userPet))
        {
            SetRedMessage(1, true);
        }
        else
        {
            SetRedMessage(1, false);
        }
    }

    /// <summary>
    /// The property panel always gets SetData. Each other panel is created the first time its tab
    /// is picked and gets a hide flag on every later call. Picking 3 after 2 hides the existing
    /// skill panel, creates and shows the god panel, and skips the still-null fetter panel.
    /// </summary>
    public void SelectTab(int selectIndex)
    {
        selectTab = selectIndex;

        heroPetPropertyController.SetData(Data.userPet, selectIndex == 1);

        if (selectIndex == 2 || heroSkillController != null)
        {
            if (heroSkillController == null)
            {
                GameObject heroSkillPooled = UnityEngine.Object.Instantiate(heroSkillControllerObj);
                // worldPositionStays false keeps the prefab's local layout under parentObj.
                heroSkillPooled.transform.SetParent(parentObj.transform, false);
                heroSkillController = heroSkillPooled.GetComponent<HeroSkillController>();
            }
            heroSkillController.SetData(Data.userPet, selectIndex == 2);
        }

        if (selectIndex == 3 || heroPetGodController != null)
        {
            if (heroPetGodController == null)
            {
                GameObject heroPetGodPooled = UnityEngine.Object.Instantiate(heroPetGodControllerObj);
                heroPetGodPooled.transform.SetParent(parentObj.transform, false);
                heroPetGodController = heroPetGodPooled.GetComponent<HeroPetGodController>();
            }
            heroPetGodController.SetData(Data.userPet, selectIndex == 3);
        }

        if (selectIndex == 4 || heroPetFetterController != null)
        {
            if (heroPetFetterController == null)
            {
                GameObject heroPetFetterPooled = UnityEngine.Object.Instantiate(heroPetFetterControllerObj);
                heroPetFetterPooled.transform.SetParent(parentObj.transform, false);
                heroPetFetterController = heroPetFetterPooled.GetComponent<HeroPetFetterController>();
            }
            heroPetFetterController.SetData(Data.userPet, selectIndex == 4);
        }
    }

    public void OnClickReset()
    {
        // When the reset view enters state 1, the data is reloaded and the current tab is
        // reapplied, so the panels get the updated pet.
        MainController.OpenUI("ResetHero", null, Data.userPet, false, false, (GameObject o) =>
        {
            UIView view = o.GetComponent<UIView>();
            view.stateTransform[1].callAfterEnterState.AddListener(()=> {
                UpdateUIData();
                SelectTab(selectTab);
            });
        });
    }

    public void OnClickCloseUI()
    {
        // Clears Raids.awardNeed before closing.
        Raids.awardNeed = string.Empty;
        MainController.CloseUI("HeroPetProperty");
    }

    private void OnDestroy()
    {
        instance = null;
    }

    //index 0,英雄强化 1,英雄技能 2,英雄神灵
    public void SetRedMessage(int index, bool value)
    {
        // redMessage needs at least three entries; another index throws.
        redMessage[index].SetActive(value);
    }
}
