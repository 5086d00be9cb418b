/*
 * Holds all state of the current fight in static fields and builds, runs and tears that fight
 * down. A LoadBattleScene overload runs Init and Reset, then HandleFightStart and (for pve)
 * HandleBaseFight. These turn user pets and level data into FightRoleVo lists through
 * Pet2FightRoleVo and Fe2FightRoleVo. InitBeforeLoadScene then collects the asset bundles to
 * preload before the scene loads. During play the file rolls hits in GetHurt, hands out pooled
 * hurt numbers and blood bars, and sorts roles. CloseBattleScene or ReFightNext clears the state
 * again, so a second load is refused until the close has run.
 */
using UnityEngine;
using System.Collections.Generic;
using HedgehogTeam.EasyTouch;
using Battle.AI;

//战斗信息
public class GameInfo
{
    /// <summary>
    /// Used only by GetHurt's non-breaking branch: DESTROY_R scales the damage and DESTROY2_R is
    /// the base of the power that shrinks it as attack falls below 1.2 times defence.
    /// </summary>
    public const float DESTROY_R = 0.2f;
    public const float DESTROY2_R = 4;
    public const float WAVE_WAIT = 0;
    public const float COIN_DELAY = 10f;

    /// <summary>
    /// Reset and CloseBattleScene both set this back to false.
    /// </summary>
    public static bool isReadyToCloseFight;
    public static FightStartType fightSType;
    //出战佣兵列表
    public static List<FightRoleVo> listRole;
    //出战敌方佣兵列表
    public static List<FightRoleVo> listEnemy;
    //出場敵方機關列表
    public static List<FightRoleVo> listTrap;
    //出場敵方機關列表——視覺效果爲物體
    public static List<FightRoleVo> listThing;
    //出战友方单位列表
    public static List<FightRoleVo> listFriendEnemy;
    //场景中己方的建筑物
    public static List<FightRoleVo> listSelfBuildings;
    //死亡列表
    public static List<RoleBase> listRoleDie;
    //所有出场佣兵列表
    public static List<RoleBase> listAllRole;
    // 战斗中玩家和宠物共用的技能列表，用于判断UI上需要显示的技能图标
    public static List<string> uiSkills;
    //战斗所需资源
    public static List<string> resourcesPreparation;
    public static List<string> resourcesPreparationRole;
    public static List<string> resourcesOthers;
    public static List<string> resourcesOthersUnDestroy;
    /*战斗奖励物品*/
    public static List<string> listAwards;
    /*战斗奖励提示*/
    public static List<int> awardsNum;
    //战斗中所有敵方
    public static List<FightRoleVo> _totWaveEnemy;
    //战斗中场景提示语句
    public static FightReturnVo fightReturnVo;
    //战斗是否开始
    public static bool isStartFight;
    public static bool isLoadFight;
    public static bool isLoadingFight;

    /// <summary>
    /// Fight outcome, read by isWin and isFightEnd: -1 while the fight runs (set by Reset), 0 after
    /// a loss and 1 after a win.
    /// </summary>
    private static int _fightState;

    public static RoleAppearPos rolePos = RoleAppearPos.Middle;
    public static bool startZoom = true;
    public static bool isCameraLockEnemy = true;

    public static System.Action onStartControl;
    public static System.Action onFightEnd;

    /// <summary>
    /// Lazily filled caches behind mainRoleData and mainRole. CloseBattleScene nulls both so the
    /// next fight searches its own lists again.
    /// </summary>
    private static FightRoleVo _mainRoleData;
    private static RoleBase _mainRole;

    /*战斗血槽位置信息*/
    public static float SelfSideStageBarPosX = 80;
    public static float SelfSideStageBarPosY = 80;

    /*敌方血槽位置信息*/
    public static float EnemySideStageBarPosX = 80;
    public static float EnemySideStageBarPosY = 80;

    /// <summary>
    /// Per-side role registries. They are replaced with fresh instances on Reset and on close.
    /// ChangeLowstRole reads and reorders the self side's RoleList.
    /// </summary>
    public static SideStageObject SelfSideStageObjects = new SideStageObject();
    public static SideStageObject OpponentStageObjects = new SideStageObject();
    public static List<HurtNumber> HurtList = new List<HurtNumber>();

    public static float positionY = 1.1f;

    public static bool IsAOYiTip = false;

    public static bool IsBoarEnd = false;

    public static bool IsBloodSub = false;

    public static int BloodSubNum = 0;

    public static bool IsFirstBoss = false;

    public static bool changePlayTest = false;

    public static bool isFirstLost = true;

    /// <summary>
    /// Plain backing field; canUIControl treats the Other value as "no player input allowed", and
    /// Reset and CloseBattleScene both return it to Other.
    /// </summary>
    private static FightProcessType _curProcessType = FightProcessType.Other;
    public static FightProcessType curProcessType
    {
        get
        {
            return _curProcessType;
        }
        set
        {
            _curProcessType = value;
        }
    }
    /// <summary>
    /// Yields an empty string, not null, when no start data exists yet, so callers can test it with
    /// string.IsNullOrEmpty.
    /// </summary>
    public static string scene
    {
        get
        {
            if (fightSType == null || fightSType.fightStartType == null)
            {
                return string.Empty;
            }
            return fightSType.fightStartType.scene;
        }
    }
    /// <summary>
    /// Both power values are clamped to at least 1, so when SetRoleDataBeforeFight feeds them to
    /// RatioFightForAtk as defF, the divisor there is never 0.
    /// </summary>
    public static int mineFight
    {
        get
        {
            if (fightSType == null || fightSType.fightStartType == null)
            {
                return 1;
            }
            return Mathf.Max(1, fightSType.fightStartType.myFight);
        }
    }
    public static int enemyFight
    {
        get
        {
            if (fightSType == null || fightSType.fightStartType == null)
            {
                return 1;
            }
            return Mathf.Max(1, fightSType.fightStartType.enemyFight);
        }
    }
    /// <summary>
    /// 0 means "no ride" to Pet2FightRoleVo and CheckVoResources, which only add a Mount skill or
    /// ride asset when this is above or not equal to 0.
    /// </summary>
    public static int rideUIId
    {
        get
        {
            if (fightSType.fightStartType == null)
            {
                return 0;
            }
            return fightSType.fightStartType.rid;
        }
    }
    /// <summary>
    /// Outside tower fights the ride skill is always reported as Infinity; only tower fights take
    /// the state from their own start data.
    /// </summary>
    public static RideSkillState rideSkillState
    {
        get
        {
            if (fightSType == null || !fightSType.isTower)
            {
                return RideSkillState.Infinity;
            }
            return fightSType.fightStartTower.rideSkillState;
        }
    }
    /// <summary>
    /// Auto mode is stored per account in PlayerPrefs under the enum name plus uid, for example
    /// "FightAuto" + 123 gives key "FightAuto123"; with no logged-in user the uid 0 is used, and 1
    /// means on.
    /// </summary>
    public static bool isAuto
    {
        get
        {
            int uid = 0;
            if (DataPort.user != null && DataPort.user.data != null)
            {
                uid = DataPort.user.data.uid;
            }
            return PlayerPrefs.GetInt(GamePrefs.FightAuto.ToString() + uid, 0) == 1;
        }
        set
        {
            int uid = 0;
            if (DataPort.user != null && DataPort.user.data != null)
            {
                uid = DataPort.user.data.uid;
            }
            PlayerPrefs.SetInt(GamePrefs.FightAuto.ToString() + uid, value ? 1 : 0);
        }
    }
    /// <summary>
    /// True from the second stage of a chained fight on. Reset then keeps listRole, and
    /// LoadBattleScene skips rebuilding the player's pets, so the team carries over between stages.
    /// </summary>
    public static bool isUseLastData
    {
        get
        {
            return FightTypeFights.curFightId != 0;
        }
    }
    /// <summary>
    /// Example: with maxFight 3, stage index 1 gives 3 &gt; 2, so a next fight exists; at index 2
    /// it gives 3 &gt; 3, false.
    /// </summary>
    public static bool isHaveNextFight
    {
        get
        {
            return FightTypeFights.maxFight > FightTypeFights.curFightId + 1;
        }
    }
    /// <summary>
    /// Setting this records the outcome and immediately invokes onFightEnd, so isFightEnd turns
    /// true at the same moment listeners run.
    /// </summary>
    public static bool isWin
    {
        get
        {
            return _fightState == 1;
        }
        set
        {
            _fightState = (value ? 1 : 0);
            if (onFightEnd != null)
            {
                onFightEnd();
            }
        }
    }
    /// <summary>
    /// Only Reset writes -1, so this stays true after a fight ends until the next Reset.
    /// </summary>
    public static bool isFightEnd
    {
        get
        {
            return _fightState != -1;
        }
    }
    /// <summary>
    /// Walks down the start data and returns false at the first missing or non-matching level; only
    /// activity copies whose part is 3 pass.
    /// </summary>
    public static bool isGoblin
    {
        get
        {
            if (fightSType == null)
            {
                return false;
            }
            if (fightSType.fightStartType == null)
            {
                return false;
            }
            if (!fightSType.isCopy)
            {
                return false;
            }
            if (!fightSType.fightStartCommon.isAct)
            {
                return false;
            }
            User_copyActivity copy = (fightSType.fightStartCommon.data as User_copyActivity);
            return copy.baseData.part == 3;
        }
    }
    /// <summary>
    /// First call scans listRole for the entry flagged mainRole and caches it; if none exists the
    /// scan repeats on every call and returns null.
    /// </summary>
    public static FightRoleVo mainRoleData
    {
        get
        {
            if (_mainRoleData == null)
            {
                foreach (FightRoleVo role in GameInfo.listRole)
                {
                    if (role.mainRole)
                    {
                        _mainRoleData = role;
                        break;
                    }
                }
            }
            return _mainRoleData;
        }
    }

    /// <summary>
    /// 控制的角色
    /// </summary>
    public static RoleBase mainRole
    {
        get
        {
            // Same lazy lookup as mainRoleData, but over the spawned roles in listAllRole,
            // matching on the role's Data.mainRole flag.
            if (_mainRole == null)
            {
                foreach (RoleBase role in GameInfo.listAllRole)
                {
                    if (role.Data.mainRole)
                    {
                        _mainRole = role;
                        break;
                    }
                }
            }
            return _mainRole;
        }
    }

