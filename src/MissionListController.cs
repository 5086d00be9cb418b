/*
 * Shows the player's mission panel in two tabs, main missions and daily missions, and acts on
 * clicks in that panel. Awake and OnEnable subscribe to the mission and user data events. Each
 * event, like a tab change, calls reset, which filters and sorts the active tab's list and hands
 * both lists to tbViewCtrl. Clicking an unfinished mission routes through ToMainMission or
 * jumpToStr to the matching screen, NPC or copy selection; clicking a finished one sends an award
 * request to the server, throttled by server time. The static helpers are also callable from
 * outside, and the file ends with an award icon cell presenter and a small buyback record that
 * parses string fields.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using SJD2.Walk;
using LitJson;

public class MissionListController : MissionList
{
    /// <summary>
    /// Request payload for award claims; a new JsonData is built on every accepted click, so no
    /// fields carry over between requests.
    /// </summary>
    private JsonData data;
    private int _action;
    [SerializeField]
    private Transform btnMission;
    [SerializeField]
    private Transform btnDaily;
    [SerializeField]
    private RectTransform viewParent;
    [SerializeField]
    private RectTransform viewCont;
    [SerializeField]
    private GameObject dayMissionObj;

    /// <summary>
    /// Server time of the last award request sent from this panel. It starts at 0, so the first
    /// claim is never throttled.
    /// </summary>
    private int currTime;
    protected override void Start()
    {
        base.Start();
    }
    /// <summary>
    /// The mission event is subscribed here and only removed in OnDestroy, so mission changes call
    /// reset for the object's whole lifetime. The user event is tied to enable and disable instead.
    /// </summary>
    void Awake()
    {
        _action = DataPort.user.data.action;
        DataPort.mission.onValueChanged += OnMainMissionValueChanged;
        tbViewCtrl.tbView.vertical = true;
    }
    /// <summary>
    /// Paired with OnDisable, so toggling the panel never stacks duplicate user handlers.
    /// </summary>
    void OnEnable()
    {
        DataPort.user.onValueChanged += OnUserValueChanged;
    }
    /// <summary>
    /// Removing the user handler again after OnDisable already removed it is harmless, because
    /// removing a delegate that is not subscribed leaves a C# event unchanged.
    /// </summary>
    void OnDestroy()
    {
        DataPort.user.onValueChanged -= OnUserValueChanged;
        DataPort.mission.onValueChanged -= OnMainMissionValueChanged;
    }

    private void OnUserValueChanged(User obj)
    {
        reset();
    }

    private void OnMainMissionValueChanged(User_mission obj)
    {
        reset();
    }

    /// <summary>
    /// Tab buttons call this; the new tab takes effect only through the reset that follows.
    /// </summary>
    public void changePaging(pagingType type)
    {
        curPaging = type;
        reset();
    }

    /// <summary>
    /// Only the active tab's list is rebuilt; the other list keeps its last contents and is still
    /// passed to tbViewCtrl.init, which receives curPaging to pick between them. The main tab hides
    /// the daily header and uses a 785-high viewport at the origin. The daily tab shows the header,
    /// shrinks the viewport to 551 and moves it down 117 to make room for the header.
    /// </summary>
    public void reset()
    {
        if (curPaging == pagingType.Mission_paging)
        {
            dayMissionObj.gameObject.SetActive(false);
            viewParent.sizeDelta = new Vector2(638f, 785f);
            viewParent.anchoredPosition = new Vector2(0f, 0f);
            viewCont.sizeDelta = new Vector2(619f, 777f);
            lsUserMission.Clear();
            // sortMissionFunc sorts the fetched list in place and returns that same list.
            List<User_mission> lsMission = sortMissionFunc(DataPort.mission.GetAllUserMission());
            if (lsMission != null)
                lsUserMission.AddRange(lsMission);
        }
        else if (curPaging == pagingType.MissionDaily_paging)
        {
            viewParent.sizeDelta = new Vector2(638f, 551f);
            viewParent.anchoredPosition = new Vector2(0f, -117f);
            viewCont.sizeDelta = new Vector2(619f, 551f);
            dayMissionObj.gameObject.SetActive(true);
            lsUserMissionDaily.Clear();
            // GetMissionDaily only filters; the ordering comes from sortMissionDailyFunc here.
            List<User_mission_daily> lsMissionDaily = sortMissionDailyFunc(GetMissionDaily());
            if (lsMissionDaily != null)
                lsUserMissionDaily.AddRange(lsMissionDaily);
        }
        // Every rebuild re-registers the selection callback, so cell clicks always reach the
        // override of OnSelectedBagTbCell in this class.
        tbViewCtrl.init(curPaging, lsUserMission, lsUserMissionDaily, (MissionCellViewPresenter c) => { OnSelectedBagTbCell(c); });
    }

    /// <summary>
    ///  获取并排序每日任务数组
    /// </summary>
    /// <returns></returns>
    public List<User_mission_daily> GetMissionDaily()
    {
        return DataPort.missionDaily.GetAllUserMission().FindAll(delegate (User_mission_daily ud)
        {
            if (ud.BaseMissionDaily.lv <= DataPort.user.data.lv && ud.BaseMissionDaily.isShow == 1)
                return true;
            return false;
        });
    }

    /// <summary>
    /// Three tiers: first, status 1 with progress at or above c_num (done but not claimed); then
    /// any other status up to 1; then status above 1 (claimed). Ties go by BaseMission.id
    /// ascending. For example, A (status 1, progress 5, c_num 5) sorts before B (status 0). Two
    /// finished status-1 missions skip the first two checks and are ordered by id.
    /// </summary>
    public List<User_mission> sortMissionFunc(List<User_mission> list)
    {
        list.Sort((User_mission left, User_mission right) =>
        {
            //已完成未领取 在前面
            if (left.status == 1 && right.status != 1 && left.progress >= left.BaseMission.c_num)
            {
                return -1;
            }
            if (left.status != 1 && right.status == 1 && right.progress >= right.BaseMission.c_num)
            {
                return 1;
            }
            //已领取 放后面
            if (left.status > 1 && right.status <= 1)
            {
                return 1;
            }
            if (left.status <= 1 && right.status > 1)
            {
                return -1;
            }
            //按ID排序
            if (left.BaseMission.id < right.BaseMission.id)
            {
                return -1;
            }
            if (left.BaseMission.id > right.BaseMission.id)
            {
                return 1;
            }
            return 0;
        });
        return list;
    }

    /// <summary>
    /// Different statuses order 1 first, then any status other than 1 or 2, then 2. For example,
    /// left 0 and right 2 fails every check up to the last and returns -1, so 0 comes first. Left 0
    /// and right 1 hits the right.status == 1 check and returns 1, so the status-1 entry comes
    /// first.
    /// </summary>
    public List<User_mission_daily> sortMissionDailyFunc(List<User_mission_daily> list)
    {
        list.Sort((User_mission_daily left, User_mission_daily right) =>
        {
            // Equal sort values return 0, so List.Sort may place such entries in either order.
            if (left.status == right.status)
            {
                //数值一样排序
                if (left.BaseMissionDaily.sort < right.BaseMissionDaily.sort)
                {
                    return -1;
                }
                return left.BaseMissionDaily.sort > right.BaseMissionDaily.sort ? 1 : 0;
            }
            if (left.status == 2)
            {
                return 1;
            }
            if (left.status == 1)
            {
                return -1;
            }
            if (right.status == 1)
            {
                return 1;
            }
            return -1;
        });
        return list;
    }

    void OnDisable()
    {
        DataPort.user.onValueChanged -= OnUserValueChanged;
    }

    /// <summary>
    /// A cell carries either a main mission or a daily one, and UserMission is checked first.
    /// Unfinished means status 0 or progress below the target (c_num for main missions, num for
    /// daily ones); such clicks navigate. Any other click claims the award.
    /// </summary>
    protected override void OnSelectedBagTbCell(MissionCellViewPresenter c)
    {
        if (c.UserMission != null)
        {
            if (c.UserMission.status == 0 || c.UserMission.progress < c.UserMission.BaseMission.c_num)
            {
                // Main-line missions (isMain 1) take the NPC and copy flow in ToMainMission.
                // Category c_id 8 always opens SignMthPanel. Everything else uses the configured
                // jump key, if any.
                if (c.UserMission.BaseMission.isMain == 1)
                {
                    ToMainMission(c.UserMission);
                }
                else if (c.UserMission.BaseMission.c_id == 8)
                {
                    MainController.OpenUI("SignMthPanel");
                }
                else
                {
                    if (c.UserMission.BaseMission.jump != string.Empty)
                    {
                        jumpToStr(c.UserMission.BaseMission.jump, c.UserMission.BaseMission.property);
                    }
                }
            }
            else
            {
                //点击领取
                if (Singleton.Instance.curServerTime - currTime < 1)
                {
                    return;
                }
            
                currTime = Singleton.Instance.curServerTime;
                data = new JsonData();
                data["mid"] = c.UserMission.mid;
                print("mid:"+ c.UserMission.mid+" "+ c.UserMission.BaseMission.info);
                // The reply goes to cb, which shows rewards but does not call reset.
                SocketController.api("Mission.GetMissionAward", data, cb, true);
            }
        }
        else if (c.UserMissionDaily != null)
        {
            if (c.UserMissionDaily.status == 0 || c.UserMissionDaily.progress < c.UserMissionDaily.BaseMissionDaily.num)
            {
                // Daily missions pass an empty property, so a Copy or CopyElite jump from here
                // always opens the last copy of that part.
                if (c.UserMissionDaily.BaseMissionDaily.jump != string.Empty)
                    jumpToStr(c.UserMissionDaily.BaseMissionDaily.jump, string.Empty);
            }
            else
            {
                //点击领取
                if (Singleton.Instance.curServerTime - currTime < 1)
                {
                    return;
                }
                currTime = Singleton.Instance.curServerTime;
                data = new JsonData();
                data["mid"] = c.UserMissionDaily.mid;
                print("mid:" + c.UserMissionDaily.mid + " " + c.UserMissionDaily.BaseMissionDaily.info);
                SocketController.api("Mission.GetMissionDailyAward", data, cb, true);
            }
        }
    }

    /// <summary>
    /// Maps a jump key to a screen. A null key returns at once. Known keys open fixed panels,
    /// sometimes with arguments. Any other non-empty key is treated as a UI name itself, and an
    /// empty key does nothing.
    /// </summary>
    public static void jumpToStr(string jump, string property)
    {
        if (jump == null) return;
        // Copy opens part type 1 and CopyElite part type 2. The property JSON can choose the
        // target: "cid" opens that copy; "ccid" greater than 0 opens that chapter; "ccid" of 0 or
        // less, no key, or no property opens the last copy. For example, CopyElite with {"ccid":3}
        // gives id_chapter 3 and partType 2. In every case the "farm" scene loads the main scene
        // with CopySelect, while other scenes open CopySelect over the current view.
        if (jump.Equals("Copy") || jump.Equals("CopyElite"))
        {
            if (property != null && property != string.Empty)
            {
                // The property string is parsed again at each access.
                if (JsonMapper.ToObject(property).Keys.Contains("cid"))
                {
                    OrderCopyVo vo = new OrderCopyVo();
                    vo.cid = (int)JsonMapper.ToObject(property)["cid"];
                    vo.partType = (jump == "CopyElite") ? 2 : 1;
                    if (MainController.curScene == "farm")
                    {
                        MainController.loadMainSceneF("CopySelect", new Vo_CopySelect(vo), InCityType.NORMAL);
                    }
                    else
                    {
                        MainController.OpenUI("CopySelect", null, new Vo_CopySelect(vo), false, true);
                    }
                }
                else if (JsonMapper.ToObject(property).Keys.Contains("ccid"))
                {
                    int ccid = (int)JsonMapper.ToObject(property)["ccid"];
                    if (ccid <= 0)
                    {
                        if (MainController.curScene == "farm")
                        {
                            MainController.loadMainSceneF("CopySelect", getCopyLastVO(jump), InCityType.NORMAL);
                        }
                        else
                        {
                            MainController.OpenUI("CopySelect", null, getCopyLastVO(jump), false, true);
                        }
                    }
                    else
                    {
                        OrderCopyVo vo = new OrderCopyVo();
                        vo.id_chapter = (int)JsonMapper.ToObject(property)["ccid"];
                        vo.partType = (jump == "CopyElite") ? 2 : 1;
                        if (MainController.curScene == "farm")
                        {
                            MainController.loadMainSceneF("CopySelect", new Vo_CopySelect(vo), InCityType.NORMAL);
                        }
                        else
                        {
                            MainController.OpenUI("CopySelect", null, new Vo_CopySelect(vo), false, true);
                        }
                    }
                }
                else
                {
                    if (MainController.curScene == "farm")
                    {
                        MainController.loadMainSceneF("CopySelect", getCopyLastVO(jump), InCityType.NORMAL);
                    }
                    else
                    {
                        MainController.OpenUI("CopySelect", null, getCopyLastVO(jump), false, true);
                    }
                }
            }
            else
            {
                if (MainController.curScene == "farm")
                {
                    MainController.loadMainSceneF("CopySelect", getCopyLastVO(jump), InCityType.NORMAL);
                }
                else
                {
                    MainController.OpenUI("CopySelect", null, getCopyLastVO(jump), false, true);
                }
            }
        }
        else if (jump.Equals("BuyAction"))
        {
            new AddAction();
        }
        else if (jump.Equals("BuyGold"))
        {
            MainController.OpenUI("GoldPointing");
        }
        else if (jump.Equals("Card"))
        {
            MainController.OpenUI("ChouCardV2");
        }
        else if (jump.Equals("CardEquip"))
        {
            MainController.OpenUI("ChouCardV2",null,DrawHeroCardV2.Type_Equip);
        }
        else if (jump.Equals("Ladder"))
        {
            MainController.OpenUI("Ladder");
        }
        else if (jump.Equals("Equip"))
        {
            MainController.OpenUI("HeroUpgradeMainRole", null, HeroUpgradeOpenType.EQUIP);
        }
        else if (jump.Equals("EquipStrong"))
        {
            MainController.OpenUI("EquipsStrengthen");
        }
        else if (jump.Equals("Skill"))
        {
            MainController.OpenUI("HeroUpgradeMainRole", null, HeroUpgradeOpenType.SKILL);
        }
        else if (jump.Equals("MainRole"))
        {
            MainController.OpenUI("HeroUpgradeMainRole");
        }
        else if (jump.Equals("HeroPet"))
        {
            MainController.OpenUI("HeroPet");
        }
        else if (jump.Equals("Friend"))
        {
            MainController.OpenUI("Social");
        }
        else if (jump.Equals("Charge"))
        {
            MainController.OpenUI("Charge");
        }
        else if (jump.Equals("Farm"))
        {
            // When the player is already in the farm scene, only tip 11021 is shown instead of
            // entering it again.
            if (MainController.curScene == "farm")
            {
                DataPort.tip.ViewSys(Language.Get(11021, null, '#'));
            }
            else
            {
                MainController.enterFarm();
            }
        }
        else if (jump.Equals("CopyGold"))
        {
            // CopyGold, CopyForest and CopyKill differ only in the chapter key passed to
            // GetCopyNumBuyChapter: 3, 1 and 2.
            MainController.OpenUI("CopyActivList", null, DataPort.copyAct.GetCopyNumBuyChapter(3));
        }
        else if (jump.Equals("CopyForest"))
        {
            MainController.OpenUI("CopyActivList", null, DataPort.copyAct.GetCopyNumBuyChapter(1));
        }
        else if (jump.Equals("CopyKill"))
        {
            MainController.OpenUI("CopyActivList", null, DataPort.copyAct.GetCopyNumBuyChapter(2));
        }
        else if (jump.Equals("CopyBoar"))
        {
            MainController.OpenUI("CopyActivList_boar");
        }
        else if (jump.Equals("Tower"))
        {
            MainController.OpenUI("TowerPanel");
        }
        else if (jump.Equals("Dig"))
        {
            MainController.OpenUI("CopyActiv_dig");
        }
        else if (jump.Equals("Maid"))
        {
            MainController.OpenUI("MaidLive2D");
        }
        else if (jump.Equals("GuildScienceList"))
        {
            User_guild_member m = DataPort.guild.GetMyMember();
            // GuildMain opens even for a player without a guild; tip 11022 is added when gid is 0.
            MainController.OpenUI("GuildMain", null, new GuildJumpVo("GuildScienceList"));
            if (DataPort.user.data.gid == 0)
            {
                DataPort.tip.ViewSys(Language.Get(11022, null, '#'));
            }
        }
        else if (jump.Equals("MonsterCard"))
        {
            MainController.OpenUI(jump);
        }
        else if (jump.Equals("GuildBoss"))
        {
            MainController.OpenUI("GuildMain", null, new GuildJumpVo("GuildBoss"));
        }
        else if (!jump.Equals(string.Empty))
        {
            // Fallback: the key is used as a panel name, and any exception from OpenUI is
            // swallowed so a bad key cannot break the click handler.
            try
            {
                MainController.OpenUI(jump);
            }
            catch (Exception)
            {

            }
        }
    }
    /// <summary>
    /// The default key "Copy" gives part type 1; only "CopyElite" gives 2. The chapter comes from
    /// the last copy that DataPort.copy reports for that part, with isComplete passed through.
    /// </summary>
    public static Vo_CopySelect getCopyLastVO(string jump = "Copy", bool isComplete = false) {
        OrderCopyVo vo = new OrderCopyVo();
        vo.partType = (jump.Equals("CopyElite")) ? 2 : 1;
        vo.id_chapter = DataPort.copy.getLastCopy(vo.partType, isComplete).chapter;
        return new Vo_CopySelect(vo);
    }
    /// <summary>
    /// Handles claim replies from this panel: rewards are shown only when the reply has "addWards",
    /// followed by a team level-up check. Replies without that key are ignored.
    /// </summary>
    private void cb(JsonData obj)
    {
        if (obj.Keys.Contains("addWards"))
        {
            print("获得奖励:" + obj["addWards"].ToString());
            DataPort.tip.ViewAwardList(obj["addWards"].ToString(), null);
            Tip_TeamLvUp.CheckOldLvUp(null);
        }
    }
    private void getAwardCB(JsonData data)
    {
        reset();
    }

    #region 主线任务 绿色任务 相关功能
    /// <summary>
    /// Callback after walking to an NPC. If the NpcTalkV2 dialog is already open, it moves the
    /// tutorial to step 5 and feeds the existing dialog. Otherwise it opens the dialog on the top
    /// container, and the "as" cast yields null for anything that is not an NpcMissionVO.
    /// </summary>
    private static void openMissionTip(object obj)
    {
        UIViewManager.Stop("NpcTalkV2");
        if (NpcTalkV2.isOpenIng)
        {
            Teach.StepNext(5);
            NpcTalkV2.instance.setData(obj);
        }
        else
        {
            MainController.OpenUI("NpcTalkV2", MainController.ContainerTop, obj as NpcMissionVO);
        }
    }
    /// <summary>
    /// 从主线任务 跳转到对应的执行处
    /// </summary>
    /// <param name="mis"></param>
    public static void ToMainMission(User_mission mis = null)
    {
        if (mis == null)
        {
            List<User_mission> lsBuyType1 = DataPort.mission.GetAllMissionBuyType(1);
            if (lsBuyType1.Count > 0)
                mis = lsBuyType1[0];
        }
            
        if (mis == null)
        {
            if (NpcTalkV2.isOpenIng || Tip_TeamLvUp.isOpenIng || TipOpenFunc.instance)//如果任务面板正在打开对话或弹出界面,弹出提示
            {
                DataPort.tip.ViewSys(Language.Get(11019, null, '#'));
            }
            else if (MainController.curScene == "farm")
            {
                MainController.loadMainSceneF("CopySelect", getCopyLastVO(), InCityType.NORMAL);
            }
            else
            {
                MainController.OpenUI("CopySelect", null, getCopyLastVO(), false, true);
            }
            return;
        }
        if (mis.BaseMission.lv > DataPort.user.data.lv)//角色等级没达本任务等级,就不处理,并 提示xx级开启任务
        {
            if (NpcTalkV2.isOpenIng || Tip_TeamLvUp.isOpenIng || TipOpenFunc.instance)//如果任务面板正在打开对话或弹出界面,则弹出提示
            {
                string[] missLvArr = {mis.BaseMission.lv.ToString()};
                DataPort.tip.ViewSys(Language.Get(11018, missLvArr, '#'));
            }
            else if (MainController.curScene == "farm")
            {
                MainController.loadMainSceneF("CopySelect", getCopyLastVO(), InCityType.NORMAL);
            }
            else
            {
                MainController.OpenUI("CopySelect", null, getCopyLastVO(), false, true);
            }
            return;
        }

        // Status 1 missions that have not been received take this branch too, so they are handled
        // like unfinished ones.
        if (mis.status == 0 || (mis.status == 1 && !mis.isReceive))//任务未完成
        {
            if (mis.BaseMission.npc != 0)//未完成状态的任务
            {
                if (!mis.isReceive)//如果接任务npc不为0,任务是未接的就跳转npc
                {
                    if (!npcInScene(mis.BaseMission.npc, mis))//如果 跳转的npc不在当前场景 不 跳转
                        return;

                    // Any open copy panel is closed before the walk, so the mission dialog is not
                    // covered.
                    if (Copy.single)
                    {
                        Copy.single.OnClickClose();
                    }
                    NpcMissionVO vo = new NpcMissionVO();
                    vo.userMission = mis;
                    MainController.CloseUI("Mission");
                    closeOtherPanel();
                    ControllerScene.instance.setShowHideScene();
                    // The VO goes to gotoNpc along with openMissionTip as the arrival callback.
                    LocalRoleCreater.singleton.gotoNpc(vo.userMission.BaseMission.npc.ToString(), vo, openMissionTip);
                }
                else//不为0,并且是已接任务就跳 跳转副本
                {
                    // A received mission with jump "Copy" walks to the copy NPC first, and the
                    // jump is resolved only on arrival. While a copy panel is open, tip 11020 is
                    // shown instead.
                    if (mis.BaseMission.jump == "Copy")
                    {
                        if (Copy.single)
                        {
                            DataPort.tip.ViewSys(Language.Get(11020, null, '#'));
                        }
                        else
                        {
                            MainController.CloseUI("Mission");//关闭任务面板
                            NpcMissionVO vo = new NpcMissionVO();
                            vo.userMission = mis;
                            closeOtherPanel();
                            ControllerScene.instance.setShowHideScene();    //从任务 主线 跳转到副本 打开选择场景
                            LocalRoleCreater.singleton.gotoNpc(LocalRoleCreater.npcCopy, vo, (obj) =>
                            {
                                JumpTo_MainMission((obj as NpcMissionVO).userMission);
                            });
                        }
                    }
                    else if (!WeakTip.hasVOToMissionStep(mis, true))
                    {
                        JumpTo_MainMission(mis);
                    }
                }
            }
        }
        else if (mis.status == 1 && mis.isReceive)//去领取 武将升级 装备强化
        {
            // npcEnd 0 skips the walk and claims the award at once.
            if (mis.BaseMission.npcEnd != 0 && npcInScene(mis.BaseMission.npcEnd, mis))
            {
           
                if (Copy.single)
                {
                    Copy.single.OnClickClose();
                }
          
                // With no end dialog, arriving at the NPC claims the award directly, and the
                // mission panel is not closed in this path.
                if (mis.BaseMission.talkEnd == string.Empty)//如果任务完结对话没有,就直接领奖
                {
                    ControllerScene.instance.setShowHideScene();
                    closeOtherPanel();
                    LocalRoleCreater.singleton.gotoNpc(mis.BaseMission.npcEnd.ToString(), null, (obj) => { toGetPrize(mis); });
                }
                else
                {
                    ControllerScene.instance.setShowHideScene();
                    MainController.CloseUI("Mission");
                    NpcMissionVO vo = new NpcMissionVO();
                    vo.userMission = mis;
                    closeOtherPanel();
                    LocalRoleCreater.singleton.gotoNpc(vo.userMission.BaseMission.npcEnd.ToString(), vo, openMissionTip);
                }
            }
            else
            {
                toGetPrize(mis);
            }
        }
    }
    /// <summary>
    /// Closes each listed upgrade, equipment, card, ladder, title and activity panel that
    /// UIViewManager currently finds. DressUp and RideDressUp are detected through their controller
    /// instances instead. Panels that are not open are skipped.
    /// </summary>
    public static void closeOtherPanel()
    {
        if (UIViewManager.FindPanel("HeroUpgradeMainRole"))
        {
            MainController.CloseUIToView("HeroUpgradeMainRole",false);
        }
        if (UIViewManager.FindPanel("EquipsStone"))
        {
            MainController.CloseUIToView("EquipsStone",false);
        }
        if (UIViewManager.FindPanel("EquipsRefine"))
        {
            MainController.CloseUIToView("EquipsRefine", false);
        }
        if (UIViewManager.FindPanel("EquipsStrengthen"))
        {
            MainController.CloseUIToView("EquipsStrengthen",false);
        }
        if (UIViewManager.FindPanel("HeroPet"))
        {
            MainController.CloseUIToView("HeroPet",false);
        }
        if (UIViewManager.FindPanel("HeroPetProperty"))
        {
            MainController.CloseUIToView("HeroPetProperty", false);
        }
        if (UIViewManager.FindPanel("ChouCardV2"))
        {
            MainController.CloseUIToView("ChouCardV2",false);

        }
        if (DressUpController.Instance)
        {
            MainController.CloseUIToView("DressUp",false);
        }
        if (RideUpController.Instance)
        {
            MainController.CloseUIToView("RideDressUp", false);
        }
        if (UIViewManager.FindPanel("Ladder"))
        {
            MainController.CloseUIToView("Ladder", false);
        }
        if (UIViewManager.FindPanel("title"))
        {
            MainController.CloseUIToView("title", false);
        }
        if (UIViewManager.FindPanel("SuperEquip"))
        {
            MainController.CloseUIToView("SuperEquip", false);
        }
        if (UIViewManager.FindPanel("ActivityYY"))
        {
            MainController.CloseUIToView("ActivityYY", false);
        }

    }

    /// <summary>
    /// npc是否在当前场景
    /// </summary>
    /// <param name="npc"></param>
    /// <returns></returns>
    private static bool npcInScene(int npc,User_mission mis)
    {
        return true;
    }

    /// <summary>
    /// 领取任务奖励
    /// </summary>
    /// <param name="mis"></param>
    private static void toGetPrize(User_mission mis)
    {
        JsonData data = new JsonData();
        data["mid"] = mis.mid;
        print("mid:" + mis.mid + " " + mis.BaseMission.info);
        SocketController.api("Mission.GetMissionAward", data, getCB, true);
    }

    private static void getCB(JsonData obj)
    {
        if (obj.Keys.Contains("addWards"))
        {
            print("获得奖励:" + obj["addWards"].ToString());
            DataPort.tip.ViewAwardList(obj["addWards"].ToString(), null);
        }
    }
    /// <summary>
    /// 跳转到主线任务提示
    /// </summary>
    /// <param name="_UserMission"></param>
    public static void JumpTo_MainMission(User_mission _UserMission)
    {
        if (_UserMission != null && _UserMission.status == 0 && _UserMission.BaseMission.jump != string.Empty)
        {
            jumpToStr(_UserMission.BaseMission.jump, _UserMission.BaseMission.property);
        }
    }
    #endregion

    /// <summary>
    /// 弱提示切换到任务面板判断任务完成状态
    /// </summary>
    /// <returns>true:可以弱提示,false:不可以弱提示</returns>
    public static bool weakTipMission(int missionType)
    {
        if (missionType == 22)  //炼魂任务
        {
            return !DataPort.pet.CheckEquipRuned();
        }
        if (missionType == 5)  //宠物升阶
        {
            if (DataPort.user.Role.grow == 0)
            {
                return true;
            }
        }
        else if (missionType == 23)   //领取宝箱
        {
            User_star_box vo= DataPort.starBox.GetUserStarBoxByCid(2, 1);
            string[] openArr = null;
            if (vo != null)
            {
                openArr = vo.openBox.ToArray(',');
                // openBox is split on commas, and a first field of "1" means the box is already
                // opened, so no hint.
                if (openArr[0].Equals("1"))
                {
                    return false;
                }
            }
            List<Base_area_starBox> listBox = Singleton.Instance.DBH.SelectDB<Base_area_starBox>("base_area_starBox", "chapter=" + 2 + " and copyType=" + 1);
            if (listBox != null && DataPort.copy.GetAllStar(2, 1) >= listBox[0].star)
            {
                return true;
            }
        }
        else if (missionType == 24)   //小背包武将
        {
            User_star_box vo = DataPort.starBox.GetUserStarBoxByCid(2, 1);
            string[] heroArr = null;
            if (vo != null)
            {
                Base_area_starBox baoxVo = Singleton.Instance.DBH.SelectFirstDB<Base_area_starBox>("base_area_starBox", "chapter=" + 2 + " and copyType=" + 1);
                heroArr = baoxVo.prizes.ToArray(',');
                // The first prize entry is split on ':' and then '_'. An entry shaped like "a_7:1"
                // yields the pet id 7. Any other number of '_' parts gives no hint.
                string[] arr = heroArr[0].ToArray(':');
                string[] arr1 = arr[0].ToArray('_');
                if (arr1.Length == 2)
                {
                    int id = int.Parse(arr1[1]);
                    User_pet heroVo = DataPort.pet.GetUserPetPID(id);
                    if (heroVo != null && heroVo.lv == 0)
                    {
                        return true;
                    }
                }

            }
        }
        else if (missionType == 25)     //跳转 活动
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// When the current main mission has c_id 33, is received and has status 0, it sends
    /// Mission.updateEggMiss with an empty payload and ignores the reply.
    /// </summary>
    public static void RideEggMissionComp()
    {
        User_mission evtEgg = MainMissionBuyType(33);
        if (evtEgg != null && evtEgg.isReceive&&evtEgg.status==0)
        {
            JsonData data = new JsonData();
            SocketController.api("Mission.updateEggMiss", data,(JsonData _p)=> { }, true);
        }
    }

    /// <summary>
    /// Returns the first main-line mission only if its c_id matches; otherwise null, including when
    /// there is no mission.
    /// </summary>
    public static User_mission MainMissionBuyType(int cid)
    {
        User_mission mis = null;
        List<User_mission> lsBuyType1 = DataPort.mission.GetAllMissionBuyType(1);
        if (lsBuyType1.Count > 0)
            mis = lsBuyType1[0];
        if (mis == null)
        {
            return null;
        }
        if (mis.BaseMission.c_id == cid)
        {
            return mis;
        }
        return null;
    }
    /// <summary>
    /// 1:未开启  2:未接任务  3:任务中  4:可提交任务  5要跳转处理
    /// </summary>
    /// <returns></returns>
    public static int MainMissionStatus()
    {
        User_mission mis = null;
        List<User_mission> lsBuyType1 = DataPort.mission.GetAllMissionBuyType(1);
        if (lsBuyType1.Count > 0)
            mis = lsBuyType1[0];
        if (mis == null)
        {
            return 0;
        }

        if (mis.BaseMission.lv > DataPort.user.data.lv)
        {
            return 1;
        }
        if (!mis.isReceive)
        {
            return 2;
        }
        if (mis.isReceive && mis.status == 0)
        {
            return 3;
        }
        if (mis.status == 1)
        {
            return 4;
        }

        return 5;
    }
}

/// <summary>
/// Shows one reward in a mission's reward strip. The second ':'-separated field of the award string
/// is the displayed count, and the cell data is parsed from the whole string.
/// </summary>
public class MissionAwardCellViewPresenter : MonoBehaviour
{
    public Transform picCont;
    public Text num;
    CommonCell cell;
    public void init(string award, Transform _parent)
    {
        gameObject.SetActive(true);
        Image img = picCont.GetComponent<Image>();
        string[] award_item = award.ToArray(':');
        num.text = award_item[1];
        CommonCellData vo = new CommonCellData(award);
        // The cell data's num is set to 0, and the quantity is shown only through the num text.
        vo.num = 0;
        // Ids up to 10, and id 12, are shown as a money sprite from the "icon/money" bundle and
        // hide any CommonCell. Other ids use a CommonCell that is created once and then reused.
        if (vo.id <= 10 || vo.id == 12)
        {

            img.enabled = true;
            img.sprite = LoadManager.GetBundleAsset<Sprite>("icon/money", vo.Style.urlPic.ToString());
            if (cell != null)
                cell.gameObject.SetActive(false);
        }
        else
        {

            img.enabled = false;
            if (cell == null)
            {
                cell = CommonCell.Create(picCont);
                cell.onPointerClick = (CommonCell p) =>
                {

                };
            }
            cell.Data = vo;
            cell.gameObject.SetActive(true);
        }
        // Counts of 10000 or more are shown in units of 10000 using integer division plus
        // localized suffix 12: 25000 becomes "x2" followed by the suffix. Smaller counts show as
        // "x" plus the count.
        if (int.Parse(num.text) >= 10000)
        {
            num.text = "x" + (int.Parse(num.text) / 10000) + Language.Get(12, null, '#');
        }
        else
        {
            num.text = "x" + num.text;
        }
        // Passing false to SetParent keeps the local layout values instead of the world position.
        transform.SetParent(_parent, false);
    }

    void OnDestroy()
    {
        if (cell != null)
        {
            cell.Clear();
        }
        GameObject.Destroy(this);
    }
}

/// <summary>
/// Builds a buyback entry from string fields: the base record is found by numeric id, and List.Find
/// leaves it null when no record matches. Both fields go through int.Parse, which throws on text
/// that is not a number.
/// </summary>
public class BuyBackVo
{
    public Base_buyback baseData;
    public int status; //0:不可领取,1:可领取,2:已领取
    public BuyBackVo(string _baseID,string _status)
    {
        baseData = DataPort.bugBack.ListBase.Find(p => p.id == int.Parse(_baseID));
        status = int.Parse(_status);
    }
}
