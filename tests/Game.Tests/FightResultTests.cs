using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The fight result's buttons (FightResult) and the gem tip (TipEquipStoneConfirmController).</summary>
    public class FightResultTests
    {
        [Fact]
        public void StoneTipSendsItsGemRequestsAndClosesOnTheReply()
        {
            // The trailing slash lets button names be appended; TrimEnd gives the path of the
            // frame itself.
            const string Tip = "UI/Main/tipEquipStoneConfirm/Bg/";
            var world = World.InTown(out var servers);
            using (servers)
            {
                // Equip 31 carries gem 401 in its gem list, so the equip and gem lookups below
                // both find a row.
                DataPort.equip.Load(JsonMapper.ToObject("[{\"id\":31,\"gem\":\"0,401,-1\"}]"));
                int done = 0;
                // Each button is paired with the request name it must send. The tip closes after
                // every click, so it is opened anew on each pass.
                foreach (var (button, api) in new[] { ("TakeOff", "Gem.TakeOff"), ("Upgrade", "Gem.Lvup"), ("Mosaic", "Gem.Mosaic"), ("Compose", "Gem.Composite") })
                {
                    var vo = new TipEquipStoneConfirmVo(1, DataPort.equip.GetUserEquipList(1)[0], DataPort.gem.GetUserGemByGid(401), Vector3.zero, 2);
                    // Counts confirmed replies, one per button.
                    vo.OnConfirmSuccess = () => done++;
                    MainController.OpenUI("tipEquipStoneConfirm", null, vo);
                    // The frame's position is only checked after this short wait.
                    world.Run("wait 0.1");
                    Assert.Equal(44f, ((RectTransform)World.Find(Tip.TrimEnd('/')).transform).anchoredPosition.y);
                    // The count is taken before the click, so the wait below is for this click's
                    // reply and not an earlier one.
                    int before = done;
                    world.Run("click " + Tip + button);
                    world.WaitFor(() => done == before + 1);
                    // A confirmed reply also removes the tip.
                    Assert.Null(World.Find("UI/Main/tipEquipStoneConfirm"));
                    Assert.NotNull(Sent(servers, api));
                }
                // Sent returns the last request of each name, and each name is sent only once
                // here. Parameter values are compared as strings.
                var off = Sent(servers, "Gem.TakeOff")["parms"];
                Assert.Equal(("0", "31", "1"), (off["type"].ToString(), off["id"].ToString(), off["index"].ToString()));
                var up = Sent(servers, "Gem.Lvup")["parms"];
                Assert.Equal(("31", "401", "2"), (up["equipid"].ToString(), up["gid"].ToString(), up["index"].ToString()));
                Assert.Equal("0", Sent(servers, "Gem.Composite")["parms"]["type"].ToString());
                string chosen = null;
                // The other constructor builds a button per entry, and a click runs that entry's
                // action.
                var menu = new Dictionary<string, Action> { { "Sell", () => chosen = "Sell" }, { "Keep", () => chosen = "Keep" } };
                MainController.OpenUI("tipEquipStoneConfirm", null, new TipEquipStoneConfirmVo("Gem", "What now?", menu, new Vector3(600, 0, 0)));
                Assert.Equal("What now?", World.Find<Text>(Tip + "Content").text);
                world.Run("wait 0.1");
                // Kept inside the canvas (1136 wide): 568 less half the frame's 300.
                Assert.Equal(418f, ((RectTransform)World.Find(Tip.TrimEnd('/')).transform).anchoredPosition.x);
                world.Run("click " + Tip + "Buttons/Keep");
                Assert.Equal("Keep", chosen);
            }
        }

        [Fact]
        public void FightAgainAsksTheServerAndLoadsTheStageAnew()
        {
            var world = World.InTown(out var servers);
            using (servers)
            {
                // The stage to fight again is 1011. isLoadFight is cleared first so the loop below
                // can only stop on the new load.
                GameInfo.fightSType = new FightStartType();
                GameInfo.fightSType.Init(new FightStartCommon { id = 1011, data = DataPort.copy.GetSection(1011) });
                GameInfo.isLoadFight = false;
                FightResult.OnResultBtn(ResultBtnState.ReFight);
                // Frame by frame up to the new fight's load: the battle's own states are not run here.
                for (int i = 0; i < 500 && !GameInfo.isLoadFight; i++)
                    world.Run("wait 0.02");
                // The request names the same stage that was set up above.
                Assert.Equal("1011", Sent(servers, "Copy.GoFight")["parms"]["cid"].ToString());
                Assert.True(GameInfo.isLoadFight, "not loaded");
                // The name comes from the stage data loaded anew, not from the FightStartCommon
                // built here.
                Assert.Equal("Forest Road", GameInfo.fightSType.fightStartCommon.name);
            }
        }

        /// <summary>The last request of that name that the stand-in server had.</summary>
        static System.Text.Json.Nodes.JsonNode Sent(GameServer.Servers servers, string api)
        {
            // Received is locked while read, as the server side adds to it.
            lock (servers.Received)
                return servers.Received.LastOrDefault(r => (string)r["api"] == api);
        }

        [Fact]
        public void ResultButtonsNameTheirActionsAndSetTheViewToGoBackTo()
        {
            new World("ui");
            DataPort.Reset();
            GameInfo.isLoadFight = false;
            // Row 44043 is the text expected when the greyed fight-again button is tapped.
            World.Rows("base_language", "id,language", new object[] { 44034, "Again" }, new object[] { 44035, "Copies" }, new object[] { 44042, "Back" }, new object[] { 44043, "Pass chapter 1 first" });
            World.Rows("base_copy", "id,type,part,nextPass", new object[] { 1011, 1, 1, 1012 });
            // Language is rebuilt so it reads the rows just added.
            Language.Destroy();
            Language.Init();
            // ReTower shares ReFight's label, and Equip has none, which gives an empty string.
            Assert.Equal(("Again", "Again", "Copies", "Back", ""), (FightResult.State2Str(ResultBtnState.ReFight), FightResult.State2Str(ResultBtnState.ReTower),
                FightResult.State2Str(ResultBtnState.ToCopy), FightResult.State2Str(ResultBtnState.Maid), FightResult.State2Str(ResultBtnState.Equip)));
            DataPort.user.Load(JsonMapper.ToObject("{\"uid\":1,\"roleId\":1001}"));
            // The role (1001) has the most power. God is expected to open 2004, the strongest of
            // the others, on tab 3.
            DataPort.pet.Load(JsonMapper.ToObject("[{\"pid\":1001,\"fight\":900},{\"pid\":2003,\"fight\":100},{\"pid\":2004,\"fight\":300}]"));
            DataPort.copy.Load(JsonMapper.ToObject("[{\"id\":1011,\"chapter\":1}]"));
            // The player's monster chapters are 2 and 3, and the Monster button opens the one
            // matching the stage's part (3).
            DataPort.monsterC.LoadUserCopy(JsonMapper.ToObject("[{\"chapter\":2},{\"chapter\":3}]"));
            GameInfo.fightSType = new FightStartType();
            GameInfo.fightSType.Init(new FightStartCommon { id = 1011, nextPass = 1012 });
            FightResult.TipInGrey(new BtnData { state = ResultBtnState.ReFight });
            Assert.Equal("Pass chapter 1 first", World.Find<Text>("UI/Front/TipGoto/Info").text);

            FightResult.OnResultBtn(ResultBtnState.ToCopy);
            Assert.Equal("CopySelect", GameInfo.fightReturnVo.viewName);
            FightResult.OnResultBtn(ResultBtnState.God);
            var hero = (HeroPetData)GameInfo.fightReturnVo.data;
            Assert.Equal(("HeroPet", 2004, 3), (GameInfo.fightReturnVo.viewName, hero.userPet.pid, hero.selectTab));
            FightResult.OnResultBtn(ResultBtnState.Maid);
            Assert.Equal(1, ((MaidOpenVO)GameInfo.fightReturnVo.data).page);
            GameInfo.fightSType.Init(new FightStartMonster { part = 3 });
            FightResult.OnResultBtn(ResultBtnState.Monster);
            Assert.Equal(("MonsterCard", 3), (GameInfo.fightReturnVo.viewName, ((User_monster_copy)GameInfo.fightReturnVo.data).chapter));
            // IsCopyClickAct is static, so it is set only around this call and cleared straight
            // after.
            MainController.IsCopyClickAct = true;
            FightResult.OnResultBtn(ResultBtnState.Mine);
            MainController.IsCopyClickAct = false;
            Assert.Equal(("CopySelect", "CopyActiv_dig"), (GameInfo.fightReturnVo.viewName, ((Vo_CopySelect)GameInfo.fightReturnVo.data).orderActiv.openViewName));
        }
    }
}