    #region 初始化重置
    /// <summary>
    /// Used by the LoadBattleScene overloads before any data is built: it makes a fresh
    /// FightStartType for the overload to fill, runs Reset, and drops the award counters of the
    /// previous fight.
    /// </summary>
    private static void Init()
    {
        DataPort.titleRecevie.Close();
        fightSType = new FightStartType();
        Reset();
        awardsNum = null;
    }
    /// <summary>
    /// Gives every per-fight list and flag a fresh starting value. It runs from Init at the start
    /// of a load and from ReFightNext between chained stages. isUseLastData must already reflect
    /// the new stage when this runs.
    /// </summary>
    public static void Reset()
    {

        curProcessType = FightProcessType.Other;
        isLoadFight = true;
        isLoadingFight = true;
        isStartFight = false;
        IsFirstBoss = false;
        isReadyToCloseFight = false;
        isFirstLost = false;

        _fightState = -1;


        rolePos = RoleAppearPos.Middle;

        onFightEnd = null;
        onStartControl = null;

        SelfSideStageObjects = new SideStageObject();
        OpponentStageObjects = new SideStageObject();
        HurtList = new List<HurtNumber>();

        listAllRole = new List<RoleBase>();
        listRoleDie = new List<RoleBase>();

        listEnemy = new List<FightRoleVo>();
        listESafety = new List<FightRoleVo>();

        listTrap = new List<FightRoleVo>();
        listThing = new List<FightRoleVo>();
        listFriendEnemy = new List<FightRoleVo>();
        listSelfBuildings = new List<FightRoleVo>();
        resourcesOthers = new List<string>();
        resourcesOthersUnDestroy = new List<string>();
        resourcesPreparation = new List<string>();
        listRoleStartData = new Dictionary<string, RoleStartData>();
        // listRole survives a chained stage so the same team fights on, and FightPause.Init gets
        // the matching flag.
        if (!isUseLastData)
        {
            listRole = new List<FightRoleVo>();
            FightPause.Init(true);
        }
        else
        {
            FightPause.Init(false);
        }
        Battle.AppearManager.Init();
        FightChangeManage.Init();
        FightSoundManager.InitData();
        RolePreb.StartFight();
        BaseISingleton<Effect.EffectManager>.I.StartFight();
        BaseISingleton<RoleEffPreb>.I.StartFight();
    }
    /// <summary>
    /// Shared setup for pve and pvp loads, run after fightSType.Init so teachFid and the mission
    /// data can read the new start type.
    /// </summary>
    private static void HandleFightStart(FightStartTypeVo data)
    {
        if(!LayerM.LayerManager.valid)
        {
            new LayerM.LayerManager();
        }
        FightTeachId tid = teachFid;
        if (tid != FightTeachId.Null)
        {
            FightTeachManager mgr = new FightTeachManager();
            mgr.SetData(tid);
        }

        FightMission.InitData(data.listStarMission);
        // A ride id of -1 asks for the player's currently equipped ride, or 0 when none is
        // equipped.
        if (data.rid == -1 && DataPort.user != null && DataPort.user.data != null)
        {
            if (DataPort.user.Role.UserRide != null)
            {
                data.rid = DataPort.user.Role.UserRide.BaseRide.id;
            }
            else
            {
                data.rid = 0;
            }
        }
        FightSoundManager.SetBgms(data);
        resourcesOthers.Add("fight/data");
        resourcesOthers.Add("fight/roleref");
        resourcesOthers.Add("fight/enemyref");
    }
    /// <summary>
    /// Builds the enemy, trap, friend and building lists for wave 0 of the current FightData, and
    /// registers every enemy in every wave for preloading. ReFightNext calls it again per stage
    /// after Reset.
    /// </summary>
    private static void HandleBaseFight(FightStartPve _fightStart)
    {
        FightData _data = _fightStart.curFight;

        rolePos = _data.rolePos;
        startZoom = _data.startZoom;
        _fightStart.changePlay = GameInfo.changePlayTest;

        ArmorBreak.Init();
        isCameraLockEnemy = _data.isCameraLockEnemy;
        listAwards = _data.awards;

        FightWaveManager.InitWaveData(_data.listWave);
        // Only the first wave is turned into live lists here; FightWaveManager receives all waves
        // for later spawning.
        listEnemy = FightwaveList(_data.listWave[0]);
        if (_data.listTrap != null && _data.listTrap.Count > 0)
        {
            listTrap = FightTrapList(_data.listTrap[0]);
        }
        listFriendEnemy = FightwaveListFriendEnemy(_data.listWave[0]);
        // Tutorial fights add their own helper units to the friendly list before the isCall flag
        // is set below, so they are marked too.
        if (FightTeachManager.isTeach)
        {
            List<FightRoleVo> teachFriend = FightTeachManager.I.listFriendEnemy;
            if (teachFriend != null)
            {
                listFriendEnemy.AddRange(teachFriend);
            }
        }
        // Every friendly unit is marked as called, whether from the level or from the tutorial.
        foreach (FightRoleVo v in listFriendEnemy)
        {
            v.isCall = true;
        }

        listSelfBuildings = FightwaveListSelfBuilding(_data.listWave[0]);
        _totWaveEnemy = FightTotWaveEnemyList(_fightStart);

        SetThing(_data);

        FightChangeManage.SetChange(_data);

        if (_data.listWave[0].haveBoss)
        {
            IsFirstBoss = true;
        }

        FightMission.InitData(fightSType.fightStartType.listStarMission);

        // Start data and attack states are registered for all enemies of the whole fight (or
        // chain), not only wave 0, so later waves need no extra loading.
        for (int i = 0, max = _totWaveEnemy.Count; i < max; i++)
        {
            AddRoleStartData(_totWaveEnemy[i].assetBundle, _totWaveEnemy[i].name, false, _totWaveEnemy[i].eid, false);
            EffManagers.SetAtkState(_totWaveEnemy[i].name, new List<string>(_totWaveEnemy[i].skills.Keys));
        }
        if (_data.haveBoss || fightSType.isTowerDefense)
        {
            AddPreparation("fight/ui", "Bossinfo");
        }
        resourcesOthers.Add("materials/uidefaultwhite");

        if (_fightStart.curFight.resources != null)
        {
            foreach (string g in _fightStart.curFight.resources)
            {
                resourcesOthers.Add(g);
            }
        }

        if (fightSType.isTowerDefense)
        {
            AddPreparation("fight/eff", "MissionTip");
            AddPreparation("fight/ui", "fx_boshu");
            AddPreparation("fight/ui", "fx_tou");
        }

        if (_data.sceneAppearVo != null && !string.IsNullOrEmpty(_data.sceneAppearVo.cameraAnimator))
        {
            resourcesOthers.Add("fight/appear_an");
        }
        if(BoarUITip.getView != BoarViewType.None)
        {
            resourcesOthers.Add("fight/ui");
        }

        CheckTipRes(_data);
    }
    /// <summary>
    /// Runs last before the scene load. It picks the result-screen bundles by fight mode, and
    /// CheckVoResources walks every role list so ride, special-move and summon assets join the
    /// preload lists.
    /// </summary>
    private static void InitBeforeLoadScene()
    {
        FightSoundManager.AddResources();

        if (fightSType.isLadder)
        {
            resourcesOthers.AddRange(FightResultLadder.resources);
        }
        else if (fightSType.isBossGuild || fightSType.isBossWorld)
        {
            resourcesOthers.AddRange(FightResultBossGuild.resources);
        }
        else if (fightSType.isBossWorldHelp)
        {
            resourcesOthers.AddRange(FightResultBossWorldHelp.resources);
        }
        else
        {
            resourcesOthers.AddRange(FightResultCommon.resources);
        }
        
        for (int i = 0, max = listRole.Count; i < max; i++)
        {
            CheckVoResources(listRole[i]);
        }
        for (int i = 0, max = listEnemy.Count; i < max; i++)
        {
            CheckVoResources(listEnemy[i]);
        }
        for (int i = 0, max = listFriendEnemy.Count; i < max; i++)
        {
            CheckVoResources(listFriendEnemy[i]);
        }
        for (int i = 0, max = listSelfBuildings.Count; i < max; i++)
        {
            CheckVoResources(listSelfBuildings[i]);
        }
        // _totWaveEnemy overlaps listEnemy in pve and is the same list in pvp; duplicates are
        // harmless because AddPreparation and AddRoleStartData both skip entries they already
        // have.
        for (int i = 0, max = _totWaveEnemy.Count; i < max; i++)
        {
            CheckVoResources(_totWaveEnemy[i]);
        }

        UICache.ClearCache();
        // The controlled hero's bundle goes to the list of bundles that are not destroyed.
        if (mainRoleData != null)
        {
            resourcesOthersUnDestroy.Add(mainRoleData.assetBundle);
        }
    }
    #endregion

    #region 战斗场景打开或者关闭
    /// <summary>
    /// 关闭战斗场景
    /// </summary>
    public static void CloseBattleScene(bool isReFight = false)
    {
        // Only a fight that finished loading can be closed; during loading or after a close this
        // returns without doing anything.
        if (!GameInfo.isLoadFight || GameInfo.isLoadingFight)
        {
            return;
        }
        if(BaseISingleton<DefalutBg>.IsValid())
        {
            BaseISingleton<DefalutBg>.I.View(true);
        }
        // EasyTouch is destroyed immediately rather than at frame end, so its instance is gone
        // before anything below or the next scene looks for it.
        GameObject.DestroyImmediate(EasyTouch.instance.gameObject);

        GameObject.Destroy(Battle.InGameManager.I.gameObject);

        // A refight stays out of the city scene; the caller reloads the fight instead.
        if (!isReFight)
        {
            InCityType _type = InCityType.NORMAL;
            if (fightSType.isCopy)
            {
                _type = InCityType.FIGHT;
            }
            MainController.loadMainSceneF(fightReturnVo.viewName, fightReturnVo.data, _type);
        }

        SelfSideStageObjects = new SideStageObject();
        OpponentStageObjects = new SideStageObject();

        // listRole is kept only when another chained stage follows, matching Reset's isUseLastData
        // rule.
        if (!isHaveNextFight)
        {
            listRole = null;
        }
        isStartFight = false;
        
        _listBloodTrack.Clear();
        _listBloodTrackRole.Clear();

        _mainRoleData = null;
        _mainRole = null;

        isLoadFight = false;
        isReadyToCloseFight = false;

        listEnemy = null;
        listESafety = null;
        listTrap = null;
        listThing = null;
        listFriendEnemy = null;
        listSelfBuildings = null;
        fightReturnVo = null;

        BloodSubNum = 0;
        IsBloodSub = false;
        HurtList = null;

        // The roles left the pool as they came in, so they go here with the fight.
        foreach (RoleBase r in listAllRole)
        {
            if (r != null)
            {
                GameObject.Destroy(r.gameObject);
            }
        }
        listAllRole = null;
        listRoleDie = null;

        resourcesOthers = null;
        resourcesOthersUnDestroy = null;
        resourcesPreparation = null;
        listRoleStartData = null;
        uiSkillsMainRole = null;

        onFightEnd = null;
        onStartControl = null;

        _totWaveEnemy = null;

        curProcessType = FightProcessType.Other;

        ParticleManagers.ListObj.Clear();

        PreparationManager.Clean(false);
        FightPause.Destroy();
        FightChangeManage.Destroy();
        FightWaveManager.DestroyData();
        Battle.AppearManager.Destroy();
        if (FightTeachManager.IsValid())
        {
            FightTeachManager.I.Destroy();
        }
        ArmorBreak.Destroy();
        DorpGoods.DeletGoods();
        FightMission.Destroy();
        PassiveInfo.Destroy();
        LayerM.LayerManager.Destroy();

        // Must run before fightSType is nulled below, since it is reached through fightSType.
        fightSType.fightStartType.Destroy();

        // A refight keeps the fight bundles loaded so the reload can reuse them.
        if (!isReFight)
        {
            LoadManager.UnloadAssetBundleGroup("FightAssetBundleKey");
            LoadManager.UnloadAssetBundleGroup("Fight");
        }

        fightSType = null;
        AnimatorPrepare.EndFight();
        RolePreb.EndFight();
        BaseISingleton<Effect.EffectManager>.I.EndFight();
        BaseISingleton<RoleEffPreb>.I.EndFight();
    }
    #endregion

