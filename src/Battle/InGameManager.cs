/*
 * Loads the battle scene, sets up the battle manager and spawns roles into the fight. A static
 * entry point shows the default background and a loading bar, loads the "fight/ui" bundle,
 * instantiates the InGameManager prefab from it and calls Initialize, which registers the battle
 * states and enters INITIALIZE. Awake adds the components the manager needs and sets up the audio
 * and touch singletons. In editor-test mode it also loads its own bundles and initializes itself.
 * The spawn methods each compute a position and pass it to AddCommonRole, which takes a role from
 * the pool, configures it and registers it globally. The static loadProgressUI/loadProgressInfo
 * pair outlives instances and is cleared by EndLoadUI or by the live instance's OnDestroy.
 */
using System;
using System.Collections;
using System.Linq;
using Battle.Buff;
using Battle.UI;
using DG.Tweening;
using DarkTonic.MasterAudio;
using Common;
using HedgehogTeam.EasyTouch;
using UnityEngine.UI;
using AssetBundles;
using ChangePlay;
using UnityEngine;
using EventType = Common.EventType;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

namespace Battle
{
    /// <summary>
    /// Singleton battle manager. Awake checks for a duplicate only after base.Awake, so the
    /// component setup before that point runs on every copy.
    /// </summary>
    public class InGameManager : BaseISingleton<InGameManager>
    {
        [SerializeField] public int atkTest = 0;
        public bool isHurt0;
        [SerializeField] public int ttttttt = 0;

        [SerializeField] public AssetBundleUpdate assetBundleUpdate;
        public EffectSkillTipController effectSkillTipController;
        private SkillStartTip skillTipEff;

        private BlackScene blackScene;

        public enum State
        {
            NONE,
            INITIALIZE, //初始化
            NORMALBATTLE,
            START, //开始
            GAME_OVER ,//战斗结束
            SHOWSKILLUIEFFECT //播放技能界面的效果
        }

        /// <summary>
        /// Battle state machine with this manager as owner; its states are registered in
        /// Initialize.
        /// </summary>
        public StateManager<State, InGameManager> m_StateManager = new StateManager<State, InGameManager>();

        private float cameraY = float.PositiveInfinity;

        public FightWaveManager waveManager { get; private set; }      

        public Object fixedMirrorOwner { get; private set; }

        public bool fixedMirrorOver { get; private set; }

        /// <summary>
        /// Static so the loading bar survives the manager being destroyed and re-instantiated
        /// during LoadBattleScene; LoadBattleScene sets both fields, and EndLoadUI or the live
        /// instance's OnDestroy clears them.
        /// </summary>
        public static LoadProgressUI loadProgressUI;
        public static LoadingProgressInfo loadProgressInfo;
        /// <summary>
        /// Reset to false by each LoadBattleScene, then set to true by CheckNetWorkDownload once
        /// any bundle update reports a network download.
        /// </summary>
        internal static bool networkDownload = false;

        /// <summary>
        /// True by default, so a scene opened directly loads its own bundles in Awake;
        /// LoadBattleScene sets it false before the prefab is instantiated, so the runtime path
        /// skips that branch.
        /// </summary>
        public static bool _EditorTest = true;

        public FightEntrance fightEntrance;
        public GameObject uiTmp;

        public GameObject uiPanel;

        /// <summary>
        /// Hides the default background and finishes the loading bar at 100. Clearing the statics
        /// turns the progress part of any later call into a no-op.
        /// </summary>
        public void EndLoadUI()
        {
            if (BaseISingleton<DefalutBg>.IsValid())
            {
                BaseISingleton<DefalutBg>.I.View(false);
            }

            if (loadProgressInfo != null)
            {
                loadProgressInfo.customProgress = 100;
                loadProgressUI.EndBegin();
                loadProgressUI = null;
                loadProgressInfo = null;
            }
        }

