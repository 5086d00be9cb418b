using System.Linq;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Maid;
using Xunit;
using static Game.Tests.World;

namespace Game.Tests
{
    /// <summary>The maid view (MaidLive2D): the raid (MaidTipManage.ShowKill, MaidTipKill) and its fight, the raid
    /// log (MaidTipLog), travel (MaidTipOut), training and unlock (MaidTrainBtns, MaidUnLockBtns, MaidMain) and their
    /// effects (MaidTweenTxt, MaidTweenCrit), on the sample player's maid Lily (lv 1, or locked) and a rival.</summary>
    public class MaidTests
    {
        /// <summary>
        /// Path prefixes of the maid view and of the raid tip; the tests build every target from
        /// them.
        /// </summary>
        const string View = "UI/Main/MaidLive2D/";
        const string Kill = "UI/Front/MaidTipKill/";

        /// <summary>
        /// Signs the sample player in and opens the maid view. `replies` edits the canned server
        /// replies before the servers start.
        /// </summary>
        static World InMaids(out GameServer.Servers servers, System.Action<System.Text.Json.Nodes.JsonNode> replies = null)
        {
            const string Init = "UI/Main/Cover/Account.Init/";
            Language.Destroy();
            var world = World.Cover(out servers, replies);
            // The training test's VIP thresholds and its "1/2" count of high training come from
            // this row.
            World.Rows("base_vip", "id,lv,highLv,conNum", new object[] { 4, 3, 3, 2 });
            world.Run("type " + Init + "Account player1", "type " + Init + "Password 123456", "click " + Init + "Login");
            // Login answers asynchronously, so Enter is clicked only once the start screen is
            // active.
            world.WaitFor(() => World.Find("UI/Main/Cover/Account.Start")?.activeInHierarchy == true);
            world.Run("click UI/Main/Cover/Account.Start/Enter");
            // The maid view is opened only after the town exists.
            world.WaitFor(() => World.Find("Town") != null);
            world.Run("open MaidLive2D");
            return world;
        }

        [Fact]
        public void RaidShowsTheOpponentTheRewardsWithTheirBonusAndMyPower_AndItsFightLeadsBackToTheMaids()
        {
            // Putting the second pet in the maid formation lets the raid go straight to a fight.
            // Without it the formation opens instead, as in the third test.
            var world = InMaids(out var servers, r => r["Main.test"]["user_pet"][1]["positionMaid"] = 1);
            using (servers)
            {
                // A stage of two chained fights ended at its first before the raid.
                FightTypeFights.OnLoadBattleScene(0, 2);
                world.Run("click " + View + "Out/Raid");
                world.WaitFor(() => World.Find(Kill + "Name") != null);
                // 100002 is the rival's uid; the fight request below must name the same opponent.
                Assert.Equal("100002", Sent(servers, "Maid.SnatchMaid", out _)["ouid"].ToString());
                Assert.Equal(("Opponent：Rival", "Lv.5", "350"), (Text(Kill + "Name"), Text(Kill + "Lv"), Text(Kill + "Power")));
                // Bonuses other than 0 follow the reward in red, a positive one with its sign; my power is my maid formation's.
                Assert.Equal(("300<color=#ff0000> +50</color>", "2", "1<color=#ff0000> -1</color>"), (Text(Kill + "Gold"), Text(Kill + "Gift"), Text(Kill + "Box")));
                // Computed from the data port, so the expected power follows whichever pets stand
                // in the maid formation.
                Assert.Equal("My power：" + DataPort.pet.GetUserPetsInPosition(FormationType.MAID).Sum(p => p.FightPower), Text(Kill + "PowerMy"));
                // The rival brings a single pet (see fight.enemy below), so only the first cell
                // shows.
                Assert.True(World.Find(Kill + "Pets/0/CommonCell(Clone)").activeSelf);
                Assert.False(World.Find(Kill + "Pets/1/CommonCell(Clone)").activeSelf);

                world.Run("click " + Kill + "Fight");
                world.WaitFor(() => GameInfo.isLoadFight);
                var fight = Assert.IsType<FightStartMaid>(GameInfo.fightSType.fightStartType);
                Assert.Equal(("Rival", 350, 1, 1001), (fight.eName, fight.enemyFight, fight.outNum, fight.enemy.Single().pid));
                Assert.Equal("100002", Sent(servers, "Maid.MaidFightStart", out _)["ouid"].ToString());
                // Its result leads back to the maids, or to the town.
                world.WaitFor(() => GameInfo.isStartFight, 20);
                world.Run("click InGameManager(Clone)/FightUI/Auto");
                world.WaitFor(() => Find("InGameManager(Clone)/FightUI/FightResultCommon(Clone)") != null, 60);
                const string Result = "InGameManager(Clone)/FightUI/FightResultCommon(Clone)/Buttons/";
                // The result offers only its first two buttons.
                Assert.Equal(new[] { true, true, false }, new[] { "B0", "B1", "B2" }.Select(b => Find(Result + b).activeSelf));
                // Kept so the wait below can prove the maid view was built anew, not merely left
                // standing.
                GameObject maids = Find(View.TrimEnd('/'));
                world.Run("click " + Result + "B0");
                world.WaitFor(() => Find(View.TrimEnd('/')) is GameObject view && view != maids && view.activeInHierarchy);
                // Going back tears the fight scene down.
                Assert.Null(Find("InGameManager(Clone)"));
            }
        }