    #region 初始战斗数据
    #region 初始关卡普通战斗数据
    /// <summary>
    /// 加载关卡场景 pve
    /// </summary>
    public static void LoadBattleScene(bool key, FightStartPve data)
    {
        // Refuses a second load while a fight is loaded; CloseBattleScene clears isLoadFight.
        if (isLoadFight)
        {
            return;
        }

        // Records the stage index before Init, because Reset inside Init reads isUseLastData from
        // it.
        FightTypeFights.OnLoadBattleScene(data.fightId, data.fightData.jData.listFights.Count);

        Init();
        fightSType.Init(data);
        if (!string.IsNullOrEmpty(data.curFight.scene))
        {
            data.scene = data.curFight.scene;
        }

        FightSoundManager.SetPveDefalutBgm(data);

        HandleFightStart(data);

        List<User_pet> pets = new List<User_pet>();
        pets.AddRange(data.pets);
        AnimatorPrepare.BeforeFight(pets);

        // On later chained stages listRole already holds the surviving team from Reset, so pets
        // are only converted on the first stage.
        if (!GameInfo.isUseLastData)
        {
            AddRole(DataPort.pet.GetUserPetsForFight(data.pets, false), listRole, "Role");
        }
        HandleBaseFight(data);

        // Friendly level units join the player's list after HandleBaseFight built them, and are
        // sorted with the team below.
        listRole.AddRange(listFriendEnemy);

        // The sort must run before SetSkillsShow and before the scene spawns roles, since position
        // in the list is the formation order.
        SortRoleForFight(listRole);
        if (!fightSType.isChangePlay)
        {
            SetSkillsShow(mainRoleData);
        }
        else
        {
            SetSkillsShow(listRole[0]);
        }

        InitBeforeLoadScene();

        // A demo fight defers its first scene load to other code; later demo stages and all other
        // fights load here.
        if (!fightSType.isDemo || FightTypeFights.curFightId != 0)
        {
            Battle.InGameManager.LoadBattleScene();
        }
    }
    #endregion

    #region 初始擂台战斗数据
    /// <summary>
    /// 加载关卡场景 pvp
    /// </summary>
    public static void LoadBattleScene(bool key, FightStartPvp data)
    {
        if (isLoadFight)
        {
            return;
        }

        // Not a stage of chained fights: one fight of one, recorded before Init as for pve.
        FightTypeFights.OnLoadBattleScene(0, 1);
        Init();
        // Rage is reset to zero for each pvp fight.
        FightTypeFights.rage = 0f;
        fightSType.Init(data);
        HandleFightStart(data);

        List<User_pet> pets = new List<User_pet>();
        pets.AddRange(data.pets);
        pets.AddRange(data.enemy);
        AnimatorPrepare.BeforeFight(pets);

        AddRole(data.pets, listRole, "Role");
        AddRole(data.enemy, listEnemy, "enemy");

        SortRoleForFight(listRole);
        SortRoleForFight(listEnemy);

        // In pvp the whole enemy side is on the field at once, so the total-enemy list is the same
        // list object as listEnemy.
        _totWaveEnemy = listEnemy;

        FettersData.ChangeData(listRole, listEnemy);

        if (!fightSType.isChangePlay)
        {
            SetSkillsShow(mainRoleData);
        }
        else
        {
            SetSkillsShow(listRole[0]);
        }

        if (fightSType.isLadder)
        {
            // Ladder fights prepare their extra data and compute restraint data from both teams
            // before the shared resource pass.
            fightSType.fightStartLadder.extra.Preparation();
            RestraintData = DataPort.pet.GetRestraint(data.pets, data.enemy);
        }
        resourcesOthers.Add("fight/ui");
        InitBeforeLoadScene();
        Battle.InGameManager.LoadBattleScene();
    }
    #endregion

    #region 通过副本加载战斗场景
    /// <summary>
    /// 副本加载场景
    /// </summary>
    /// <param name="copy">副本数据</param>
    public static void LoadBattleScene(User_copy copy, int ft)
    {
        // Copies always start at stage 0; ft is set on the start object before the load.
        FightStartCommon fightStart = Copy2FightStart(copy, 0);
        fightStart.ft = ft;
        LoadBattleScene(true, fightStart);
    }

    public static void LoadBattleScene(User_copyActivity copy, int myFight)
    {
        LoadBattleScene(true, Copy2FightStart(copy, 0, myFight));
    }
    /// <summary>
    /// 通过爬塔大图加载战斗场景
    /// </summary>
    public static void LoadBattleScene(FightStartTower data)
    {
        LoadBattleScene(true, data);
    }
    public static void LoadBattleScene(FightStartBay data)
    {
        LoadBattleScene(true, data);
    }

    public static void LoadBattleScene(FightStartMine data)
    {
        LoadBattleScene(true, data);
    }

    public static void LoadBattleScene(FightStartCommon data)
    {
        LoadBattleScene(true, data);
    }

    public static void LoadBattleScene(FightStartBossWorld data)
    {
        LoadBattleScene(true, data);
    }
    public static void LoadBattleScene(FightStartBossWorldHelp data)
    {
        LoadBattleScene(true, data);
    }
    public static void LoadBattleScene(FightStartBossGuild data)
    {
        LoadBattleScene(true, data);
    }
    public static void LoadBattleScene(FightStartMonster data)
    {
        LoadBattleScene(true, data);
    }
    #endregion

    #region 通过用户擂台加载战斗场景
    /// <summary>
    /// 通过玩家擂台信息加载战斗场景
    /// </summary>
    /// <param name="data">玩家的擂台信息</param>
    public static void LoadBattleScene(FightVo_Ladder data)
    {
        FightStartLadder fightStart = Ladder2FightStart(data);
        LoadBattleScene(true, fightStart);
    }

    public static void LoadBattleScene(FightStartMaid data)
    {
        LoadBattleScene(true, data);
    }
    public static void LoadBattleScene(FightStartGuild data)
    {
        LoadBattleScene(true, data);
    }
    #endregion
    #endregion

    #region 数据转化区域
    /// <summary>
    /// UI input is allowed only when every listed blocker is off: the fight has started, no
    /// special-move tip shows, it is not pvp, a fight process is active, and no change-play swap is
    /// running.
    /// </summary>
    public static bool canUIControl
    {
        get
        {
            if (!isStartFight)
            {
                return false;
            }
            if (IsAOYiTip)
            {
                return false;
            }
            if (fightSType.isPvp)
            {
                return false;
            }
            if (curProcessType == FightProcessType.Other)
            {
                return false;
            }
            if (fightSType.isChangePlay && ChangePlay.FightChangePlay.I.isChanging)
            {
                return false;
            }
            return true;
        }
    }

    #region ReFight
    /// <summary>
    /// Calls removeEnemy on every valid role in listAllRole, then hides the scene-over tip before
    /// the next chained stage starts.
    /// </summary>
    private static void ReFightNextToClean()
    {
        int i = 0;
        int max = listAllRole.Count;
        RoleBase r;
        for (; i < max; i++)
        {
            r = listAllRole[i];
            if (r.valid)
                r.removeEnemy();//打死所有的佣兵和敌人
        }

        BaseISingleton<FightWaveTip>.I.UnView(WaveTipType.SceneOver);
    }
    /// <summary>
    /// Moves a chained pve fight to its next stage inside the already loaded scene, without a close
    /// and reload.
    /// </summary>
    public static void ReFightNext()
    {
        ReFightNextToClean();

        // Works only when the last start type is a FightStartPve; the stage index is advanced in
        // place.
        FightStartPve data = FightStartType.fightStartTypeLast as FightStartPve;
        data.fightId++;
        FightTypeFights.OnLoadBattleScene(data.fightId, data.fightData.jData.listFights.Count);

        // Reset runs after OnLoadBattleScene, so it sees the new stage and keeps listRole instead
        // of clearing it.
        Reset();

        HandleBaseFight(data);
        listRole.AddRange(listFriendEnemy);

        // Returning the state machine to INITIALIZE makes the scene spawn the rebuilt lists.
        Battle.InGameManager.I.m_StateManager.Change(Battle.InGameManager.State.INITIALIZE);
    }
    public static void ReFight(User_copy copy, int ft)
    {
        FightStartCommon fightStart = Copy2FightStart(copy, 0);
        fightStart.ft = ft;
        ReFight(fightStart);
    }
    public static void ReFight(User_copyActivity copy, int myFight)
    {
        ReFight(Copy2FightStart(copy, 0, myFight));
    }
    /// <summary>
    /// A full restart: close with isReFight true (no city scene, bundles kept), let the start data
    /// reset itself, then load again through a coroutine.
    /// </summary>
    public static void ReFight(FightStartPve data)
    {
        CloseBattleScene(true);
        data.ReFight();
        Singleton.Instance.StartCoroutine(Singleton.Instance.LoadBattleScene(data));
    }
    #endregion

    #region User_copy -> FightStart
    /// <summary>
    /// 副本数据转化为 FightStart
    /// </summary>
    /// <param name="copy"></param>
    /// <param name="_fightId"></param>
    /// <returns></returns>
    private static FightStartCommon Copy2FightStart(User_copy copy, int _fightId)
    {
        // The scene comes from the current FightData when it names one, otherwise from the copy's
        // base data; the same rule appears in the activity overload.
        FightStartCommon _fightStart = new FightStartCommon();

        _fightStart.id = copy.baseData.id;
        _fightStart.fightId = _fightId;
        _fightStart.name = copy.baseData.name;
        _fightStart.nextPass = copy.baseData.nextPass;

        _fightStart.listStarMission = copy.baseData.listStarMission;
        _fightStart.SetLastPassMission(copy.starMissionStatus);

        _fightStart.enemyFight = copy.baseData.fightAdvice;
        _fightStart.fightData = copy.baseData.fData;

        _fightStart.data = copy;
        _fightStart.pauseTitle = copy.baseData.name;
        if (!string.IsNullOrEmpty(_fightStart.curFight.scene))
        {
            _fightStart.scene = _fightStart.curFight.scene;
        }
        else
        {
            _fightStart.scene = copy.baseData.scene;
        }
        FightSoundManager.SetCopyDefalutBgm(_fightStart, copy.baseData);
        return _fightStart;
    }

    public static FightStartCommon Copy2FightStart(User_copyActivity copy, int _fightId, int myFight = 0)
    {
        FightStartCommon _fightStart = new FightStartCommon();

        // Part 4 activity copies take pets and ride from the PIG formation and use the fixed
        // star-mission list instead of the copy's own.
        if (copy.baseData.part == 4)//如果是pig本
        {
            _fightStart.listStarMission = FightMission.starMissionOnly;
            _fightStart.pets = DataPort.pet.GetUserPetsInPosition(FormationType.PIG);
            User_ride r = DataPort.ride.GetEquipedUserRide(FormationType.PIG, -1);
            _fightStart.rid = r == null ? 0 : r.BaseRide.id;
        }
        _fightStart.isAct = true;
        _fightStart.id = copy.baseData.id;
        _fightStart.fightId = _fightId;
        _fightStart.myFight = myFight;
        _fightStart.name = copy.baseData.name;
        _fightStart.nextPass = copy.baseData.nextPass;

        // Part 4 keeps the star missions set above.
        if (copy.baseData.part != 4)
        {
            _fightStart.listStarMission = copy.baseData.listStarMission;
        }
        _fightStart.SetLastPassMission(copy.starMissionStatus);

        _fightStart.enemyFight = copy.baseData.fightAdvice;
        _fightStart.fightData = copy.baseData.fData;

        _fightStart.data = copy;
        _fightStart.pauseTitle = copy.baseData.name;
        if (!string.IsNullOrEmpty(_fightStart.curFight.scene))
        {
            _fightStart.scene = _fightStart.curFight.scene;
        }
        else
        {
            _fightStart.scene = copy.baseData.scene;
        }
        return _fightStart;
    }
    #endregion

    #region Ladder -> FightStart
    /// <summary>
    /// 擂台玩家数据转化为 FightStart
    /// </summary>
    /// <param name="vo"></param>
    /// <returns></returns>
    private static FightStartLadder Ladder2FightStart(FightVo_Ladder vo)
    {
        // The enemy team's pets go through GetUserPetsForFight; the player's own list is used as
        // given.
        FightStartLadder _fightStart = new FightStartLadder()
        {
            mName = vo.name_my,
            pets = vo.list_userPet_my,
            myFight = vo.fight_my,
            mRank = DataPort.ladder.userLadder.rank,
            eName = vo.name_enemy,
            enemy = DataPort.pet.GetUserPetsForFight(vo.list_userPet_enemy, false),
            rid = vo.rid,
            enemyFight = vo.fight_enemy,
            awardsDrop = vo.awardsDrop,
            myBackup = vo.myBackup,
            enemyBackup = vo.enemyBackup
        };
        return _fightStart;
    }
    #endregion