        public static void CheckNetWorkDownload(AssetBundleUpdate update)
        {
            // Acts as a latched OR: false then an update reporting true gives true, and a later
            // update reporting false leaves it true until LoadBattleScene resets it.
            networkDownload = networkDownload ? networkDownload : update.networkDownload;
        }

        /// <summary>
        /// Order: clear the flags, show the background, remove any existing manager, reuse or fetch
        /// the progress UI, start it and add a custom progress handle, then start the bundle load.
        /// </summary>
        public static void LoadBattleScene()
        {
            _EditorTest = false;
            networkDownload = false;
            if (BaseISingleton<DefalutBg>.IsValid())
            {
                BaseISingleton<DefalutBg>.I.View(true);
            }
            if (BaseISingleton<InGameManager>.IsValid())
            {                
                // Only the component is removed here; LoadInGameManager also destroys the root
                // object of any manager that is still valid before it instantiates the new one.
                DestroyImmediate(BaseISingleton<InGameManager>.I);
            }
            if (loadProgressUI == null)
            {
                loadProgressUI = LoadManager.Instance.LoadSceneUI;
            }

            loadProgressUI.Begin();
            loadProgressUI.StartProgress();
            loadProgressInfo = loadProgressUI.AddHandle(LoadingProgressInfo.ProgressType.Custom);
            // The coroutine runs on Singleton.Instance because this method is static and the old
            // manager has just been removed.
            Singleton.Instance.StartCoroutine(LoadInGameManagerAsset());
        }

        /// <summary>
        /// Waits one frame before loading "fight/ui". The progress callback scales cacheProgress by
        /// 5, so 0.5 shows as 2.5. The completion callback pins progress at 5, latches the network
        /// flag and requests the prefab asynchronously.
        /// </summary>
        static IEnumerator LoadInGameManagerAsset()
        {
            yield return null;
            LoadManager.LoadAssetBundle("fight/ui", "FightAssetBundleKey", null, null,
                (arg1, arg2) =>
                {
                    if (loadProgressInfo != null)
                    { 
                        // Null-checked because EndLoadUI or OnDestroy may already have cleared the
                        // handle.
                        loadProgressInfo.customProgress = 5f * arg1.cacheProgress;
                    }
                },
                (arg1, arg2) =>
                {
                    loadProgressInfo.customProgress = 5f;
                    CheckNetWorkDownload(arg1);
                    
                    AssetBundles.AssetBundleRequest asset = LoadManager.GetBundleAssetAsync<GameObject>("fight/ui", "InGameManager");
                    // The coroutine runs on the AssetBundleManager singleton, since no battle
                    // manager exists yet.
                    BaseISingleton<AssetBundleManager>.I.StartCoroutine(LoadInGameManager(asset));
                });
        }

        /// <summary>
        /// Polls once per frame until the request is done. It then replaces any live manager with a
        /// fresh instance at the origin and initializes it.
        /// </summary>
        private static IEnumerator LoadInGameManager(AssetBundles.AssetBundleRequest request)
        {
            yield return null;
            while (!request.isDone)
            {
                yield return null;
            }

            GameObject asset = request.asset as GameObject;
            if (BaseISingleton<InGameManager>.IsValid())
            {
                DestroyImmediate(BaseISingleton<InGameManager>.I.transform.root.gameObject);
            }

            Instantiate(asset, Vector3.zero, Quaternion.identity);            
            BaseISingleton<InGameManager>.I.Initialize(null);
        }