        [Fact]
        public void ARaidWithoutPlayersStartsNoFight_AndAnotherWithin6SecondsIsNotSent()
        {
            var world = InMaids(out var servers, r =>
            {
                // An empty reply to the fight start means no opponent; the test expects "No
                // opponent" and no fight.
                r["Maid.MaidFightStart"] = System.Text.Json.Nodes.JsonNode.Parse("{}");
                r["Main.test"]["user_pet"][1]["positionMaid"] = 1;
            });
            using (servers)
            {
                world.Run("click " + View + "Out/Raid");
                world.WaitFor(() => World.Find(Kill + "Name") != null);
                world.Run("click " + Kill + "Fight");
                world.WaitFor(() => World.Find("UI/Front/TipGoto/Info")?.GetComponent<Text>().text == "No opponent");
                Assert.False(GameInfo.isLoadFight);
                // A second tap within 6 seconds of the first is refused locally, so only one
                // request is counted below.
                world.Run("click " + Kill + "Fight");
                world.WaitFor(() => Text("UI/Front/TipGoto/Info") == "Too fast");
                Sent(servers, "Maid.MaidFightStart", out int sent);
                Assert.Equal(1, sent);
            }
        }

        [Fact]
        public void ARaidWithNoMaidFormationOpensIt_WhereCardsDraggedOntoASlotTakeItForTheFight()
        {
            const string Formation = "UI/Main/Formation/";
            // No pet is put in the maid formation here, so tapping Fight opens the formation.
            var world = InMaids(out var servers);
            using (servers)
            {
                world.Run("click " + View + "Out/Raid");
                world.WaitFor(() => World.Find(Kill + "Name") != null);
                world.Run("click " + Kill + "Fight");
                // The Hero stands in the normal formation, not in the maids'.
                Assert.Equal(("Hero", "Archer", false), (Text(Formation + "Cards/0/Name"), Text(Formation + "Cards/1/Name"), Find(Formation + "Cards/0/Grey").activeSelf));
                // The Archer's card (-330, -200) dropped on the first slot (-200, 100), then off every slot.
                world.Run("drag " + Formation + "Cards/1 130 300", "drag " + Formation + "Cards/0 0 100", "wait 0.1");
                // The Archer (pid 2003) takes the maid slot in local data at once, without a
                // server reply.
                Assert.Equal(("Archer", true, 1), (Text(Formation + "Slots/0/Hero"), Find(Formation + "Cards/1/OnBoard").activeSelf, DataPort.pet.GetUserPetPID(2003).positionMaid));
                // The copy dragged with the card must be gone after the drop.
                Assert.Null(Find("UI/Main/HeroCardCopy(Clone)"));
                // The Hero takes his place.
                world.Run("drag " + Formation + "Cards/0 250 300");
                // The Hero displaced the Archer, whose card no longer shows as on board.
                Assert.Equal(("Hero", false), (Text(Formation + "Slots/0/Hero"), Find(Formation + "Cards/1/OnBoard").activeSelf));
                // Raiding again after the formation closes must now start a fight.
                world.Run("click " + Formation + "Close", "click " + View + "Out/Raid");
                world.WaitFor(() => World.Find(Kill + "Name")?.activeInHierarchy == true);
                world.Run("click " + Kill + "Fight");
                world.WaitFor(() => GameInfo.isLoadFight);
                // Only the Hero's pid 1001 goes into the fight.
                Assert.Equal(1001, Assert.IsType<FightStartMaid>(GameInfo.fightSType.fightStartType).pets.Single().pid);
            }
        }