    #region User_pet ->FightRoleVo
    /// <summary>
    /// Turns one user pet into fight data: display name and asset name, base attacks, equipped
    /// skills with their cooldown ratio, ride skill, passives and movement. firstMainRole decides
    /// control and leadership; IsRole decides the main-role flag.
    /// </summary>
    public static FightRoleVo Pet2FightRoleVo(User_pet pet, string roleType, bool firstMainRole)
    {
        FightRoleVo _fightRoleVo = new FightRoleVo();
        _fightRoleVo.type = roleType;
        bool isMainPet = pet.IsRole();
        _fightRoleVo.controlRole = firstMainRole;
        _fightRoleVo.mainRole = isMainPet;
        _fightRoleVo.nameInfo = pet.BasePet.name;
        // Asset names are urlSwf plus a suffix: "_1" for the main role, otherwise the growth
        // phase, for example "wolf" at phase 3 gives "wolf_3". CheckVoResources later strips the
        // suffix again.
        if (isMainPet)
        {
            _fightRoleVo.name = pet.BasePet.urlSwf + "_1";
        }
        else
        {
            _fightRoleVo.name = pet.BasePet.urlSwf + "_" + pet.BGrow.phase;
        }
        _fightRoleVo.assetBundle = "fight/role";
        _fightRoleVo.ai = pet.BasePet.AI;
        _fightRoleVo.userPet = pet;
        _fightRoleVo.career = pet.BasePet.career;
        _fightRoleVo.hitRecover = _fightRoleVo.hitRecoverMax = pet.BasePet.hitRecover;

        // Properties are set by the fightProperty service for this role type and fight mode before
        // the pet's own training properties are applied through SetPro.
        DataPort.fightProperty.SetData(_fightRoleVo, roleType, fightSType.type);
        //+修炼属性
        _fightRoleVo.SetPro(_fightRoleVo.userPet.FightProperty, 1, 1, 1, 1);

        //-------------------------------- 模板中取技能
        _fightRoleVo.posId = 2;
        //--------------------------------普通技能
        foreach (Base_skill s in pet.BasePet.listAtks)
        {
            if (string.IsNullOrEmpty(s.state))
            {
                continue;
            }
            User_skill us = new User_skill(-1, 0, s.id, 0);
            _fightRoleVo.skills[s.state] = new SkillData(us, 1);
        }
        //--------------------------------附属技能
        float cdR = 1;
        // Cooldown ratio passed to each equipped SkillData: 0 for the controlled role outside pvp,
        // 0.5 in pvp or for roles not of type "Role", otherwise 1.
        if (_fightRoleVo.controlRole && !fightSType.isPvp)
        {
            cdR = 0.0f;
        }
        else if (fightSType.isPvp || roleType != "Role")
        {
            cdR = 0.5f;
        }
        if (!fightSType.isDemo)
        {
            //--------------------------------装备技能计算CD和负载
            List<User_skill> skills = pet.EquipedSkills;
            foreach (User_skill s in skills)
            {
                if (string.IsNullOrEmpty(s.BaseSkill.state))
                {
                    continue;
                }
                // Skills with equip value 5 are not stored under their own state; they become the
                // "Mount" skill, and only when a ride id is set for the fight.
                if (s.equip != 5)
                {
                    _fightRoleVo.skills[s.BaseSkill.state] = new SkillData(s, cdR);
                    // Skills with positive priority get cdRestFirst 0.
                    if (s.BaseSkill.priority <= 0)
                    {
                        continue;
                    }
                    _fightRoleVo.skills[s.BaseSkill.state].cdRestFirst = 0;
                }
                else if (rideUIId > 0)
                {
                    _fightRoleVo.ride = pet.UserRide.BaseRide.id;
                    _fightRoleVo.skills["Mount"] = new SkillData(s, cdR);
                }
            }
            // For the player's main role the fight's ride id overrides whatever the equip loop
            // stored under "Mount".
            if (isMainPet)
            {
                if (_fightRoleVo.type == "Role" && rideUIId > 0)
                {
                    _fightRoleVo.ride = rideUIId;
                    User_ride r = DataPort.ride.GetUserRideId(rideUIId);
                    _fightRoleVo.skills["Mount"] = new SkillData(r.UserSkill, cdR);
                }
            }
        }
        else
        {
            //--------------------------------演示部分
            //--------------------------------装备技能计算CD和负载
            foreach (Base_skill s in pet.BasePet.skills)
            {
                if (string.IsNullOrEmpty(s.state))
                {
                    continue;
                }
                // In a demo only the "Aoyi" state and states already in uiSkills are copied from
                // the base pet. The controlled role's copies get cdMax 1.
                if (s.state == "Aoyi" || uiSkills.Contains(s.state))
                {
                    User_skill us = new User_skill(-1, 0, s.id, 0);
                    _fightRoleVo.skills[s.state] = new SkillData(us, 1);
                    if (s.priority > 0)
                    {
                        _fightRoleVo.skills[s.state].cdRestFirst = 0;
                    }
                    if (_fightRoleVo.controlRole)
                    {
                        _fightRoleVo.skills[s.state].cdMax = 1;
                    }
                }
            }
            if (isMainPet)
            {
                if (rideSkillState != RideSkillState.Off && rideUIId != 0)
                {
                    _fightRoleVo.ride = rideUIId;
                    Base_ride r = Singleton.Instance.DBH.SelectFirstDB<Base_ride>("base_ride", "id=" + rideUIId);
                    Base_skill s = Singleton.Instance.DBH.SelectFirstDB<Base_skill>("base_skill", "id=" + r.skillId);
                    User_skill us = new User_skill(-1, 0, s.id, 0);
                    _fightRoleVo.skills["Mount"] = new SkillData(us);
                    _fightRoleVo.skills["Mount"].cdMax = 1;
                }
            }
        }
        _fightRoleVo.skillsPassive = pet.PassiveSkills;
        if (_fightRoleVo.controlRole)
        {
            _fightRoleVo.leader = true;
            _fightRoleVo.startAi = true;
        }
        _fightRoleVo.eid = pet.pid;
        _fightRoleVo.speedX = pet.BasePet.mov;
        _fightRoleVo.viewDis = pet.BasePet.viewDis;
        _fightRoleVo.focusDis = pet.BasePet.focusDis;
        _fightRoleVo.canLockInCamera = CameraManager.RoleCanLockInCamera(roleType == "Role", _fightRoleVo.controlRole);
        // When the start data asks for it, hp starts at maxHp times the pet's stored start
        // fraction, for example 0.4 × 5000 = 2000.
        if (fightSType.fightStartType.hpPStart)
        {
            _fightRoleVo.hp = _fightRoleVo.maxHp * pet.hpPStart;
        }
        _fightRoleVo.EndSetting();
        return _fightRoleVo;
    }
    /// <summary>
    /// Queues the assets a role needs beyond its own model: the ride model for a main role with a
    /// Mount skill, that role's special-move animation, and for every skill the summon and buff
    /// effects found by CheckCallBuff.
    /// </summary>
    public static void CheckVoResources(FightRoleVo roleVo)
    {
        if (roleVo.mainRole)
        {
            if (!fightSType.isDemo)
            {
                // Outside towers the ride is looked up from the Mount skill already on the role.
                // In towers the fight's ride id decides, and with no ride the Mount skill is
                // removed.
                if (!fightSType.isTower)
                {
                    foreach (KeyValuePair<string, SkillData> kvp in roleVo.skills)
                    {
                        if (kvp.Key != "Mount")
                        {
                            continue;
                        }
                        Base_ride r = Singleton.Instance.DBH.SelectFirstDB<Base_ride>("base_ride", "id=" + roleVo.ride);
                        AddRoleStartData("fight/role", r.urlSwf.ToLower(), false, r.id, false);
                        break;
                    }
                }
                else
                {
                    if (rideUIId != 0)
                    {
                        User_ride r = DataPort.ride.GetUserRideId(rideUIId);
                        AddRoleStartData("fight/role", r.BaseRide.urlSwf.ToLower(), false, r.BaseRide.id, false);
                    }
                    else
                    {
                        roleVo.skills.Remove("Mount");
                    }
                }
            }
            else
            {
                if (rideSkillState != RideSkillState.Off && rideUIId != 0)
                {
                    Base_ride r = Singleton.Instance.DBH.SelectFirstDB<Base_ride>("base_ride", "id=" + rideUIId);
                    AddRoleStartData("fight/role", r.urlSwf.ToLower(), false, r.id, false);
                }
            }
            // Strips the suffix added in Pet2FightRoleVo, for example "hero_1" becomes "hero", to
            // name the special-move animation asset.
            string urlSwf = roleVo.name.Substring(0, roleVo.name.LastIndexOf('_'));
            AddPreparation("fight/aoyianimation", urlSwf);
        }
        foreach (KeyValuePair<string, SkillData> kvp in roleVo.skills)
        {
            CheckCallBuff(kvp.Value.us);
        }
    }
    #endregion