        /// <summary>
        /// Registers three state types and then enters INITIALIZE; the change happens last so every
        /// state exists before the first transition.
        /// </summary>
        public void Initialize(Action<bool> onComplete)
        {

            m_StateManager.AddState(State.INITIALIZE, typeof(State_InGame_Initialize), this);
            //普通战斗的完整流程
            m_StateManager.AddState(State.NORMALBATTLE, typeof(State_InGame_NormalBattle), this);
            m_StateManager.AddState(State.START, typeof(State_InGame_Start), this);
            m_StateManager.Change(State.INITIALIZE);
        }
        protected override void Awake()
        {
            GameConfig.SetFrame();
            skillTipEff = GetComponent<SkillStartTip>();
            blackScene = GetComponent<BlackScene>();

            // Reuses a FightWaveManager already on the prefab and adds one only when none is
            // present.
            if (waveManager == null)
                waveManager = gameObject.GetComponent<FightWaveManager>();
            if (waveManager == null)
                waveManager = gameObject.AddComponent<FightWaveManager>();

            if (GetComponent<FightChangePlay>() == null)
                gameObject.AddComponent<FightChangePlay>();

            if (GetComponent<RolePool>() == null)
                gameObject.AddComponent<RolePool>();

            if (!BaseISingleton<RoleEffPreb>.IsValid())
            {
                BaseISingleton<RoleEffPreb>.CreateInstance(true);
            }

            // Shows uiTmp and hides uiPanel until the battle UI is switched on through
            // ViewUIPanel(true).
            BaseISingleton<InGameManager>.I.ViewUIPanel(false);
            
            base.Awake();
            
            // Duplicates stop here, so persistence, audio, touch and editor loading happen only on
            // the surviving instance.
            if(instance != this) return;
            DontDestroyOnLoad(gameObject);
            // MasterAudio is created from Resources only when none exists. The new instance gets a
            // forced 3D spatial blend, persists across scenes and carries a SoundManager.
            if (MasterAudio.SafeInstance == null)
            {
                GameObject go = Resources.Load<GameObject>("MasterAudio/MasterAudio");

                go = Instantiate(go);
                go.name = "MasterAudio";

                var m = go.GetComponent<MasterAudio>();

                m.mixerSpatialBlendType = MasterAudio.AllMixerSpatialBlendType.ForceTo3D;
     
                DontDestroyOnLoad(m.gameObject);
                
                go.AddComponent<SoundManager>();
            }

            // Any existing EasyTouch object is destroyed immediately before EasyTouch.instance is
            // marked to persist across scenes.
            if (EasyTouch.safeInstance)
            {
                DestroyImmediate(EasyTouch.safeInstance);
            }

            DontDestroyOnLoad(EasyTouch.instance);

            // Editor-test path: creates the bundle manager and loads "loadmanager/resources" and
            // "db". When the download finishes, it initializes the database, runs DemoInit if
            // present, calls Initialize and destroys the updater's GameObject.
            if (_EditorTest)
            {
                BaseISingleton<AssetBundleManager>.CreateInstance(true);
                AssetBundleUpdate assetBundleUpdate = AssetBundleUpdate.CreateUpdate(false);
                assetBundleUpdate.OnDownloadCompleted += (arg1, arg2, arg3) =>
                {                   
                    Singleton.Instance.InitDB();
                    DemoInit demoInit = GetComponent<DemoInit>();
                    if (demoInit != null)
                    {
                        demoInit.SetWaveString();
                        // Demo data is applied only when GameInfo.IsText is set; SetWaveString and
                        // Init run either way.
                        if (GameInfo.IsText)
                        {
                            demoInit.SetData();
                        }
                        demoInit.Init();
                    }

                    Initialize(null);
                    
                    Object.Destroy(arg1.gameObject);
                };

                assetBundleUpdate.LoadAssets(new[] {"loadmanager/resources", "db"});
            }
            
            // Connects the skill tip's end callback to OnPsEnd, which does nothing in this class.
            skillTipEff.onPsEnd = OnPsEnd;
        }

        public void OnSkill(RoleBase r)
        {
        }

        public void ShowSkillEffect(RoleBase owner)
        {
            skillTipEff.Reset(owner);
        }

        public void HideSkillEffect(RoleBase owner)
        {
        }

