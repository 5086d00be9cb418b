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
    }
}