    #region FightEnemy -> FightRoleVo
    public static FightRoleVo Fe2FightRoleVo(FightThing _fightThing)
    {
        string eName = string.Empty;
        string assetBundle = string.Empty;
        FightRoleVo _fightRoleVo = new FightRoleVo();
        // Only the "Transfer" key maps to an asset; any other key leaves name and bundle empty.
        switch (_fightThing.key)
        {
            case "Transfer":
                {
                    assetBundle = "fight/ui";
                    eName = "Transfer";
                }
                break;
        }
        _fightRoleVo.name = eName;
        _fightRoleVo.assetBundle = assetBundle;
        _fightRoleVo.size = _fightThing.size;
        _fightRoleVo.posId = _fightThing.pos;
        _fightRoleVo.RP = new Vector3(_fightThing.x, 0, 0);
        _fightRoleVo.EndSetting();
        return _fightRoleVo;
    }
    /// <summary>
    /// Builds fight data for a level unit (enemy, trap, friend or building) from its level entry
    /// plus either the base_enemy or base_pet table row chosen by isEnemy. It also registers summon
    /// and buff assets for its skills.
    /// </summary>
    public static FightRoleVo Fe2FightRoleVo(FightEnemy _fightEnemy, string roleType, FightRoleType enemyType = FightRoleType.Role)
    {
        FightRoleVo _fightRoleVoEne = new FightRoleVo();
        _fightRoleVoEne.type = roleType;
        _fightRoleVoEne.roleType = enemyType.ToString();

        float hpR = _fightEnemy.hpR;
        float atkR = _fightEnemy.atkR;
        float defWR = _fightEnemy.defWR;
        float defMR = _fightEnemy.defMR;
        // Monster fights pass each stat ratio through FightTypeMonster.ProRatio before the stats
        // are built.
        if (fightSType.isMonster)
        {
            hpR = FightTypeMonster.ProRatio(hpR, "hpR");
            atkR = FightTypeMonster.ProRatio(atkR, "atkR");
            defWR = FightTypeMonster.ProRatio(defWR, "defWR");
            defMR = FightTypeMonster.ProRatio(defMR, "defMR");
        }

        int career;
        string nameInfo;
        string assetBundle;
        float mov;
        float viewDis;
        float focusDis;
        float hitRecover;
        float recover;
        string urlPic;
        List<Base_skill> atks;
        List<Base_skill> skills;

        Property pro = null;
        if (_fightEnemy.isEnemy)
        {
            Base_enemy e = Singleton.Instance.DBH.SelectFirstDB<Base_enemy>("base_enemy", "id=" + _fightEnemy.eid);
            career = e.carrer;
            nameInfo = e.name;
            if (career == 11)
            {
                assetBundle = "fight/role";
            }
            else
            {
                assetBundle = "fight/role";
            }
            mov = e.mov;
            viewDis = e.viewDis;
            focusDis = e.focusDis;
            hitRecover = e.hitRecover;
            recover = e.hitRecoverT;
            urlPic = e.urlPic;
            atks = e.listAtks;
            skills = e.skills;
            // With keepPro set no table Property is built; the stats come from the main role's
            // original properties scaled by these ratios, so mainRoleData must already exist.
            if (!_fightEnemy.keepPro) { pro = new Property(e, hpR, atkR, defWR, defMR); }
        }
        else
        {
            Base_pet b = Singleton.Instance.DBH.SelectFirstDB<Base_pet>("base_pet", "id=" + _fightEnemy.eid);
            career = b.career;
            nameInfo = b.name;
            assetBundle = "fight/role";
            mov = b.mov;
            viewDis = b.viewDis;
            focusDis = b.focusDis;
            hitRecover = b.hitRecover;
            urlPic = b.urlPic;
            atks = b.listAtks;
            skills = b.skills;
            if (!_fightEnemy.keepPro) { pro = new Property(b, hpR, atkR, defWR, defMR); }
        }
        _fightRoleVoEne.eid = _fightEnemy.eid;
        _fightRoleVoEne.nameInfo = nameInfo;
        _fightRoleVoEne.name = _fightEnemy.urlSwf;
        _fightRoleVoEne.assetBundle = assetBundle;
        if (_fightRoleVoEne.name == "ZhangPeng")
        {
            _fightRoleVoEne.ai = AIAtkType.Brave;
        }
        else
        {
            _fightRoleVoEne.ai = _fightEnemy.ai;
        }
        _fightRoleVoEne.size = _fightEnemy.size;
        _fightRoleVoEne.aiIdle = _fightEnemy.aiIdle;

        _fightRoleVoEne.career = career;
        _fightRoleVoEne.posId = _fightEnemy.pos;
        _fightRoleVoEne.posOffsets = _fightEnemy.posOffsets;
        _fightRoleVoEne.IsBoss = _fightEnemy.boss;
        _fightRoleVoEne.hpTopBar = _fightEnemy.hpTopBar;
        if (_fightRoleVoEne.IsBoss)
        {
            _fightRoleVoEne.isZoomAppear = true;
        }
        // Random.Range on floats includes both limits, so each copy of the same entry can get a
        // different mass deviation.
        _fightRoleVoEne.massDeviation = Random.Range(_fightEnemy.massLowerlimit, _fightEnemy.massUpperLimit);
        _fightRoleVoEne.num = _fightEnemy.num;
        _fightRoleVoEne.delay = _fightEnemy.delay;
        _fightRoleVoEne.speedX = mov;
        _fightRoleVoEne.viewDis = viewDis;
        _fightRoleVoEne.focusDis = focusDis;
        _fightRoleVoEne.hitRecover = _fightRoleVoEne.hitRecoverMax = hitRecover * _fightEnemy.recR;
        if (_fightEnemy.keepPro)
        {
            _fightRoleVoEne.SetPro(mainRoleData.propertyOrg, hpR, atkR, defWR, defMR);
        }
        else
        {
            _fightRoleVoEne.SetPro(pro, 1, 1, 1, 1);
        }
        _fightRoleVoEne.hpNum = _fightEnemy.hpNum;
        // The reward is attached only when the index is not -1 and falls inside listAwards, for
        // example index 2 needs at least 3 awards.
        if (_fightEnemy.awards != -1 && listAwards != null && listAwards.Count > _fightEnemy.awards)
        {
            _fightRoleVoEne.awardsId = _fightEnemy.awards;
            _fightRoleVoEne.awards = listAwards[_fightEnemy.awards];
        }
        _fightRoleVoEne.change = _fightEnemy.change;
        if (_fightEnemy.changePro != null)
        {
            _fightRoleVoEne.changePro = _fightEnemy.changePro.Copy();
        }
        _fightRoleVoEne.RP = _fightEnemy.RP;
        _fightRoleVoEne.isForwardInSrart = _fightEnemy.isForwardInSrart;

        _fightRoleVoEne.unUseSkills = _fightEnemy.unUseSkills;
        _fightRoleVoEne.buffChange = _fightEnemy.buffChange;

        _fightRoleVoEne.cameraLimit = _fightEnemy.cameraLimit;
        _fightRoleVoEne.limitBorder = _fightEnemy.limitBorder;

        _fightRoleVoEne.isInitBeforeWarning = _fightEnemy.isInitBeforeWarning;
        _fightRoleVoEne.cameraAnimator = _fightEnemy.cameraAnimator;
        _fightRoleVoEne.part = _fightEnemy.part;
        _fightRoleVoEne.partWave = _fightEnemy.partWave;
        _fightRoleVoEne.disForWild = _fightEnemy.disForWild;
        _fightRoleVoEne.dieDisappear = _fightEnemy.dieDisappear;

        foreach (Base_skill s in atks)
        {
            if (string.IsNullOrEmpty(s.state))
            {
                continue;
            }
            User_skill us = new User_skill(-1, 0, s.id, 0);
            _fightRoleVoEne.skills[s.state] = new SkillData(us, 1);
        }
        //--------------------------------附属技能
        float cdR = 1;
        // Unlike Pet2FightRoleVo there is no zero-cooldown case here: pvp or any type other than
        // "Role" gives 0.5, else 1.
        if (fightSType.isPvp || roleType != "Role")
        {
            cdR = 0.5f;
        }
        _fightRoleVoEne.skillsPassive = new List<User_skill>();
        foreach (Base_skill s in skills)
        {
            if (string.IsNullOrEmpty(s.state))
            {
                continue;
            }
            if (s.state != null)
            {
                User_skill us = new User_skill(-1, 0, s.id, 0);
                _fightRoleVoEne.skills[s.state] = new SkillData(us, cdR);
                if (s.priority > 0)
                {
                    _fightRoleVoEne.skills[s.state].cdRestFirst = 0;
                }
            }
            // Passive skills are both stored under their state above and listed in skillsPassive.
            if (s.type == (int)FightAtkType.Passive)
            {
                _fightRoleVoEne.skillsPassive.Add(new User_skill(-1, 0, s.id, 0));
            }
        }

        _fightRoleVoEne.canLockInCamera = CameraManager.RoleCanLockInCamera(false, false);
        // Units with a camera animation need the appear-animation bundle.
        if (_fightRoleVoEne.cameraAnimator)
        {
            resourcesOthers.Add("fight/appear_an");
        }
        _fightRoleVoEne.EndSetting();
        foreach (KeyValuePair<string, SkillData> kvp in _fightRoleVoEne.skills)
        {
            CheckCallBuff(kvp.Value.us);
        }
        if (_fightRoleVoEne.eid == 70040)
        {
            AddPreparation("fight/eff", "AtkTip");
        }
        return _fightRoleVoEne;
    }
    #endregion

    #region User_pet ->FightRoleVo
    /// <summary>
    /// Converts a list of user pets into fight data, appends them to the given list and registers
    /// each one's asset and attack states.
    /// </summary>
    public static void AddRole(List<User_pet> pet, List<FightRoleVo> list, string roleType)
    {
        bool haveRole = false;

        // First pass only checks whether any pet is the player's role; without one, index 0 takes
        // control in the loop below.
        for (int i = 0, max = pet.Count; i < max; i++)
        {
            if (pet[i].IsRole())
            {
                haveRole = true;
                break;
            }
        }

        bool firstMainRole = false;
        FightRoleVo rvo;
        for (int i = 0, max = pet.Count; i < max; i++)
        {
            // Normal fights give control to the player's role, or the first pet when none is
            // present, and only for "Role" lists; forceFirstControlRole also grants it.
            // Change-play fights give control to index 0.
            if (!fightSType.isChangePlay)
            {
                firstMainRole = roleType == "Role" && (pet[i].IsRole() || !haveRole && i == 0);
                if (pet[i].forceFirstControlRole)
                {
                    firstMainRole = true;
                }
            }
            else
            {
                firstMainRole = i == 0;
            }
            rvo = Pet2FightRoleVo(pet[i], roleType, firstMainRole);
            rvo.isInitBeforeWarning = true;
            list.Add(rvo);

            AddRoleStartData(rvo.assetBundle, rvo.name, true, rvo.eid, true);
            EffManagers.SetAtkState(rvo.name, new List<string>(rvo.skills.Keys));
        }
    }
    /// <summary>
    /// For each buff of a skill, queues its effect assets, and for buff type 31 also queues the
    /// summoned units' start data.
    /// </summary>
    public static void CheckCallBuff(User_skill s)
    {
        Base_skill_buff sb;
        for (int j = 0, jMax = s.UserSkillBuffs.Count; j < jMax; j++)
        {
            sb = s.UserSkillBuffs[j].BaseSkillBuff;
            if (sb.type == 31)
            {
                List<string> urls = Battle.Buff.CallBuffData.GetResources(sb.data);
                // The summon data is read as flat triples of bundle, asset and id, for example six
                // entries give two summons; an incomplete final triple is skipped by the max / 3
                // bound.
                for (int i = 0, max = urls.Count; i < max / 3; i++)
                {
                    AddRoleStartData(urls[i * 3], urls[i * 3 + 1], false, int.Parse(urls[i * 3 + 2]), false);
                }
            }
            if (!string.IsNullOrEmpty(sb.eff))
            {
                AddPreparation("fight/eff", sb.eff);
            }
            if (!string.IsNullOrEmpty(sb.eff2))
            {
                AddPreparation("fight/eff", sb.eff2);
            }
        }
    }
    #endregion

    #region SetThing
    /// <summary>
    /// Without a thing list listThing keeps its Reset value; otherwise it is rebuilt and each
    /// thing's bundle is queued.
    /// </summary>
    private static void SetThing(FightData _data)
    {
        if(_data.listThing == null)
        {
            return;
        }
        int i = 0;
        listThing = new List<FightRoleVo>();
        foreach (FightThing fe in _data.listThing)
        {
            listThing.Add(Fe2FightRoleVo(fe));
            resourcesOthers.Add(listThing[i].assetBundle);
            i++;
        }
    }

    #region CheckTipRes
    /// <summary>
    /// Queues the wave-tip and scene-transition UI assets this fight can show. It scans every enemy
    /// of every wave for an appear tip, then adds extras for multi-fight, tower and chained modes.
    /// </summary>
    public static void CheckTipRes(FightData data)
    {
        for (int i = 0, iMax = data.listWave.Count; i < iMax; i++)
        {
            for (int j = 0, jMax = data.listWave[i].listEnemy.Count; j < jMax; j++)
            {
                FightEnemy fe = data.listWave[i].listEnemy[j];
                if (fe.appearTip != null)
                {
                    switch (fe.appearTip.type)
                    {
                        case WaveTipType.Sneak:
                            AddPreparation("fight/ui", "fx_tou");
                            break;
                        case WaveTipType.Next:
                        case WaveTipType.Layer:
                            AddPreparation("fight/ui", "fx_boshu");
                            break;
                    }
                }
            }
        }
        if (fightSType.isMoreFight)
        {
            AddPreparation("fight/ui", "SceneOver");
        }
        if (fightSType.isTower)
        {
            AddPreparation("fight/ui", "fx_boshu");
        }
        if (isHaveNextFight)
        {
            AddPreparation("fight/ui", "Go");
        }
    }
    #endregion