        public void ShowBlackEffect(Object owner, bool value)
        {
            blackScene.View(owner, value);
        }
        /// <summary>
        /// Same as ShowBlackEffect but passes an alpha through to BlackScene.View2; the default
        /// alpha is 1.
        /// </summary>
        public void ShowBlackEffect2(Object owner, bool value, float alpha = 1)
        {
            blackScene.View2(owner, value, alpha);
        }

        void OnPsEnd(RoleBase r)
        {
        }

        public void AddRole(FightRoleVo roleVo, bool mainRole)
        {
            var appearVo = new AppearVo();
            
            appearVo.isFirst = true;
            // The current count of self-side roles is the slot index, so each added player takes
            // the next appear slot.
            var pos = AppearManager.AppearPos(roleVo, appearVo, GameInfo.SelfSideStageObjects.RoleList.Count);
            // Players spawn with tag "Player", IsFirst false and isActive true, and are then
            // registered with FightChangePlay.
            RoleBase r = AddCommonRole(roleVo, "Player",false, pos, false, true);
            FightChangePlay.I.AddRole(r);
        }

        public void AddEnemy(FightRoleVo roleVo, int i = 0, bool isStart = false, bool IsFirst = false,
            bool isActive = false)
        {
            var appearVo = new AppearVo();
    
            appearVo.isFirst = IsFirst;
            var pos = AppearManager.AppearPos(roleVo, appearVo, i);
            AddCommonRole(roleVo, "Enemy", isStart, pos, IsFirst,isActive);
            // Advances the shared enemy Y index cyclically: with an enemyYArray of length 3, index
            // 2 becomes 3 and wraps to 0.
            fightEntrance.enemyYindex++;
            if (fightEntrance.enemyYindex >= fightEntrance.enemyYArray.Length)
            {
                fightEntrance.enemyYindex = 0;
            }
        }

        //暂时陷阱是磁场，如果以后有陷阱别的效果自行根据tag判断。
        public void AddTrap(FightRoleVo roleVo, int i = 0, bool isStart = false)
        {
            // Traps spawn with tag "Enemy", always as first appearances, with IsFirst and isActive
            // left at false.
            var appearVo = new AppearVo();
        
            appearVo.isFirst = true;            
            var pos = AppearManager.AppearPos(roleVo, appearVo, i);
            AddCommonRole(roleVo, "Enemy",isStart, pos);
        }
        public RoleBase AddFriendEnemys(FightRoleVo roleVo, int i)
        {
            var tag = "Friend";
            Vector3 pos = new Vector3(-2, 0, 0);
            // Roles named "Mota…" use their RP position, with an infinite x replaced by 0. Others
            // line up leftward and forward: i=0 gives x=PositionX and z=-25, i=1 gives
            // x=PositionX-2 and z=-20.
            if (roleVo.name.StartsWith("Mota"))
            {
                pos = new Vector3(float.IsPositiveInfinity(roleVo.RP.x) ? 0 : roleVo.RP.x, roleVo.RP.y, 0);
            }
            else
            {
                pos = new Vector3(-i * 2 + fightEntrance.PositionX, fightEntrance.bottonY,
                    -(25 - i * 5));
            }
            // Friends spawn with IsFirst and isActive set to true.
            return AddCommonRole(roleVo, tag, false, pos, true, true);
        }
        public RoleBase AddSelfBuildings(FightRoleVo roleVo, int i)
        {
            var tag = "Friend";
            Vector3 pos = new Vector3(-2, 0, 0);
            if (roleVo.name.StartsWith("Mota"))
            {
                // Same layout as AddFriendEnemys, except RP.x is used unchanged and the building
                // spawns with IsFirst and isActive false.
                pos = new Vector3(roleVo.RP.x, roleVo.RP.y, 0);
            }
            else
            {
                pos = new Vector3(-i * 2 + fightEntrance.PositionX, fightEntrance.bottonY,
                    -(25 - i * 5));
            }
            return AddCommonRole(roleVo, tag, false, pos);
        }

