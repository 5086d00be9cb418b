using Config;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The fight rules and conversions of GameInfo, on rows and fight data made here.</summary>
    public class GameInfoTests
    {
        /// <summary>
        /// Fight 0 has one wave: two Wolves at double hp (hpR 2) at once, then a Boar boss 3 s
        /// later with a Warning tip. It also has an Archer friend, a trap of two Wolves, a Transfer
        /// at pos 3, x 7, and its own scene. Fight 1 holds a single Boar.
        /// </summary>
        const string Fight = "[{\"wave\":[{\"enemys\":[{\"eid\":70001,\"num\":2,\"hpR\":2,\"delay\":0,\"urlSwf\":\"Wolf\"},{\"eid\":70002,\"num\":1,\"delay\":3,\"boss\":1,\"appearTip\":\"Warning\"}],\"friends\":[{\"eid\":2003,\"isEnemy\":0}],\"isFirst\":1}],"
            + "\"trap\":[{\"enemys\":[{\"eid\":70001,\"num\":2}]}],\"thing\":[{\"key\":\"Transfer\",\"pos\":3,\"x\":7}],\"scene\":\"Scene_Fight_2\"},{\"wave\":[{\"enemys\":[{\"eid\":70002}]}]}]";

        /// <summary>
        /// This resets the data and loads the tuning rows. With no vo it starts a plain
        /// FightStartCommon.
        /// </summary>
        static World Open(FightStartTypeVo vo = null)
        {
            var world = new World();
            DataPort.Reset();
            World.Rows("base_gameConfig", "id,name,value", new object[] { 1, "RATIO2_ATK_FIGHT", "2" }, new object[] { 2, "RATIO_ATK_FIGHT", "0.5" },
                new object[] { 3, "RATIO_ADD_PVP", "0.5" }, new object[] { 4, "RATIO_SKILL_CD", "1,0.01" }, new object[] { 5, "RATIO_USER_SKILL_BUFF_START", "0.5" });
            World.Rows("base_enemy", "id,name,carrer,hp,atk,defW,defM,mov,hitRecover,atks,skill", new object[] { 70001, "Wolf", 2, 100, 10, 5, 5, 3, 2, "101", "" }, new object[] { 70002, "Boar", 1, 1000, 50, 20, 20, 2, 4, "", "102" });
            World.Rows("base_pet", "id,name,career,urlSwf,hp,atk,defW,defM,mov,atks,skill", new object[] { 1001, "Hero", 1, "Hero", 500, 40, 10, 10, 4, "101", "" }, new object[] { 2003, "Archer", 2, "Archer", 300, 60, 5, 5, 5, "101", "" });
            World.Rows("base_skill", "id,name,state,cd,type", new object[] { 101, "Slash", "Attack", 0, 0 }, new object[] { 102, "Charge", "Skill1", 20, 0 });
            World.Rows("base_fight", "id,data", new object[] { 9, Fight });
            World.Rows("base_grow", "id,phase,grow,phaseUp,growUp", new object[] { 1, 1, 0, 1, 1 });
            GameInfo.fightSType = new FightStartType();
            GameInfo.fightSType.Init(vo ?? new FightStartCommon());
            return world;
        }

        [Fact]
        public void CooldownAndSkillChanceFollowTheTuningValues()
        {
            Open();
            // A cooldown of 10 with 21 gives 9, and with 0 it stays 10.
            Assert.Equal(9, GameInfo.CDFormula(10, 21));
            Assert.Equal(10, GameInfo.CDFormula(10, 0));
            // The same chance of 0.2 gives 0.1 at 1 and the full 0.2 at 2.
            Assert.Equal(0.1f, GameInfo.SkillProbility(0.2f, 1), 3);
            Assert.Equal(0.2f, GameInfo.SkillProbility(0.2f, 2), 3);
        }

        /// <summary>
        /// Every other input is fixed. anger 5, hitRecover 7 and the name "Attack" must come back
        /// unchanged.
        /// </summary>
        static HurtVo Hit(float atk, float def, float hitRate = 1f, float crit = 0f, float atkR = 1f, float missRate = 0f)
        {
            return GameInfo.GetHurt("Role", atk, hitRate, 1f, 0f, crit, 0f, 2f, atkR, def, missRate, 0f, 0f, 5, 7, "Attack");
        }

        [Fact]
        public void DamageMissesBreaksArmourCritsAndSpreadsByTheRules()
        {
            Open();
            // GetHurt reads InGameManager.I, so one is made. Its isHurt0 flag is used at the end.
            Battle.InGameManager._EditorTest = false;
            Object.Instantiate(LoadManager.GetBundleAsset<GameObject>("fight/ui", "InGameManager"));
            var dodged = Hit(500, 10, hitRate: 0f, missRate: 1f);
            Assert.True(dodged.miss);
            Assert.Equal(0, dodged.hurt);
            // Damage is rolled within a range, so the bounds are checked over 20 rolls.
            for (int i = 0; i < 20; i++)
            {
                // Attack of 200 against 100 defence breaks armour, dealing 100 to 119.
                var broken = Hit(200, 100);
                Assert.True(broken.destroy);
                Assert.InRange(broken.hurt, 100, 119);
                Assert.Equal((5, 7, "Attack"), (broken.anger, broken.hitRecover, broken.name));
                // Attack equal to defence does not break it, and only 13 to 15 gets through.
                var held = Hit(100, 100);
                Assert.False(held.destroy);
                Assert.InRange(held.hurt, 13, 15);
                // A sure crit, or doubled attack via atkR, doubles the broken hit to 200 to 239.
                Assert.InRange(Hit(200, 100, crit: 1f).hurt, 200, 239);
                Assert.InRange(Hit(200, 100, atkR: 2f).hurt, 200, 239);
                // Even a hopeless hit deals at least 1.
                Assert.Equal(1, Hit(1, 1000).hurt);
            }
            GameInfo.fightSType.Init(new FightStartPvp());
            // In PvP the same hit drops to 150 to 179.
            Assert.InRange(Hit(200, 100).hurt, 150, 179);
            Battle.InGameManager.I.isHurt0 = true;
            // With isHurt0 set, a hit on an enemy deals nothing.
            Assert.Equal(0, GameInfo.GetHurt("enemy", 200, 1f, 1f, 0f, 0f, 0f, 2f, 1f, 100, 0f, 0f, 0f, 0, 0).hurt);
        }

        [Fact]
        public void WeakerSidesAreSuppressedByPowerInPveAndAlwaysInPvp()
        {
            // The player is weaker (800 against 1000) in a stage of part 5.
            Open(new FightStartCommon { myFight = 800, enemyFight = 1000, data = new User_copy { id = 1 } });
            World.Rows("base_copy", "id,part", new object[] { 1, 5 });
            var hero = new FightRoleVo { type = "Role" };
            hero.SetPro(new Property(Singleton.Instance.DBH.GetBaseData<Base_pet>(1001), 1, 1, 1, 1), 1, 1, 1, 1);
            GameInfo.SetRoleDataBeforeFight(hero);
            // The hero is scaled by 2/(1+10^0.4), about 0.57, so 500 hp becomes about 285.
            Assert.Equal(500f * 2f / (1f + Mathf.Pow(10f, 0.4f)), hero.property.hp, 1);
            var enemy = new FightRoleVo { type = "enemy" };
            enemy.SetPro(new Property(Singleton.Instance.DBH.GetBaseData<Base_pet>(1001), 1, 1, 1, 1), 1, 1, 1, 1);
            GameInfo.SetRoleDataBeforeFight(enemy);
            // The enemy's factor is 2/(1+10^-0.5), about 1.52, so 500 hp becomes about 760.
            Assert.Equal(500f * 2f / (1f + Mathf.Pow(10f, -0.5f)), enemy.property.hp, 1);
            World.Rows("base_copy", "id,part", new object[] { 2, 3 });
            // A stage of part 3 leaves hp untouched.
            GameInfo.fightSType.Init(new FightStartCommon { myFight = 800, enemyFight = 1000, data = new User_copy { id = 2 } });
            hero.SetPro(hero.propertyOrg, 1, 1, 1, 1);
            GameInfo.SetRoleDataBeforeFight(hero);
            Assert.Equal(500f, hero.property.hp);
            // Nor is the stronger side weakened (1200 against 1000).
            GameInfo.fightSType.Init(new FightStartCommon { myFight = 1200, enemyFight = 1000, data = new User_copy { id = 1 } });
            GameInfo.SetRoleDataBeforeFight(hero);
            Assert.Equal(500f, hero.property.hp);
            GameInfo.fightSType.Init(new FightStartPvp { myFight = 1000, enemyFight = 1000 });
            GameInfo.SetRoleDataBeforeFight(hero);
            // With equal power in PvP the factor is 2/(1+10^0), which is exactly 1.
            Assert.Equal(500f, hero.property.hp, 1);
        }

        [Fact]
        public void LadderFightPutsTheTeamsInOrderAndAppliesTheirBonds()
        {
            Open();
            GameInfo.isLoadFight = false;
            World.Rows("base_pet", "id,name,career,urlSwf,hp,atk,defW,defM", new object[] { 3001, "Knight", 1, "Knight", 800, 20, 20, 20 }, new object[] { 3002, "Mage", 3, "Mage", 200, 90, 5, 5 });
            // Bond: Archer and Mage together gain half their hp.
            World.Rows("base_fetter", "id,pids,property", new object[] { 1, "2003,3002", "{\"hp\":0.5}" });
            DataPort.user.Load(JsonMapper.ToObject("{\"uid\":1,\"roleId\":1001}"));
            DataPort.ladder.Load(JsonMapper.ToObject("{\"rank\":12}"));
            DataPort.pet.Load(JsonMapper.ToObject("[{\"pid\":1001,\"lv\":5},{\"pid\":2003,\"lv\":3},{\"pid\":3001},{\"pid\":3002}]"));
            var my = new List<User_pet> { DataPort.pet.GetUserPetPID(2003), DataPort.pet.GetUserPetPID(1001), DataPort.pet.GetUserPetPID(3002), DataPort.pet.GetUserPetPID(3001) };
            var enemy = new List<User_pet> { new User_pet { pid = 3002 }, new User_pet { pid = 2003 } };
            GameInfo.LoadBattleScene(new FightVo_Ladder { name_my = "Me", list_userPet_my = my, fight_my = 1000, name_enemy = "Rival", list_userPet_enemy = enemy, fight_enemy = 1000 });
            // The tank Knight goes ahead of the role, then the rest, as in SortRoleFormation.
            Assert.Equal(new[] { 3001, 1001, 2003, 3002 }, GameInfo.listRole.ConvertAll(r => r.eid));
            Assert.True(GameInfo.listRole[1].controlRole);
            Assert.Equal("Hero_1", GameInfo.listRole[1].name);
            // The Archer's 300 times 1.5 gives 450. The Mage's 200 times 1.5 gives 300.
            Assert.Equal(450f, GameInfo.listRole[2].property.hp);
            Assert.Equal(300f, GameInfo.listRole[3].property.hp);
            Assert.Equal(new[] { 2003, 3002 }, GameInfo.listEnemy.ConvertAll(r => r.eid));
            // The rival's team gets the same bond.
            Assert.Equal(new[] { 450f, 300f }, GameInfo.listEnemy.ConvertAll(r => r.property.hp));
        }

        [Fact]
        public void StageDataBecomesRolesWaveByWave()
        {
            Open();
            World.Rows("base_copyActivity", "id,name,part,nextPass,fightAdvice,starMission,fid,scene", new object[] { 5, "Cave", 1, 6, 900, "1,2", 9, "Scene_Cave" });
            // enemyFight comes from fightAdvice (900), and myFight is the 700 passed in. The scene
            // is taken from the fight data, not the row's Scene_Cave.
            var start = GameInfo.Copy2FightStart(new User_copyActivity { id = 5, starMissionStatus = "1,0" }, 0, 700);
            Assert.Equal((true, 5, "Cave", 6, 900, 700, "1,0", "Scene_Fight_2"), (start.isAct, start.id, start.name, start.nextPass, start.enemyFight, start.myFight, start.lastPassMission, start.scene));
            Assert.Equal(new List<int> { 1, 2 }, start.listStarMission);
            GameInfo.fightSType.Init(start);
            GameInfo.Reset();
            FightData fight = start.curFight;

            var wave = GameInfo.FightwaveList(fight.listWave[0]);
            Assert.Equal(new[] { 70001, 70001, 70002 }, wave.ConvertAll(r => r.eid));
            Assert.Equal(("Wolf", false, "enemy"), (wave[0].name, wave[0].isAppear, wave[0].type));
            // hpR 2 makes the Wolf's 100 hp into 200. It is then scaled by (900−700)/700/0.5,
            // about 0.57 in the exponent, giving about 315.
            Assert.Equal(200f * 2f / (1f + Mathf.Pow(10f, -200f / 700f / 0.5f)), wave[0].property.hp, 1);
            Assert.Equal(new[] { "Attack" }, new List<string>(wave[0].skills.Keys));
            Assert.True(wave[2].IsBoss && wave[2].isZoomAppear);
            // The Boar's Skill1 takes its cd of 20 from the skill row.
            Assert.Equal(20, wave[2].skills["Skill1"].cdMax);
            Assert.Equal("Role", GameInfo.FightwaveListFriendEnemy(fight.listWave[0])[0].type);
            Assert.Empty(GameInfo.FightwaveListSelfBuilding(fight.listWave[0]));
            // A trap entry of num 2 gives two Trap roles.
            Assert.Equal(new[] { "Trap", "Trap" }, GameInfo.FightTrapList(fight.listTrap[0]).ConvertAll(r => r.roleType));
            var gate = GameInfo.Fe2FightRoleVo(fight.listThing[0]);
            Assert.Equal(("Transfer", "fight/ui", 3, 7f), (gate.name, gate.assetBundle, gate.posId, gate.RP.x));

            // Two fights count the second fight's Boar too: 3 becomes 4.
            FightTypeFights.OnLoadBattleScene(0, 1);
            Assert.Equal(3, GameInfo.FightTotWaveEnemyList(start).Count);
            FightTypeFights.OnLoadBattleScene(0, 2);
            Assert.Equal(4, GameInfo.FightTotWaveEnemyList(start).Count);

            FightWaveManager.InitWaveData(fight.listWave);
            var first = FightWaveManager.I.GetPartData(0, 0);
            var second = FightWaveManager.I.GetPartData(0, 1);
            // Parts split by delay: the two Wolves at 0, then the Boar at 3 with its Warning.
            Assert.Equal((2, 0f), (first.fightRoleVo.Count, first.delay));
            Assert.Equal((1, 3f, WaveTipType.Warning), (second.fightRoleVo.Count, second.delay, second.tip.type));
        }

        [Fact]
        public void BannersAndDropsAreReadFromTheirText()
        {
            // A tip is read from a plain type name or from JSON. "appear":0 turns into false.
            Assert.Equal(WaveTipType.Warning, FightWaveTip.Json2Vo("Warning").type);
            Assert.IsType<WaveTipVo_next>(FightWaveTip.Json2Vo("Next"));
            var over = (WaveTipVo_sceneOver)FightWaveTip.Json2Vo("{\"type\":\"SceneOver\",\"appear\":0}");
            Assert.False(over.appear);
            // Drops are "name:id_num_cost" joined by commas. Gold uses icon/money, and a missing
            // cost is 0.
            var drops = DorpGoods.ItemAnalysis("gold:1_5_9,i_1001:3");
            Assert.Equal(("gold", "icon/money", 1, 5, 9), (drops[0].name, drops[0].url, drops[0].id, drops[0].num, drops[0].cost));
            Assert.Equal(("i", "icon", 1001, 3, 0), (drops[1].name, drops[1].url, drops[1].id, drops[1].num, drops[1].cost));
        }

        [Fact]
        public void FormationPutsTanksAheadOfTheRoleAndTheRestByHp()
        {
            Open();
            World.Rows("base_pet", "id,career,hp", new object[] { 3001, 1, 800 }, new object[] { 3002, 3, 200 }, new object[] { 3003, 2, 400 });
            DataPort.user.Load(JsonMapper.ToObject("{\"roleId\":1001}"));
            var team = new List<FormationOBJ>();
            foreach (int pid in new[] { 3002, 1001, 3003, 3001 })
            {
                team.Add(new FormationOBJ { userPet = new User_pet { pid = pid } });
            }
            GameInfo.SortRoleFormation(team);
            // The career-1 tank 3001 comes ahead of the role. The others follow by hp, 400 before
            // 200.
            Assert.Equal(new[] { 3001, 1001, 3003, 3002 }, team.ConvertAll(f => f.userPet.pid));
        }

        [Fact]
        public void HelpersComeBesideThePlayerOrInPlaceOfTheWeakest()
        {
            Open(new FightStartPvp());
            DataPort.user.Load(JsonMapper.ToObject("{\"roleId\":1001}"));
            DataPort.pet.Load(JsonMapper.ToObject("[{\"pid\":2003}]"));
            GameInfo.Reset();
            var player = new GameObject("Player").AddComponent<RoleBase>();
            player.transform.position = new Vector3(4, 0, 0);
            FightEntrance.MainPlayer = player;
            var changes = new List<FightChange> { new FightChange(JsonMapper.ToObject("{\"pid\":2003,\"isTarget\":1}")), new FightChange(JsonMapper.ToObject("{\"pid\":2003}")) };
            // The isTarget change comes at x −5. The other comes at the player's position and
            // keeps the player as r.
            var help = GameInfo.ChangeLowstRole(changes);
            Assert.Equal(2, help.Count);
            Assert.Equal(new Vector3(4, 0, 0), help[1].pos);
            Assert.Same(player, help[1].r);
            Assert.Equal(-5f, help[0].pos.x);
            // Asking again gives the same two, not more.
            Assert.Equal(2, GameInfo.ChangeLowstRole(changes).Count);
            // With fewer than three on the field, one in place of the weakest comes anew, even after one beside the player.
            Assert.Null(GameInfo.ChangeLowstRole(new List<FightChange> { changes[1], changes[0] })[1].r);
        }
    }
}