    #region FightData->FightRoleVo
    public static List<FightRoleVo> FightTotWaveEnemyList(FightStartPve _data)
    {
        List<FightRoleVo> listRole = new List<FightRoleVo>();
        // The local listRole hides the static field of the same name, so the lambda fills only the
        // returned list.
        System.Action<FightData> HandleFightAddRole = (FightData f) =>
        {
            foreach (FightWave fw in f.listWave)
            {
                listRole.AddRange(FightwaveList(fw));
            }
        };
        // With a later stage ahead, enemies of every fight in the chain are collected; otherwise
        // only the current fight's waves.
        if (isHaveNextFight)
        {
            foreach (FightData f in _data.fightData.jData.listFights)
            {
                HandleFightAddRole(f);
            }
        }
        else
        {
            HandleFightAddRole(_data.curFight);
        }
        return listRole;
    }
    /// <summary>
    /// 关卡列表转换
    /// </summary>
    /// <param name="_list"></param>
    /// <returns></returns>
    public static List<FightRoleVo> FightwaveList(FightWave _list)
    {
        // Expands each level entry into num separate units, for example num 3 gives three
        // FightRoleVo objects. Each gets its own appear decision from its copy index and the
        // wave's enemy count.
        List<FightRoleVo> _listRole = new List<FightRoleVo>();
        foreach (FightEnemy fe in _list.listEnemy)
        {
            int num = fe.num;
            int index = 0;
            while (num > 0)
            {
                Battle.AppearVo appear = new Battle.AppearVo();
                appear.isFirst = _list.isFirst;
                FightRoleVo fightRole = Fe2FightRoleVo(fe, "enemy");
                fightRole.isAppear = Battle.AppearManager.IsAppear(fightRole, appear, index, _list.numEnemy);
                _listRole.Add(fightRole);
                num--;
                index++;
            }
        }
        return _listRole;
    }
    /// <summary>
    /// Expands each trap entry num times, typed as Trap; unlike waves there is no appear check.
    /// </summary>
    public static List<FightRoleVo> FightTrapList(FightTrap _list)
    {
        List<FightRoleVo> _listRole = new List<FightRoleVo>();
        foreach (FightEnemy fe in _list.listEnemy)
        {
            for (int num = fe.num; num > 0; num--)
            {
                _listRole.Add(Fe2FightRoleVo(fe, "enemy", FightRoleType.Trap));
            }
        }
        return _listRole;
    }
    /// <summary>
    /// 关卡中友方单位列表转换
    /// </summary>
    /// <param name="_list"></param>
    /// <returns></returns>
    public static List<FightRoleVo> FightwaveListFriendEnemy(FightWave _list)
    {
        // Friendly units are built with role type "Role", so their skill cooldown ratio in
        // Fe2FightRoleVo is 1 outside pvp.
        List<FightRoleVo> _listRole = new List<FightRoleVo>();
        foreach (FightEnemy fe in _list.listFriendEnemy)
        {
            for (int num = fe.num; num > 0; num--)
            {
                _listRole.Add(Fe2FightRoleVo(fe, "Role"));
            }
        }
        return _listRole;
    }

    /// <summary>
    /// Shared result buffer returned by ChangeLowstRole; each call clears and refills it, so
    /// callers must not keep it across calls.
    /// </summary>
    public static List<HelpRole> helpList = new List<HelpRole>();

    /// <summary>
    /// One swap slot: where the incoming unit appears, which role it replaces (null when none) and
    /// the change entry.
    /// </summary>
    public struct HelpRole
    {
        public Vector3 pos;
        public RoleBase r;
        public FightChange c;
    }
    /// <summary>
    /// 换上战力最低的
    /// </summary>
    /// <param name="_listMyChange"></param>
    /// <returns></returns>
    public static List<HelpRole> ChangeLowstRole(List<FightChange> _listMyChange)
    {
        // For each change marked as target, picks the weakest on-field role to be replaced when
        // three or more are present, otherwise a free appear position. Other changes are placed on
        // the main player.
        helpList.Clear();
        bool has3 = SelfSideStageObjects.RoleList.Count >= 3;
        RoleBase target = null;
        HelpRole help = new HelpRole();
        for (int i = 0; i < _listMyChange.Count; i++)
        {
            if (_listMyChange[i].IsTraget)
            {
                List<RoleBase> targetRoleList = GameInfo.SelfSideStageObjects.RoleList;
                if (has3)
                {
                    // Sorts SelfSideStageObjects.RoleList itself, ascending by fight power, so the
                    // shared list stays in that order afterwards.
                    targetRoleList.Sort((x, y) =>
                    {
                        return x.Data.userPet.FightPower.CompareTo(y.Data.userPet.FightPower);
                    });
                    // When the weakest role has eid 1001 or 3000 the second weakest is chosen
                    // instead.
                    if (targetRoleList[0].Data.eid == 1001 || targetRoleList[0].Data.eid == 3000)
                    {
                        target = targetRoleList[1];
                    }
                    else
                    {
                        target = targetRoleList[0];
                    }
                    help.pos = target.m_transform.position;
                    help.c = _listMyChange[i];
                    help.r = target;
                }
                else
                {
                    // With fewer than three roles nobody is replaced; the position is taken from
                    // AppearManager for the next free slot.
                    FightRoleVo roleVo = FightChangeManage.Change2FightRoleVo(new FightRoleVo(), _listMyChange[i]);
                    Battle.AppearVo appear = new Battle.AppearVo();
                    help.pos = Battle.AppearManager.AppearPos(roleVo, appear, GameInfo.SelfSideStageObjects.RoleList.Count);
                    help.r = null;
                    help.c = _listMyChange[i];
                }
                // help is one struct reused across the loop; each branch sets all its fields.
                helpList.Add(help);
            }
            else
            {
                // Non-target changes attach to the player's current main role at its position.
                help.pos = FightEntrance.MainPlayer.m_transform.position;
                help.r = FightEntrance.MainPlayer;
                help.c = _listMyChange[i];
                helpList.Add(help);
            }
        }
        return helpList;

    }
    /// <summary>
    /// 关卡中己方建筑列表转换
    /// </summary>
    /// <param name="_list"></param>
    /// <returns></returns>
    public static List<FightRoleVo> FightwaveListSelfBuilding(FightWave _list)
    {
        List<FightRoleVo> _listRole = new List<FightRoleVo>();
        foreach (FightEnemy fe in _list.listSelfBuildings)
        {
            for (int num = fe.num; num > 0; num--)
            {
                _listRole.Add(Fe2FightRoleVo(fe, "Role"));
            }
        }
        return _listRole;
    }
    #endregion
    #endregion

    /// <summary>
    /// 擂台data加载后的数值修改
    /// </summary>
    /// <param name="vo"></param>
    public static void SetRoleDataBeforeFight(FightRoleVo vo)
    {
        // Normal copies up to part 4 keep their loaded stats unchanged; activity copies and higher
        // parts go on to the power check below.
        if (fightSType.isCopy)
        {
            FightStartCommon fsc = fightSType.fightStartCommon;
            if (!fsc.isAct)
            {
                User_copy copy = fsc.data as User_copy;
                if (copy.baseData.part <= 4)
                {
                    return;
                }
            }
        }
        // Stats are scaled in every pvp fight, but in pve only when the player's power is below
        // the enemy's.
        if (fightSType.isPvp || (fightSType.isPve && mineFight < enemyFight))
        {
            float mFight;
            float eFight;
            // Each side uses its own power as the attacker's, so the weaker side's ratio lies
            // below MAXA/2 and the stronger side's above it.
            if (vo.type == "Role")
            {
                mFight = mineFight;
                eFight = enemyFight;
            }
            else
            {
                mFight = enemyFight;
                eFight = mineFight;
            }
            // The four stats are rebuilt from propertyOrg each time, so repeated calls do not
            // compound.
            float ratio = RatioFightForAtk(mFight, eFight);
            vo.property.hp = vo.propertyOrg.hp * ratio;
            vo.property.attack = vo.propertyOrg.attack * ratio;
            vo.property.mDef = vo.propertyOrg.mDef * ratio;
            vo.property.pDef = vo.propertyOrg.pDef * ratio;
        }
    }
    #endregion

    /// <summary>
    /// 战力压制比例计算
    /// </summary>
    /// <returns>压制比例</returns>
    /// <param name="atkF">自己方的战力</param>
    /// <param name="defF">防守方的战力</param>
    private static float RatioFightForAtk(float atkF, float defF)
    {
        // Both constants are read from game config; a missing value yields the default 0 passed
        // here.
        float MAXA = DataPort.gameConfig.GetFloatValue(GameConfigName.RATIO2_ATK_FIGHT, 0);
        float D = DataPort.gameConfig.GetFloatValue(GameConfigName.RATIO_ATK_FIGHT, 0);
        // Suppression ratio is a logistic curve in the relative power gap, with 10
        // as the base. Example: MAXA=2, D=0.5, atkF=800, defF=1000 gives exponent
        // (200/1000)/0.5=0.4, 10^0.4≈2.51, ratio≈2/3.51≈0.57. Equal power gives MAXA/2. defF of 0
        // or D of 0 divides by zero.
        return MAXA / (1 + Mathf.Pow(10f, (defF - atkF) / defF / D));
    }

    #region 计算伤害值，是否暴击，是否闪避，是否破防,是否输出为负数（治疗)
    /// <summary>
    /// 伤害计算
    /// </summary>
    /// <param name="atk">攻击方的攻击力</param>
    /// <param name="hitRate">命中率</param>
    /// <param name="skillHurt">技能伤害系数</param>
    /// <param name="skillHurt2">技能伤害</param>
    /// <param name="critRate">暴击</param>
    /// <param name="additionalDamage">额外伤害</param>
    /// <param name="critDamageRate">爆伤</param>
    /// <param name="atkR">根据属性相克增加的比例</param>
    /// <param name="def">防守方的防御力</param>
    /// <param name="missRate">闪避</param>
    /// <param name="critReductionRate">爆伤减少</param>
    /// <param name="damageReduction">伤害减少</param>
    /// <param name="anger">怒气</param>
    /// <param name="hitRecover">硬直恢复</param>
    /// <param name="keyName">技能的名称</param>
    /// <returns>伤害计算结果</returns>
    public static HurtVo GetHurt(string roleType, float atk, float hitRate, float skillHurt, float skillHurt2, float critRate,
        float additionalDamage, float critDamageRate, float atkR, float def, float missRate, float critReductionRate, float damageReduction,
        int anger, int hitRecover, string keyName = "", bool IsMiss = true)
    {
        // Rolls one hit: a miss check, then breaking or non-breaking damage from attack against
        // defence, then crit, element ratio, a 1.0 to 1.2 random spread and the pvp bonus. Any hit
        // that is not a miss deals at least 1.
        HurtVo hurt = new HurtVo();
        float hurtNum = 0;
        hurt.name = keyName;

        //是否闪避
        if (IsMiss)
        {
            //判断是否闪避
            hurt.miss = Random.Range(0, 10000) >= hitRate * 10000;

            // A hit misses only when it first fails the hit roll and then passes the dodge roll.
            // For example hitRate 0.9 and missRate 0.5 give 0.1 × 0.5 = 5% misses. A miss returns
            // at once with no damage set.
            if (hurt.miss)
            {
                hurt.miss = Random.Range(0, 10000) < missRate * 10000;
                if (hurt.miss)
                {
                    return hurt;
                }
            }
        }
        else
        {
            hurt.miss = false;
        }
        // A nonzero atkTest on the game manager replaces the attacker's attack.
        if (Battle.InGameManager.I.atkTest != 0)
        {
            atk = Battle.InGameManager.I.atkTest;
        }
        //是否破防
        hurt.destroy = (atk - def * 1.2f) >= 0;

        // Defence breaks when attack reaches 1.2 times defence. For example atk 1000 and def 500
        // break it, since 1000 ≥ 600, and deal 1000 − 500 = 500 base damage.
        if (hurt.destroy)
        {
            hurtNum = (int)Mathf.Max(atk - def, 0);
        }
        else
        {
            // Below the break point damage falls off exponentially. For example atk 500 and def
            // 500 give 500 × 0.2 / 1.2 × 4^(500/600 − 1) ≈ 83.3 × 0.794 ≈ 66. At exactly 1.2 × def
            // both branches give atk/6, so the curve is continuous.
            hurtNum = (int)(atk * DESTROY_R / 1.2f * Mathf.Pow(DESTROY2_R, atk / (def * 1.2f) - 1));
        }

        //暴击处理
        hurt.crit = Random.Range(0, 10000) < critRate * 10000;
        if (hurt.crit)
        {
            // A crit multiplies by the crit damage rate, lowered by the defender's crit reduction.
            // Both paths then apply the additional-damage minus reduction factor and add flat
            // skill damage.
            hurtNum = (int)(hurtNum * skillHurt * critDamageRate * (1f - critReductionRate) * (1f + additionalDamage - damageReduction) + skillHurt2);
        }
        else
        {
            hurtNum = (int)(hurtNum * skillHurt * (1f + additionalDamage - damageReduction) + skillHurt2);
        }
        // The element ratio and random spread work on the float value, so the result is truncated
        // only once, at the end.
        hurtNum *= atkR;
        hurtNum *= Random.Range(1f, 1.2f);
        if (fightSType.isPvp)
        {
            hurtNum *= (1f + DataPort.gameConfig.GetFloatValue(GameConfigName.RATIO_ADD_PVP, 0));
        }
        // The floor of 1 means any hit that is not a miss shows some damage.
        hurtNum = Mathf.Max(hurtNum, 1);
        hurt.hurt = (int)hurtNum;

        hurt.anger = anger;
        hurt.hitRecover = hitRecover;

        // The isHurt0 switch zeroes damage only for attacks whose roleType is "enemy".
        if (Battle.InGameManager.I.isHurt0 && roleType == "enemy")
        {
            hurt.hurt = 0;
        }

        return hurt;
    }
    #endregion

