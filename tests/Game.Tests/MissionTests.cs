using System.Linq;
using System.Text.Json.Nodes;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The mission panel (MissionListController), opened from the town by typed input.</summary>
    public class MissionTests
    {
        const string Panel = "UI/Main/Mission/";

        /// <summary>The sample player in his town with missions of each kind: story ones done, open, claimed,
        /// and daily ones also above his level (12) or not shown.</summary>
        static World InTown(out GameServer.Servers servers)
        {
            const string Init = "UI/Main/Cover/Account.Init/";
            var world = World.Cover(out servers, replies =>
            {
                // Mission 13 ("wolves") is done; the award reply below moves it to status 2,
                // claimed.
                replies["Main.test"]["user_mission"] = JsonNode.Parse("[{\"mid\":10,\"status\":0,\"progress\":0,\"isReceive\":false},{\"mid\":11,\"status\":0,\"progress\":0},"
                    + "{\"mid\":12,\"status\":2,\"progress\":1},{\"mid\":13,\"status\":1,\"progress\":3},{\"mid\":14,\"status\":1,\"progress\":1}]");
                replies["Main.test"]["user_mission_daily"] = JsonNode.Parse("[{\"mid\":20,\"status\":1,\"progress\":2},{\"mid\":21,\"status\":0},{\"mid\":22,\"status\":2},"
                    + "{\"mid\":23,\"status\":0},{\"mid\":24,\"status\":0},{\"mid\":25,\"status\":0}]");
                // Two awards, 500 gold and 2 of item 2101; the test counts both in the award tip.
                replies["Mission.GetMissionAward"] = JsonNode.Parse("{\"addWards\":\"i_1:500,i_2101:2\",\"updateUser\":{\"gold\":1400},\"updateMission\":[{\"mid\":13,\"status\":2}]}");
            });
            World.Rows("base_mission", "id,name,c_num,type,isMain,c_id,lv,info,npc,npcEnd,talkEnd,award",
                new object[] { 12, "Deed", 1, 2, 0, 2, 1, "deed", 0, 0, "", "i_1:10" }, new object[] { 13, "Wolves", 3, 2, 0, 3, 1, "wolves", 0, 0, "", "i_1:500,i_2101:2" },
                new object[] { 14, "Potions", 2, 2, 0, 4, 1, "potions", 0, 0, "", "i_2101:1" });
            // Row 23 needs lv 20 and stays hidden at 12. Row 24 has isShow 0 and never shows. Row
            // 21 jumps to SignMthPanel.
            World.Rows("base_mission_daily", "id,lv,isShow,sort,num,info,jump,award",
                new object[] { 21, 1, 1, 1, 3, "sign", "SignMthPanel", "i_1:30" },
                new object[] { 22, 1, 1, 0, 1, "login", "", "i_1:10" }, new object[] { 23, 20, 1, 0, 1, "tower", "", "i_1:10" },
                new object[] { 24, 1, 0, 0, 1, "hidden", "", "i_1:10" }, new object[] { 25, 1, 1, 2, 1, "card", "", "i_2101:1" });
            world.Run("type " + Init + "Account player1", "type " + Init + "Password 123456", "click " + Init + "Login");
            world.WaitFor(() => World.Find("UI/Main/Cover/Account.Start")?.activeInHierarchy == true);
            world.Run("click UI/Main/Cover/Account.Start/Enter");
            world.WaitFor(() => World.Find("Town") != null);
            world.Run("wait 0.5", "click UI/Main/Task");
            return world;
        }

        /// <summary>The rows shown, top down: each one's text.</summary>
        static string[] Rows()
        {
            var cells = World.Find(Panel + "View/Content").transform;
            // Inactive cells are skipped and the order comes from each cell's height, not from
            // child order.
            return Enumerable.Range(0, cells.childCount).Select(i => cells.GetChild(i)).Where(c => c.gameObject.activeSelf)
                .OrderBy(c => -((RectTransform)c).anchoredPosition.y).Select(c => c.Find("Info").GetComponent<Text>().text).ToArray();
        }

        /// <summary>The name of the row that shows the text.</summary>
        static string Cell(string info)
        {
            var cells = World.Find(Panel + "View/Content").transform;
            // Throws if no active row shows the text.
            return Enumerable.Range(0, cells.childCount).Select(i => cells.GetChild(i)).First(c => c.gameObject.activeSelf && c.Find("Info").GetComponent<Text>().text == info).name;
        }

        static JsonNode[] Sent(GameServer.Servers servers, string api)
        {
            // Copied out under a lock on the list, so the list is not read while a request is
            // being added.
            lock (servers.Received)
                return servers.Received.Where(r => (string)r["api"] == api).ToArray();
        }

        [Fact]
        public void BothTabsListDoneFirstAndClaimedLastAndTheDailyOnesUpToTheLevelEvenAfterTheyAreHiddenAndShown()
        {
            var world = InTown(out var servers);
            using (servers)
            {
                // Done rows first and claimed ones last, as the test name states.
                Assert.Equal(new[] { "wolves", "guide", "sign", "potions", "deed" }, Rows());
                world.Run("click " + Panel + "Tabs/Daily");
                Assert.Equal(new[] { "fight", "sign", "card", "login" }, Rows());
                Assert.True(World.Find(Panel + "DayMission").activeSelf);
                world.Run("click " + Panel + "Close", "click UI/Main/Task");
                // Level 20 reaches row 23 ("tower"); row 24 stays out.
                DataPort.user.Load(JsonMapper.ToObject("{\"lv\":20}"));
                Assert.Equal(new[] { "fight", "tower", "sign", "card", "login" }, Rows());
            }
        }

        [Fact]
        public void ADoneRowClaimsItsAwardAtMostOnceASecondAndAnOpenRowGoesToItsPlace()
        {
            var world = InTown(out var servers);
            using (servers)
            {
                // Just after a second starts, so that both taps fall within it.
                int now = Singleton.Instance.curServerTime;
                // The claim is limited to once a second, so both taps must fall within one second
                // for the second to be refused.
                world.WaitFor(() => Singleton.Instance.curServerTime != now);
                // The second tap is on the same mission's row, wherever the reply may have moved it.
                world.Run("click " + Panel + "View/Content/Cell0/Btn");
                world.Run("click " + Panel + "View/Content/" + Cell("wolves") + "/Btn");
                world.WaitFor(() => World.Find("UI/Front/TipInBag")?.activeSelf == true);
                // Single: the second tap sent nothing.
                Assert.Equal("13", Sent(servers, "Mission.GetMissionAward").Single()["parms"]["mid"].ToString());
                Assert.Equal(2, World.Find("UI/Front/TipInBag/Content/Awards").transform.childCount);
                Assert.Equal("wolves", Rows().Last());
                // Cell4, the claimed row, can no longer be tapped.
                Assert.False(World.Find<Button>(Panel + "View/Content/Cell4/Btn").interactable);
                // Waiting 1.1 s clears the one-second limit before the daily claim.
                world.Run("click UI/Front/TipInBag/Close", "wait 1.1", "click " + Panel + "Tabs/Daily", "click " + Panel + "View/Content/Cell0/Btn");
                world.WaitFor(() => World.Find("UI/Front/TipInBag")?.activeSelf == true);
                Assert.Equal("20", Sent(servers, "Mission.GetMissionDailyAward").Single()["parms"]["mid"].ToString());
                // Open rows: a daily one to its view, a story one of the monthly sign-ins to its panel, the main line's to its NPC.
                world.Run("click UI/Front/TipInBag/Close", "click " + Panel + "View/Content/Cell1/Btn");
                Assert.True(World.Find("UI/Main/SignMthPanel").activeSelf);
                world.Run("click UI/Main/SignMthPanel/Close", "click " + Panel + "Tabs/Mission", "click " + Panel + "View/Content/Cell1/Btn");
                Assert.True(World.Find("UI/Main/SignMthPanel").activeSelf);
                world.Run("click " + Panel + "View/Content/Cell0/Btn", "wait 1.5");
                Assert.Null(World.Find("UI/Main/Mission"));
                // The open main-line row walks the role to NPC 100.
                Assert.Equal(World.Find("Town/100").transform.localPosition, World.Find("Town/Role").transform.localPosition);
                Assert.Equal("guide", World.Find<Text>("UI/Front/NpcTalkV2/Talk").text);
            }
        }
    }
}