        public RoleBase AddCommonRole(FightRoleVo roleVo, string tag, bool isStart, Vector3 pos,bool IsFirst = false, bool isActive = false)
        {
            // Shared setup for every spawn: takes a role from the pool by bundle and name, then
            // positions, tags, initializes and registers it.
            RoleBase r = BaseISingleton<RolePool>.I.Pop(roleVo.assetBundle, roleVo.name);
            // A size of 0 is written back to the role data as 1, so the scale is never zero.
            if (roleVo.size == 0)
                roleVo.size = 1;

            r.transform.SetParent(null);
            r.gameObject.SetActive(true);
            r.gameObject.layer = LayerMask.NameToLayer("Role");
            r.m_transform.localScale = new Vector3(roleVo.size, roleVo.size, roleVo.size);
            r.m_transform.position = pos;

            r.SetTag(tag);
            r.AI = roleVo.ai;
            r.AIIdle = roleVo.aiIdle;
            // Mass is scaled by the deviation: a mass of 2 with a deviation of 0.1 becomes 2.2.
            r.m_rigidbody2d.mass += r.m_rigidbody2d.mass * roleVo.massDeviation;
            if (roleVo.controlRole)
            {
                // The last spawned controlRole becomes MainPlayer, which AfterAddRole and the coin
                // pickup rely on.
                FightEntrance.MainPlayer = r;
            }

            // Requires an object tagged "FightUI"; both the boar road and the boss bar are
            // attached under it.
            Transform fightUI = GameObject.FindWithTag("FightUI").transform;

            if (roleVo.name == "B_mammoths_3")
            {
                BoarUIRoad.Init(fightUI);
            }

            r.InitData(roleVo);

            r.onSkill += fightEntrance.OnSkill;
            r.cameraManager = fightEntrance.cameraManager;

            // Roles with infinite hp get no boss bar. Otherwise hpTopBar or this boss name creates
            // a BossInfo bar, adds a BuffUIController to it, links that controller to the role and
            // routes hp changes to fightEntrance.OnHurt.
            if (!float.IsPositiveInfinity(roleVo.hp))
            {
                if (roleVo.hpTopBar || roleVo.name.Contains("B_mammoths_3"))
                {
                    BossInfo.Init(new BossInfoVo()
                    {
                        name = roleVo.nameInfo,
                        hitRecover = roleVo.hitRecover,
                        hp = roleVo.hp,
                        hpMax = roleVo.maxHp,
                        urlPic = roleVo.name,
                        hpNum = roleVo.hpNum
                    }, fightUI);
                    // The hit-recover display is shown unless the role has realSteelBody.
                    BaseISingleton<BossInfo>.I.ViewHitRecover(!r.realSteelBody);
                    BaseISingleton<BossInfo>.I.gameObject.AddComponent<BuffUIController>();
                    r.buffUIController = BaseISingleton<BossInfo>.I.GetComponent<BuffUIController>();
                    r.onChangeHp = fightEntrance.OnHurt;
                }
            }

            if (roleVo.limitBorder != null)
            {
                // Border offsets are relative to the spawn x: x=10 with limitBorder [-5, 8] sets
                // camera bounds of 5 to 18.
                CameraManager.I.SetBorder(pos.x + roleVo.limitBorder[0],pos.x + roleVo.limitBorder[1]);
            }

            // Valid(false) is called only for roles flagged active that are not already dead.
            if (isActive && !r.IsDie)
            {
                r.Valid(false);
            }
            
            if (isStart)
            {
                r.StartSelect(true);
            }

            // In copy-type fights each spawned enemy is reported to FightMission.
            if (GameInfo.fightSType.isCopy && tag == "Enemy")
            {
                FightMission.OnAppear(r);
            }

            // Last, the role is added to the global role list, its effect prefabs are prepared and
            // it is registered for the pet animator.
            GameInfo.AddRoleInAll(r);
            BaseISingleton<RoleEffPreb>.I.GetRolePreb(r);
            AnimatorPrepare.AddPetInFight(r);
            return r;
        }