    #region 临时变身    
    /// <summary>
    /// Builds a minimal stand-alone fight data for a temporary transform: the ride's model, the
    /// original side type and the given skill as "Skill1". Other fields keep FightRoleVo defaults.
    /// </summary>
    public static FightRoleVo AddRide(FightRoleVo vo, int rid, SkillData s)
    {
        FightRoleVo vo2 = new FightRoleVo();
        Base_ride baseRide = DataPort.ride.SelectFirstBase(rid);
        vo2.type = vo.type;
        vo2.name = baseRide.urlSwf;
        vo2.spineSkin = baseRide.urlSwf;
        vo2.assetBundle = "fight/role";
        vo2.skills["Skill1"] = s;
        return vo2;
    }
    #endregion

    #region 伤害数字的显示
    /// <summary>
    /// Picks the display style in ShowHurtNum: plain, crit, miss, heal, invincible and immune each
    /// map to a style index and sometimes a fixed glyph.
    /// </summary>
    public enum HurtType
    {
        Ordinary,
        Crit,
        Miss,
        AddHp,
        RealInvincible,
        Immune
    }

    /// <summary>
    /// 显伤害数字方法
    /// </summary>
    /// <param name="_num"></param>
    /// <param name="_vector"></param>
    /// <param name="_type"></param>
    public static void ShowHurtNum(string _num, Vector3 _vector, GameInfo.HurtType _type = HurtType.Ordinary, bool _recover = false)
    {
        // The text "miss" in any casing is shown as the miss glyph with style 1, whatever type is
        // passed.
        if (_num.ToLower() == "miss")
        {
            GetHurtNumber().SetActivePosition(_vector, "P", 1,_recover);
        }
        else
        {
            // Style indices passed to SetActivePosition: 0 plain, 1 crit or miss, 2 heal, 3 for
            // the invincible and immune glyphs.
            switch (_type)
            {
                case HurtType.Ordinary:
                    GetHurtNumber().SetActivePosition(_vector, _num, 0, _recover);
                    break;
                case HurtType.Crit:
                    GetHurtNumber().SetActivePosition(_vector, _num, 1, _recover);
                    break;
                case HurtType.Miss:
                    GetHurtNumber().SetActivePosition(_vector, "P", 1, _recover);
                    break;
                case HurtType.AddHp:
                    GetHurtNumber().SetActivePosition(_vector, _num, 2, _recover);
                    break;
                case HurtType.RealInvincible:
                    GetHurtNumber().SetActivePosition(_vector, "$", 3, _recover);
                    break;
                case HurtType.Immune:
                    GetHurtNumber().SetActivePosition(_vector, "#", 3, _recover);
                    break;
            }
        }

    }

    /// <summary>
    /// 获取一个伤害数的实力
    /// </summary>
    /// <returns></returns>
    public static HurtNumber GetHurtNumber(bool isactive = true)
    {
        // Reuses the first inactive pooled number; passing isactive false skips the pool and
        // always makes a new, preloaded one.
        if (HurtList.Count > 0 && isactive)
        {
            foreach (HurtNumber hn in HurtList)
            {
                if (hn.isInactive)
                {
                    return hn;
                }
            }
        }

        // New numbers come from the "hurtnumber" prefab in the fight UI bundle, are put on the UI
        // layer when a layer manager exists, and join HurtList for later reuse.
        GameObject _GameObject = GameObject.Instantiate(LoadManager.GetBundleAsset<GameObject>("fight/ui", "hurtnumber"));
        
        if (LayerM.LayerManager.valid)
        {
            LayerM.LayerManager.I.SetLayer(_GameObject, LayerM.LayerData.UI);
        }
        HurtNumber hurt = _GameObject.GetComponent<HurtNumber>();
        if (!isactive)
        {
            hurt.PreLoading();
        }

        HurtList.Add(hurt);

        return hurt;
    }
    #endregion

    #region 血条管理
    /// <summary>
    /// Pools of blood bars for enemies and for own roles; GetBloodTrack hands out disabled entries
    /// and GameEndData empties both.
    /// </summary>
    public static List<BloodTrack> _listBloodTrack = new List<BloodTrack>();
    public static List<BloodTrack> _listBloodTrackRole = new List<BloodTrack>();

    /// <summary>
    /// 获取一个空闲的血条
    /// </summary>
    /// <returns></returns>
    public static BloodTrack GetBloodTrack(bool enemy = true)
    {
        // Returns the first disabled bar from the chosen pool and enables it, or null when the
        // pool is empty or all are in use.
        List<BloodTrack> _listBloodTrackLocal;
        if (enemy)
        {
            _listBloodTrackLocal = _listBloodTrack;
        }
        else
        {
            _listBloodTrackLocal = _listBloodTrackRole;
        }
        if (_listBloodTrackLocal.Count <= 0)
        {
            return null;
        }

        foreach (BloodTrack bt in _listBloodTrackLocal)
        {
            // A destroyed entry is removed and the loop stops, since a List enumerator cannot go
            // on after a removal. That call returns null and the next call continues the scan.
            if (bt == null)
            {
                _listBloodTrackLocal.Remove(bt);
                break;
            }
            if (!bt.enabled)
            {
                bt.enabled = true;
                return bt;
            }
        }

        return null;
    }

    /// <summary>
    /// Rescales only the enemy pool; own-role bars are not touched.
    /// </summary>
    public static void SetAllBloodlocalScale(int _s)
    {
        foreach (BloodTrack bt in _listBloodTrack)
        {
            if (bt)
            {
                bt.SetlocalScale(_s);
            }
        }
    }
    #endregion