        [Fact]
        public void RaidLogListsItsEntriesNewestFirstOrSaysItIsEmpty()
        {
            // The entries arrive oldest first (1699990000, then 1699995000), so the list must
            // reverse them by time.
            var world = InMaids(out var servers, r => r["Maid.SnatchLog"] = System.Text.Json.Nodes.JsonNode.Parse(
                "{\"user_maid_snatch_log\":[{\"id\":1,\"name\":\"Rival\",\"time\":1699990000},{\"id\":2,\"name\":\"Thief\",\"time\":1699995000}]}"));
            using (servers)
            {
                world.Run("click " + View + "Out/Log");
                world.WaitFor(() => World.Find("UI/Front/MaidTipLog/List/Cell(Clone)") != null);
                var names = World.Find("UI/Front/MaidTipLog/List").GetComponentsInChildren<CellMaidLogRes>().Select(c => c.transform.Find("Name").GetComponent<Text>().text);
                Assert.Equal(new[] { "Thief", "Rival" }, names);
                Assert.False(World.Find("UI/Front/MaidTipLog/NoLog").activeSelf);
            }
            // A second sign-in whose log reply has no entries at all.
            world = InMaids(out servers, r => r["Maid.SnatchLog"] = new System.Text.Json.Nodes.JsonObject());
            using (servers)
            {
                world.Run("click " + View + "Out/Log");
                // Waiting on the request as well ensures the empty state comes from the reply, not
                // from the panel before it.
                world.WaitFor(() => Sent(servers, "Maid.SnatchLog", out _) != null && Text("UI/Front/MaidTipLog/NoLog") == "No raids yet");
                Assert.Null(World.Find("UI/Front/MaidTipLog/List/Cell(Clone)"));
            }
        }

        [Fact]
        public void TravelShowsTheMaidsTalentsIsSentAndRefusedAtTheLimit()
        {
            // After this reply's maidNum of 3, the next travel is refused without a request.
            var world = InMaids(out var servers, r => r["Maid.MaidTravle"] = System.Text.Json.Nodes.JsonNode.Parse("{\"user\":{\"maidNum\":3}}"));
            using (servers)
            {
                const string Out = "UI/Front/MaidTipOut/";
                world.Run("click " + View + "Out/Travel");
                Assert.Equal(("Lily", "L1", "L1", "L0"), (Text(Out + "Name"), Text(Out + "Lv"), Text(Out + "GoldLv"), Text(Out + "GiftLv")));
                Assert.EndsWith("10", Text(Out + "GoldInfo"));
                // The Spine child is named after the maid's mid.
                Assert.NotNull(World.Find(Out + "Spine/Maid_1"));
                world.Run("click " + Out + "Out");
                world.WaitFor(() => DataPort.user.data.maidNum == 3 && !World.Find("UI/Front/MaidTipOut").activeSelf);
                Assert.Equal("1", Sent(servers, "Maid.MaidTravle", out _)["mid"].ToString());

                // The half-second wait gives a request time to be counted, so the single request
                // below shows that none went out.
                world.Run("click " + View + "Out/Travel", "click " + Out + "Out", "wait 0.5");
                Assert.Equal("Travel limit reached", Text("UI/Front/TipGoto/Info"));
                Sent(servers, "Maid.MaidTravle", out int sent);
                Assert.Equal(1, sent);
            }
        }

        [Fact]
        public void TrainingSendsEachModeShowsItsExpAndCrit_AndPromptsACharge()
        {
            // Gift training gives 12 exp with a crit of 3.
            var world = InMaids(out var servers, r => r["Maid.UnLockTrain"] = System.Text.Json.Nodes.JsonNode.Parse("{\"exp\":12,\"crit\":3}"));
            using (servers)
            {
                const string Train = View + "Main/Train/";
                // VIP 2: high training open (1 of 2 free left), super training shut until VIP 3.
                Assert.EndsWith("3", Text(Train + "Gift/Tip"));
                Assert.EndsWith("1/2", Text(Train + "High/Tip"));
                Assert.False(World.Find(Train + "Lian/Btn").activeSelf);
                Assert.True(World.Find(Train + "Lian/BtnDisable").activeSelf);

                world.Run("click " + Train + "Gift/Btn");
                // The effects are spawned only once the training reply arrives.
                world.WaitFor(() => World.Find(View + "Main/Effects/Exp(Clone)") != null);
                var sent = Sent(servers, "Maid.UnLockTrain", out _);
                Assert.Equal(("1", "1"), (sent["mid"].ToString(), sent["type"].ToString()));
                Assert.True(World.Find<Animator>(View + "Main/Model").GetCurrentAnimatorStateInfo(0).IsName("tap_head"));
                // The effects wait out their delay, show, and go at their animation's end.
                var exp = World.Find<MaidTweenTxt>(View + "Main/Effects/Exp(Clone)");
                var crit = World.Find<Image>(View + "Main/Effects/Crit(Clone)");
                // During their delay the exp text is empty and the crit image disabled.
                Assert.Equal(("", false), (exp.text, crit.enabled));
                // The crit sprite is picked by the reply's crit value, 3.
                Assert.Equal("crit_3", World.Find<Image>(View + "Main/Effects/Crit(Clone)/Num").sprite.name);
                // Shown after 0.5 s; gone 1.5 s later, 2 s after the reply.
                world.Run("wait 0.5");
                Assert.Equal(("+12", true), (exp.text, crit.enabled));
                world.Run("wait 1.5");
                Assert.Null(World.Find(View + "Main/Effects/Exp(Clone)"));
                Assert.Null(World.Find(View + "Main/Effects/Crit(Clone)"));

                world.Run("click " + Train + "High/Btn");
                // `n` is the number of training requests so far; this waits for the second.
                world.WaitFor(() => Sent(servers, "Maid.UnLockTrain", out int n) != null && n == 2);
                Assert.Equal("2", Sent(servers, "Maid.UnLockTrain", out _)["type"].ToString());

                // Free uses spent and spar short: the charge prompt, and nothing sent.
                DataPort.user.data.highNum = 2;
                // With both free uses spent, 10 spar falls short of the cost.
                DataPort.user.data.spar = 10;
                world.Run("click " + Train + "High/Btn");
                Assert.Equal("Not enough spar, charge?", Text("UI/Front/TipDialog/Content"));
                Sent(servers, "Maid.UnLockTrain", out int count);
                // The count is still 2, so the prompt sent nothing.
                Assert.Equal(2, count);

                // At VIP 3 super training opens, and is sent as mode 3.
                DataPort.user.data.vip = 3;
                world.Run("click UI/Front/TipDialog/Back");
                // The panel reads the VIP level only on entry, so it is re-entered after the
                // change.
                World.Find<PanelMaid>(View + "Main").OnBeforeEnter();
                world.Run("click " + Train + "Lian/Btn");
                // Waits for the third request, the one sent by super training.
                world.WaitFor(() => Sent(servers, "Maid.UnLockTrain", out int n) != null && n == 3);
                Assert.Equal("3", Sent(servers, "Maid.UnLockTrain", out _)["type"].ToString());
            }
        }

