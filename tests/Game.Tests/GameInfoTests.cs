using System.Collections.Generic;
using LitJson;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The fight rules and conversions of GameInfo, on rows and fight data made here.</summary>
    public class GameInfoTests
    {
        const string Fight = "[{\"wave\":[{\"enemys\":[{\"eid\":70001,\"num\":2,\"hpR\":2,\"delay\":0,\"urlSwf\":\"Wolf\"},{\"eid\":70002,\"num\":1,\"delay\":3,\"boss\":1,\"appearTip\":\"Warning\"}],\"friends\":[{\"eid\":2003,\"isEnemy\":0}],\"isFirst\":1}],"
            + "\"trap\":[{\"enemys\":[{\"eid\":70001,\"num\":2}]}],\"thing\":[{\"key\":\"Transfer\",\"pos\":3,\"x\":7}],\"scene\":\"Scene_Fight_2\"},{\"wave\":[{\"enemys\":[{\"eid\":70002}]}]}]";

        static World Open(FightStartTypeVo vo = null, string ratios = "2,0.5")
        {
            var world = new World();
            DataPort.Reset();
            World.Rows("base_gameConfig", "id,name,value", new object[] { 1, "RATIO2_ATK_FIGHT", "2" }, new object[] { 2, "RATIO_ATK_FIGHT", "0.5" },
                new object[] { 3, "RATIO_ADD_PVP", "0.5" }, new object[] { 4, "RATIO_SKILL_CD", "1,0.01" }, new object[] { 5, "RATIO_USER_SKILL_BUFF_START", "0.5" });
            World.Rows("base_enemy", "id,name,carrer,hp,atk,defW,defM,mov,hitRecover,atks,skill", new object[] { 70001, "Wolf", 2, 100, 10, 5, 5, 3, 2, "101", "" }, new object[] { 70002, "Boar", 1, 1000, 50, 20, 20, 2, 4, "", "102" });
            World.Rows("base_pet", "id,name,career,urlSwf,hp,atk,defW,defM,mov,atks,skill", new object[] { 1001, "Hero", 1, "Hero", 500, 40, 10, 10, 4, "101", "" }, new object[] { 2003, "Archer", 2, "Archer", 300, 60, 5, 5, 5, "101", "" });
            World.Rows("base_skill", "id,name,state,cd,type", new object[] { 101, "Slash", "Attack", 0, 0 }, new object[] { 102, "Charge", "Skill1", 20, 0 });
            World.Rows("base_fight", "id,data", new object[] { 9, Fight });
            World.Rows("base_grow", "id,phase,grow", new object[] { 1, 1, 0 });
            GameInfo.fightSType = new FightStartType();
            GameInfo.fightSType.Init(vo ?? new FightStartCommon());
            return world;
        }

        [Fact]
        public void CooldownAndSkillChanceFollowTheTuningValues()
        {
            Open();
            Assert.Equal(9, GameInfo.CDFormula(10, 21));
            Assert.Equal(10, GameInfo.CDFormula(10, 0));
            Assert.Equal(0.1f, GameInfo.SkillProbility(0.2f, 1), 3);
            Assert.Equal(0.2f, GameInfo.SkillProbility(0.2f, 2), 3);
        }

        static HurtVo Hit(float atk, float def, float hitRate = 1f, float crit = 0f, float atkR = 1f, float missRate = 0f)
        {
            return GameInfo.GetHurt("Role", atk, hitRate, 1f, 0f, crit, 0f, 2f, atkR, def, missRate, 0f, 0f, 5, 7, "Attack");
        }

        [Fact]
        public void DamageMissesBreaksArmourCritsAndSpreadsByTheRules()
        {
            Open();
            Battle.InGameManager._EditorTest = false;
            Object.Instantiate(LoadManager.GetBundleAsset<GameObject>("fight/ui", "InGameManager"));
            var dodged = Hit(500, 10, hitRate: 0f, missRate: 1f);
            Assert.True(dodged.miss);
            Assert.Equal(0, dodged.hurt);
            for (int i = 0; i < 20; i++)
            {
                var broken = Hit(200, 100);
                Assert.True(broken.destroy);
                Assert.InRange(broken.hurt, 100, 119);
                Assert.Equal((5, 7, "Attack"), (broken.anger, broken.hitRecover, broken.name));
                var held = Hit(100, 100);
                Assert.False(held.destroy);
                Assert.InRange(held.hurt, 13, 15);
                Assert.InRange(Hit(200, 100, crit: 1f).hurt, 200, 239);
                Assert.InRange(Hit(200, 100, atkR: 2f).hurt, 200, 239);
                Assert.Equal(1, Hit(1, 1000).hurt);
            }
            GameInfo.fightSType.Init(new FightStartPvp());
            Assert.InRange(Hit(200, 100).hurt, 150, 179);
            Battle.InGameManager.I.isHurt0 = true;
            Assert.Equal(0, GameInfo.GetHurt("enemy", 200, 1f, 1f, 0f, 0f, 0f, 2f, 1f, 100, 0f, 0f, 0f, 0, 0).hurt);
        }

        [Fact]
        public void WeakerSidesAreSuppressedByPowerInPveAndAlwaysInPvp()
        {
            Open(new FightStartCommon { myFight = 800, enemyFight = 1000, data = new User_copy { id = 1 } });
            World.Rows("base_copy", "id,part", new object[] { 1, 5 });
            var hero = new FightRoleVo { type = "Role" };
            hero.SetPro(new Property(Singleton.Instance.DBH.GetBaseData<Base_pet>(1001), 1, 1, 1, 1), 1, 1, 1, 1);
            GameInfo.SetRoleDataBeforeFight(hero);
            Assert.Equal(500f * 2f / (1f + Mathf.Pow(10f, 0.4f)), hero.property.hp, 1);
            var enemy = new FightRoleVo { type = "enemy" };
            enemy.SetPro(new Property(Singleton.Instance.DBH.GetBaseData<Base_pet>(1001), 1, 1, 1, 1), 1, 1, 1, 1);
            GameInfo.SetRoleDataBeforeFight(enemy);
            Assert.Equal(500f * 2f / (1f + Mathf.Pow(10f, -0.5f)), enemy.property.hp, 1);
            World.Rows("base_copy", "id,part", new object[] { 2, 3 });
            GameInfo.fightSType.Init(new FightStartCommon { myFight = 800, enemyFight = 1000, data = new User_copy { id = 2 } });
            hero.ResetRolePro();
            GameInfo.SetRoleDataBeforeFight(hero);
            Assert.Equal(500f, hero.property.hp);
            GameInfo.fightSType.Init(new FightStartCommon { myFight = 1200, enemyFight = 1000, data = new User_copy { id = 1 } });
            GameInfo.SetRoleDataBeforeFight(hero);
            Assert.Equal(500f, hero.property.hp);
            GameInfo.fightSType.Init(new FightStartPvp { myFight = 1000, enemyFight = 1000 });
            GameInfo.SetRoleDataBeforeFight(hero);
            Assert.Equal(500f, hero.property.hp, 1);
        }

        [Fact]
        public void LadderFightPutsTheTeamsInOrderAndAppliesTheirBonds()
        {
            Open();
            GameInfo.isLoadFight = false;
            World.Rows("base_pet", "id,name,career,urlSwf,hp,atk,defW,defM", new object[] { 3001, "Knight", 1, "Knight", 800, 20, 20, 20 }, new object[] { 3002, "Mage", 3, "Mage", 200, 90, 5, 5 });
            World.Rows("base_fetter", "id,pids,property", new object[] { 1, "2003,3002", "{\"hp\":0.5}" });
            DataPort.user.Load(JsonMapper.ToObject("{\"uid\":1,\"roleId\":1001}"));
            DataPort.ladder.Load(JsonMapper.ToObject("{\"rank\":12}"));
            DataPort.pet.Load(JsonMapper.ToObject("[{\"pid\":1001,\"lv\":5},{\"pid\":2003,\"lv\":3},{\"pid\":3001},{\"pid\":3002}]"));
            var my = new List<User_pet> { DataPort.pet.GetUserPetPID(2003), DataPort.pet.GetUserPetPID(1001), DataPort.pet.GetUserPetPID(3002), DataPort.pet.GetUserPetPID(3001) };
            var enemy = new List<User_pet> { new User_pet { pid = 3002 }, new User_pet { pid = 2003 } };
            GameInfo.LoadBattleScene(new FightVo_Ladder { name_my = "Me", list_userPet_my = my, fight_my = 1000, name_enemy = "Rival", list_userPet_enemy = enemy, fight_enemy = 1000 });
            Assert.Equal(new[] { 3001, 1001, 2003, 3002 }, GameInfo.listRole.ConvertAll(r => r.eid));
            Assert.True(GameInfo.listRole[1].controlRole);
            Assert.Equal("Hero_1", GameInfo.listRole[1].name);
            Assert.Equal(450f, GameInfo.listRole[2].property.hp);
            Assert.Equal(300f, GameInfo.listRole[3].property.hp);
            Assert.Equal(new[] { 2003, 3002 }, GameInfo.listEnemy.ConvertAll(r => r.eid));
            Assert.Equal(new[] { 450f, 300f }, GameInfo.listEnemy.ConvertAll(r => r.property.hp));
        }
    }
}