        /// <summary>
        /// Call after spawning, once MainPlayer is set; it hands control and the skill buttons to
        /// that role.
        /// </summary>
        public void AfterAddRole()
        {
            GameInfo.SetRoleControl(FightEntrance.MainPlayer);
            fightEntrance.fightUI.SetSkillButtonData(FightEntrance.MainPlayer);
        }

        public void ShowAoYiSkillEffect(string name, Action onCompleted)
        {
            fightEntrance.AoBtnEff();
            GameInfo.IsAOYiTip = true;
            // The asset name is everything before the last underscore, so "X_Y_1" becomes "X_Y"; a
            // name with no underscore makes Substring throw.
            var urlName = name.Substring(0, name.LastIndexOf("_"));
            string bundleName = "fight/aoyianimation";
            GameObject oPrefab = LoadManager.GetBundleAsset<GameObject>(bundleName, urlName);
            if (oPrefab != null)
            {
                oPrefab = Instantiate(oPrefab);
                // FixedMirror is applied for the duration of the tip and reset in its completion
                // callback.
                BaseISingleton<FixedMirrorManager>.I.FixedMirror(null, null, 1.0f);
                effectSkillTipController.ShowTip(LoadManager.GetBundleAsset<RuntimeAnimatorController>(bundleName, urlName + "_Eff_Controller"), oPrefab, 2f,
                    () =>
                    {
                        BaseISingleton<FixedMirrorManager>.I.ResetFixedMirror();
                        // onCompleted is cleared after its first run, so a repeated completion
                        // does not call it again.
                        if (onCompleted != null)
                        {
                            GameInfo.IsAOYiTip = false;
                            onCompleted();
                            onCompleted = null;
                        }
                    });
            }
            else
            {
                // Without a prefab the callback runs at once, so onCompleted must be non-null on
                // this path.
                onCompleted();
                onCompleted = null;
                GameInfo.IsAOYiTip = false;
            }
        }

        //视觉震动
        public void CameraShake(float time = 0.3f,float _y = 0.3f)
        {
            // Does nothing after the fight ends. Killing by id stops any running shake, so shakes
            // never stack, and a time of 0 only stops the current one.
            if(GameInfo.isFightEnd)return;
            DOTween.Kill("CameraShake");
            if (time == 0)
            {
                return;
            }
            // Runs on unscaled time with strength (-0.3, -_y), vibrato 60, no randomness and
            // fade-out. Each update kills the shake if the fight ends midway.
            Camera.main.gameObject.transform.DOShakePosition(time, new Vector3(-0.3f,-_y), 60,0,false,true)
                .SetUpdate(true)
                .SetId("CameraShake")
                .OnComplete(() => { CShakeEnd(); })
                .OnUpdate(()=>
                {
                    if(GameInfo.isFightEnd)
                    {
                        DOTween.Kill("CameraShake");
                    }
                });
        }
        
        protected void CShakeEnd()
        {
        }

        public void CloseMainCamera()
        {
            fightEntrance.cameraManager.gameObject.SetActive(false);
        }

        /// <summary>
        /// Destroys the role pool's object. The static progress handles are cleared only when this
        /// is the live instance, so destroying a duplicate keeps the loading bar.
        /// </summary>
        protected override void OnDestroy()
        {
            effectSkillTipController = null;
            if (BaseISingleton<RolePool>.IsValid())
            {
                Destroy(BaseISingleton<RolePool>.I.gameObject);
            }
            if (this == instance)
            {
                loadProgressUI = null;
                loadProgressInfo = null;
            }
            base.OnDestroy();
        }

        /// <summary>
        /// Keeps uiTmp and uiPanel in opposite visibility.
        /// </summary>
        public void ViewUIPanel(bool view)
        {
            uiTmp.SetActive(!view);
            uiPanel.SetActive(view);
        }

    }
}