        [Fact]
        public void ALockedMaidIsUnlockedByGiftsOrSpar_WithTheChargePromptWhenSparIsShort()
        {
            var world = InMaids(out var servers, r =>
            {
                // A maid at lv 0 is locked: the unlock buttons show instead of training.
                r["Main.test"]["user_maid"][0]["lv"] = 0;
                // The reply unlocks her at lv 1, which opens training and the Love panel.
                r["Maid.UnLockTrain"] = System.Text.Json.Nodes.JsonNode.Parse("{\"unlock\":true,\"user_maid\":[{\"mid\":1,\"lv\":1}]}");
            });
            using (servers)
            {
                const string UnLock = View + "Main/UnLock/";
                Assert.False(World.Find(View + "Main/Train").activeSelf);
                // The spar and gift costs; the player has 50 spar and 4 gifts.
                Assert.EndsWith("100", Text(UnLock + "Spar"));
                Assert.EndsWith("5", Text(UnLock + "Gift"));

                // Gifts short (4 of 5), then spar short (50 of 100): nothing is sent.
                world.Run("click " + UnLock + "ByGift");
                Assert.Equal("Not enough gifts", Text("UI/Front/TipGoto/Info"));
                world.Run("click " + UnLock + "BySpar");
                Assert.Equal("Not enough spar, charge?", Text("UI/Front/TipDialog/Content"));
                // The wait gives any request time to arrive before the check that none was sent.
                world.Run("click UI/Front/TipDialog/Back", "wait 0.5");
                Assert.Null(Sent(servers, "Maid.UnLockTrain", out _));

                // Exactly the cost is enough.
                DataPort.user.data.spar = 100;
                world.Run("click " + UnLock + "BySpar");
                world.WaitFor(() => Sent(servers, "Maid.UnLockTrain", out _) != null && World.Find(View + "Main/Train").activeSelf);
                // Unlocking by spar is sent as type 1; by gifts it is sent as type 0 (below).
                Assert.Equal(("1", "1"), (Sent(servers, "Maid.UnLockTrain", out _)["mid"].ToString(), Sent(servers, "Maid.UnLockTrain", out _)["type"].ToString()));
                Assert.True(World.Find(View + "Main/Love").activeSelf);

                DataPort.user.data.gift = 5;
                // Locks her again locally. The canned reply still answers lv 1, so the panel is
                // re-entered to show the unlock buttons.
                DataPort.maid.Load(JsonMapper.ToObject("[{\"mid\":1,\"lv\":0}]"));
                World.Find<PanelMaid>(View + "Main").OnBeforeEnter();
                world.Run("click " + UnLock + "ByGift");
                // Waits for the second request, the one unlocking by gifts.
                world.WaitFor(() => Sent(servers, "Maid.UnLockTrain", out int n) != null && n == 2);
                Assert.Equal("0", Sent(servers, "Maid.UnLockTrain", out _)["type"].ToString());
            }
        }
    }
}