    #region RoleFase数据处理
    /// <summary>
    /// For example "Attack1" counts as a normal attack, while "Attack_Shoot" and "AttackCounter"
    /// are excluded.
    /// </summary>
    public static bool IsAttack(string state)
    {
        if (state.Contains("Attack") && state != "Attack_Shoot" && state != "Attack_Shoot1" && state != "AttackCounter"
            && state != "Attack_Reserve1" && state != "Attack_Reserve2")
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Any state containing "Skill" counts except "Skill20" and "Skill30", which IsAtkInSkill
    /// treats as attacks.
    /// </summary>
    public static bool IsSkill(string state)
    {
        if (state.Contains("Skill") && !state.Equals("Skill20") && !state.Equals("Skill30"))
        {
            return true;
        }

        return false;
    }

    public static bool IsAtkInSkill(string state)
    {
        if (state.Equals("Skill20") || state.Equals("Skill30") || state.Equals("AttackCounter"))
        {
            return true;
        }
        return false;
    }
    #endregion

    #region 技能buff计算
    /// <summary>
    /// 计算buff发动概率
    /// </summary>
    /// <param name="baseData">基准数值</param>
    /// <param name="lv">buff等级</param>
    /// <returns></returns>
    public static float SkillProbility(float baseData, int lv)
    {
        
        // The config ratio P1 is read with default 0.
        float P1 = DataPort.gameConfig.GetFloatValue(GameConfigName.RATIO_USER_SKILL_BUFF_START, 0);
        baseData = baseData * P1;
        // For lv above 1, taking the (lv−1)-th root of 1/P1 and raising it back to lv−1 gives 1/P1
        // up to float rounding, so the result is about baseData. At lv 1 the outer exponent is 0,
        // Pow returns 1 and the result is baseData × P1.
        baseData = baseData * Mathf.Pow(Mathf.Pow(1f / P1, 1f / (lv - 1f)), lv - 1f);
        
        return baseData;
    }

    /// <summary>
    /// 计算技能cd
    /// </summary>
    /// <param name="baseData">cd基数</param>
    /// <param name="lv">技能等级</param>
    /// <returns></returns>
    public static int CDFormula(int baseData, int lv)
    {
        
        float P1 = DataPort.gameConfig.GetFloatValue(GameConfigName.RATIO_SKILL_CD, 0);
        float P2 = DataPort.gameConfig.GetFloatValue(GameConfigName.RATIO_SKILL_CD, 1);
        // Level lowers the cooldown linearly up to level 210. For example with P1 1, P2 0.01, base
        // 10 and lv 105: round(50) = 50, 1 − 0.5 = 0.5, so the cooldown is 5. The result is
        // truncated to an int.
        return (int)(baseData / P1 * (1 - Mathf.RoundToInt((lv / 210f) * 100) * P2));
    }
    #endregion

    /// <summary>
    /// Clears per-fight display state at game end: wave tracking, depth limits and flags, and the
    /// hurt-number and blood-bar objects.
    /// </summary>
    public static void GameEndData()
    {
        CurrentWaveList.Clear();
        currentWaveId = 0;
        IsFirstBoss = false;
        MaxRZ = -10;
        MaxEZ = 20;
        enemyZ = 18f;
        IsFariy = false;

        // Hurt-number objects are destroyed before the list is cleared; only enemy blood bars are
        // destroyed, while own-role bars are just dropped from their list.
        foreach (HurtNumber hn in HurtList)
        {
            Object.Destroy(hn.gameObject);
        }
        if (_listBloodTrack.Count > 0)
        {
            foreach (BloodTrack bt in _listBloodTrack)
            {
                if (bt == null)
                {
                    continue;
                }
                if (bt.gameObject)
                {
                    Object.Destroy(bt.gameObject);
                }
            }
        }

        _listBloodTrack.Clear();
        _listBloodTrackRole.Clear();
        HurtList.Clear();

        IsAOYiTip = false;
    }

    /// <summary>
    /// Depth limits for own side and enemy side and the enemy depth; GameEndData restores these
    /// start values.
    /// </summary>
    public static int MaxRZ = -10;
    public static int MaxEZ = 20;

    public static float enemyZ = 18;

    public static bool IsFariy = false;
    public static bool IsOut = false;

    #region 临时处理 新手教学

    public static bool IsText = false;

    /// <summary>
    /// Maps the two tutorial fights to their tutorial ids only while the player's tutorial step
    /// matches; everything else yields Null, so HandleFightStart builds no tutorial.
    /// </summary>
    private static FightTeachId teachFid
    {
        get
        {
            FightTeachId tid = FightTeachId.Null;
            if (!fightSType.isCopy || DataPort.user == null || DataPort.user.data == null)
            {
                return tid;
            }
            FightStartCommon fsc = fightSType.fightStartCommon;
            switch (fsc.fightData.id)
            {
                case 1011:
                    if (DataPort.user != null && DataPort.user.data != null && DataPort.user.data.teachID == 2)
                    {
                        tid = FightTeachId.Fight1011;
                    }
                    break;
                case 1021:
                    if (DataPort.user.data.teachID == 10)
                    {
                        tid = FightTeachId.Fight1021;
                    }
                    break;
            }
            return tid;
        }
    }
    #endregion

    #region 奖励提示处理
    /// <summary>
    /// 增加奖励计数
    /// </summary>
    /// <param name="id"></param>
    public static void AddAwardNum(int id)
    {
        // Counts rewards per index of listAwards; the counter list is created on first use with
        // one zero per award, and Init drops it for each new fight.
        if (listAwards == null || listAwards.Count <= 0)
        {
            return;
        }
        if(awardsNum == null)
        {
            awardsNum = new List<int>();
            for (int i = 0, max = listAwards.Count; i < max; i++)
            {
                awardsNum.Add(0);
            }
        }
        // id must be a valid index of listAwards.
        awardsNum[id]++;
    }
    #endregion

    #region 战斗资源
    /// <summary>
    /// Adds one preload entry as a bundle/asset pair to the flat resourcesPreparation list and also
    /// queues the bundle in resourcesOthers. A pair already present is skipped.
    /// </summary>
    public static void AddPreparation(string assetBundle, string asset)
    {
        // The list must always hold whole pairs; an odd count means an earlier write broke the
        // pairing, which is only logged.
        if (resourcesPreparation.Count % 2 == 1)
        {
            Debug.LogError("AddPreparation 错误");
        }
        // Bundles are lowercased before the duplicate check, so "Fight/UI" and "fight/ui" count as
        // one. Asset names are compared as given.
        assetBundle = assetBundle.ToLower();
        for (int i = 0, max = resourcesPreparation.Count / 2; i < max; i++)
        {
            if (resourcesPreparation[i * 2] == assetBundle && resourcesPreparation[i * 2 + 1] == asset)
            {
                return;
            }
        }
        resourcesPreparation.Add(assetBundle);
        resourcesPreparation.Add(asset);
        // The bundle is also queued for loading; resourcesOthers may then hold the same bundle
        // several times.
        resourcesOthers.Add(assetBundle);
    }
    #endregion

    #region 角色baseRole数据
    /// <summary>
    /// Start data of every model the fight needs, keyed by bundle and asset; Reset replaces it and
    /// CloseBattleScene nulls it.
    /// </summary>
    public static Dictionary<string, RoleStartData> listRoleStartData;
    public static void AddRoleStartData(string assetBundle, string asset, bool hasPetData, int pid, bool isPet)
    {
        string key = RoleStartData.GetKey(assetBundle, asset);
        // The first registration of a key wins; later calls with different pid or flags are
        // ignored.
        if (!listRoleStartData.ContainsKey(key))
        {
            RoleStartData d = new RoleStartData();
            d.pid = pid;
            d.isPet = isPet;
            d.assetBundle = assetBundle.ToLower();
            d.abKey = asset;
            d.hasPetData = hasPetData;
            listRoleStartData.Add(d.key, d);
        }
    }
    #endregion

    private static void SortRoleForFight(List<FightRoleVo> roles)
    {
        // Orders the formation: tanks first by hp descending, then the main role, then the rest by
        // hp descending. For example main role, tank A (500 hp), tank B (800 hp) and damage dealer
        // C sort as B, A, main, C.
        roles.Sort((FightRoleVo p1, FightRoleVo p2) =>
        {
            //主角放在第一位
            if (p1.eid == p2.eid)
            {
                return 0;
            }
            bool isTank1 = p1.career == (int)RoleCareerType.Tank;
            bool isTank2 = p2.career == (int)RoleCareerType.Tank;
            if (p1.mainRole)
            {
                if (isTank2)
                {
                    return 1;
                }
                return -1;
            }
            if (p2.mainRole)
            {
                if (isTank1)
                {
                    return -1;
                }
                return 1;
            }

            // Within the same group the higher hp goes first, because p2 is compared with p1.
            if (isTank1 == isTank2)
            {
                //按血量排序坦克放在前面
                return p2.property.hp.CompareTo(p1.property.hp);
            }
            if (isTank1)
            {
                return -1;
            }
            return 1;
        });
    }

    /// <summary>
    /// Same ordering as SortRoleForFight, read from the formation entries' user pets.
    /// </summary>
    public static void SortRoleFormation(List<FormationOBJ> roles)
    {
        roles.Sort((FormationOBJ p1, FormationOBJ p2) =>
        {
            //主角放在第一位
            if (p1.userPet.pid == p2.userPet.pid)
            {
                return 0;
            }
            bool isTank1 = p1.userPet.BasePet.career == (int)RoleCareerType.Tank;
            bool isTank2 = p2.userPet.BasePet.career == (int)RoleCareerType.Tank;
            if (p1.userPet.IsRole())
            {
                if (isTank2)
                {
                    return 1;
                }
                return -1;
            }
            if (p2.userPet.IsRole())
            {
                if (isTank1)
                {
                    return -1;
                }
                return 1;
            }

            if (isTank1 == isTank2)
            {
                //按血量排序坦克放在前面
                return p2.userPet.Property.hp.CompareTo(p1.userPet.Property.hp);
            }
            if (isTank1)
            {
                return -1;
            }
            return 1;
        });
    }
    /// <summary>
    /// Same ordering again, for the tower pet entries.
    /// </summary>
    public static void SortRoleFormation(List<TowerUI.TowerPetVO> roles)
    {
        roles.Sort((TowerUI.TowerPetVO p1, TowerUI.TowerPetVO p2) =>
        {
            //主角放在第一位
            if (p1.pvo.pid == p2.pvo.pid)
            {
                return 0;
            }
            bool isTank1 = p1.pvo.BasePet.career == (int)RoleCareerType.Tank;
            bool isTank2 = p2.pvo.BasePet.career == (int)RoleCareerType.Tank;
            if (p1.pvo.IsRole())
            {
                if (isTank2)
                {
                    return 1;
                }
                return -1;
            }
            if (p2.pvo.IsRole())
            {
                if (isTank1)
                {
                    return -1;
                }
                return 1;
            }

            if (isTank1 == isTank2)
            {
                //按血量排序坦克放在前面
                return p2.pvo.Property.hp.CompareTo(p1.pvo.Property.hp);
            }
            if (isTank1)
            {
                return -1;
            }
            return 1;
        });
    }
    #region
    /// <summary>
    /// Adds a spawned role and refreshes role layering when a layer manager exists.
    /// </summary>
    public static void AddRoleInAll(RoleBase r)
    {
        listAllRole.Add(r);
        if(LayerM.LayerManager.valid)
        {
            LayerM.LayerManager.I.UpdateLayer(LayerM.LayerType.Role);
        }
    }
    /// <summary>
    /// Removes destroyed roles and roles without data in place. The index and bound are stepped
    /// back after each removal so the next element is not skipped.
    /// </summary>
    public static void CheckListAllRole()
    {
        for (int i = 0, max = listAllRole.Count; i < max; i++)
        {
            if (listAllRole[i] == null || listAllRole[i].Data == null)
            {
                listAllRole.RemoveAt(i);
                i--;
                max--;
                continue;
            }
        }
    }
    #endregion
    #region 切换普攻和变身
    #region 数据
    /*开始战斗时 UI上显示的技能ID*/
    private static List<string> uiSkillsMainRole;
    #endregion

    
    /// <summary>
    /// Refills the shared uiSkills list of skill states the fight UI shows for the given role. An
    /// empty list is left when role is null.
    /// </summary>
    private static void SetSkillsShow(FightRoleVo role)
    {
        if (uiSkills == null)
        {
            uiSkills = new List<string>();
        }
        else
        {
            uiSkills.Clear();
        }
        if (role == null)
        {
            return;
        }
        if (!GameInfo.fightSType.isDemo)
        {
            if (role.mainRole)
            {
                // The main role's three slots are built once per fight from the account's equipped
                // skills and reused by later calls; CloseBattleScene nulls the cache.
                if (uiSkillsMainRole == null)
                {
                    uiSkillsMainRole = new List<string>(3) { null, null, null };
                    if (DataPort.user != null)
                    {
                        DataPort.user.Role.EquipedSkills.ForEach((User_skill s) =>
                        {
                            // Equip values 1 to 3 go into slots 0 to 2, for example equip 2 fills
                            // slot 1. Slots without an equipped skill stay null.
                            if (s.equip <= 3)
                            {
                                uiSkillsMainRole[s.equip - 1] = s.BaseSkill.state;
                            }
                        });
                    }
                }
                uiSkills.AddRange(uiSkillsMainRole);
            }
            else
            {
                foreach (KeyValuePair<string, SkillData> kvp in role.skills)
                {
                    if (IsSkill(kvp.Key))
                    {
                        uiSkills.Add(kvp.Key);
                    }
                }
            }
        }
        else
        {
            uiSkills.AddRange(DemoInit.uiSkillsDemo);
        }
    }

    /// <summary>
    /// Moves player control to r. The old main player loses control, gets its properties reset and
    /// has its AI closed. The new one becomes leader with AI following isAuto, and the skill UI is
    /// rebuilt for it.
    /// </summary>
    public static void SetRoleControl(RoleBase r)
    {
        FightRoleVo data;
        if (FightEntrance.MainPlayer != null)
        {
            data = FightEntrance.MainPlayer.Data;
            data.controlRole = false;
            data.ResetRolePro();
            FightEntrance.MainPlayer.aiM.isOpen = false;
        }
        if (r == null)
        {
            return;
        }
        data = r.Data;
        data.controlRole = true;
        data.ResetRolePro();
        data.leader = true;

        data.canLockInCamera = CameraManager.RoleCanLockInCamera(data.type == "Role", data.controlRole);

        // Pve gives the new controlled role start AI per isAuto and demo turns it off; other modes
        // keep the current value.
        if(fightSType.isPve)
        {
            data.startAi = isAuto;
        }
        else if(fightSType.isDemo)
        {
            data.startAi = false;
        }

        r.aiM.isOpen = isAuto;
        FightEntrance.MainPlayer = r;
        SetSkillsShow(FightEntrance.MainPlayer.Data);
        Battle.InGameManager.I.fightEntrance.fightUI.SetSkillButtonData(FightEntrance.MainPlayer);
    }
    #endregion

    #region 擂台战术应对逻辑
    /// <summary>
    /// A controlled pve role acts under AI only in auto mode; otherwise it gets None and waits for
    /// input. Other roles keep their own AI.
    /// </summary>
    public static AIAtkType GetRoleAI(FightRoleVo data)
    {
        if (data.controlRole && fightSType.isPve)
        {
            if (isAuto)
            {
                return data.ai;
            }
            else
            {
                return AIAtkType.None;
            }
        }
        return data.ai;
    }
    /// <summary>
    /// Filled only for ladder fights in the pvp load, from both teams' pets.
    /// </summary>
    public static Dictionary<string, List<string>> RestraintData;
    public static RestraintUI restraint;
    #endregion

    #region 战斗保护
    /*不会移除的敌方人员*/
    public static List<FightRoleVo> listESafety;
    #endregion

    /// <summary>
    /// Wave tracking cleared by GameEndData.
    /// </summary>
    public static int currentWaveId = 0;
    public static List<FightRoleWave> CurrentWaveList = new List<FightRoleWave>();
}
