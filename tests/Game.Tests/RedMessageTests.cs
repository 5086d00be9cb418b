using System;
using System.Collections.Generic;
using System.IO;
using LitJson;
using Play;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Red dots (Port_RedMessage): the town's badges from the login on; then the port's rules, on a login reply loaded
    /// into the ports, as SocketController.before() hands it on.</summary>
    public class RedMessageTests
    {
        /// <summary>
        /// The "red" field starts as "0,0", so no server flag is lit at login. The flag test lights
        /// one by loading "1,0" afterwards.
        /// </summary>
        const string Login = """
            {
                "serverTime": 1700000000, "maidLogSign": true,
                "user": { "uid": 7, "lv": 30, "roleId": 1001, "gold": 500, "soul": 60, "red": "0,0" },
                "user_pet": [ { "pid": 1001, "lv": 30, "position": 1 } ],
                "user_equip": [ { "id": 31, "eid": 501, "lv": 10, "position": 1 } ],
                "user_ride": [ { "rid": 2, "lv": 0, "hatchTime": 1600000000 } ],
                "user_maid": [ { "mid": 1, "lv": 1 } ],
                "user_artifact": [ { "aid": 1, "lv": 1, "slv": 1 } ],
                "base_activity": [ { "id": 9, "endTime": 1800000000 } ]
            }
            """;

        readonly World world = new World();
        readonly List<string> heard = new List<string>();

        /// <summary>
        /// With firstTime false, the base rows are not written again. InitDB reopens the database,
        /// so the second login after a restart reads the rows and saved state already on disk.
        /// </summary>
        static JsonData LogIn(bool firstTime = true)
        {
            if (firstTime)
            {
                World.Rows("base_pet", "id,career,type", new object[] { 1001, 1, 1 });
                World.Rows("base_equip", "id,career,type,quality", new object[] { 501, 1, 1, 1 });
                World.Rows("base_maid", "id,giftNum,max", new object[] { 1, 5, 10 });
                World.Rows("base_artifact_soul", "id,aid,lv,soul", new object[] { 1, 1, 1, 100 }, new object[] { 2, 1, 2, 200 });
            }
            else
                Singleton.Instance.InitDB();
            JsonData reply = JsonMapper.ToObject(Login);
            // Ports are reset before any load, so player data from an earlier test does not carry
            // into this login.
            DataPort.Reset();
            Singleton.Instance.curServerTime = (int)reply["serverTime"];
            DataPort.user.Load(reply["user"]);
            DataPort.pet.Load(reply["user_pet"]);
            DataPort.equip.Load(reply["user_equip"]);
            DataPort.ride.Load(reply["user_ride"]);
            DataPort.maid.Load(reply["user_maid"]);
            DataPort.artifact.Load(reply["user_artifact"]);
            DataPort.activity.LoadBaseList(reply["base_activity"]);
            // init runs only after every port is loaded, so its first checks see this login's
            // player data.
            DataPort.redMessage.init();
            return reply;
        }

        void Listen(params string[] names)
        {
            // Each call records the node name with + when lit and - when cleared, so a test can
            // assert the exact order of events.
            foreach (string name in names)
                DataPort.redMessage.HandlerNodeListener(name, (v, i) => heard.Add(name + (v ? "+" : "-")));
        }

        [Fact]
        public void TheTownsTaskButtonShowsItsBadgeUntilTheDoneMissionsAreClaimed()
        {
            const string Panel = "UI/Main/Mission/";
            var world = World.InTown(out var servers);
            using (servers)
            {
                world.Run("wait 0.5");
                Assert.True(World.Find("UI/Main/Task/Red").activeSelf);
                // The key holds the user id and the day start, so a value saved on another day is
                // not read here. -1 means no entry.
                Assert.Equal(1, PlayerPrefs.GetInt("100001:mission/buyBack:" + Singleton.Instance.dayZero, -1));
                // The story mission, then the daily one: the badge goes with the last.
                world.Run("click UI/Main/Task", "click " + Panel + "View/Content/Cell0/Btn");
                world.WaitFor(() => World.Find("UI/Front/TipInBag")?.activeSelf == true);
                world.Run("click UI/Front/TipInBag/Close");
                Assert.True(World.Find("UI/Main/Task/Red").activeSelf);
                world.Run("wait 1.1", "click " + Panel + "Tabs/Daily", "click " + Panel + "View/Content/Cell0/Btn");
                world.WaitFor(() => World.Find("UI/Front/TipInBag")?.activeSelf == true);
                Assert.False(World.Find("UI/Main/Task/Red").activeSelf);
            }
        }

        [Fact]
        public void ServerFlagsLightANodeAndItsParentsForTheirListeners()
        {
            JsonData reply = LogIn();
            Listen("maid/out/record", "maid/out", "menu/maid", "menu/mail", "menu");
            // The server flags are hooked before the "red" field changes, so the load below fires
            // the updates.
            DataPort.redMessage.SetFirstRedActive(reply);
            DataPort.user.Load(JsonMapper.ToObject("{\"red\": \"1,0\"}"));
            // The leaf is heard first, then the other nodes in this fixed order, ending with
            // "menu".
            Assert.Equal(new[] { "maid/out/record+", "maid/out+", "menu/maid+", "menu/mail+", "menu+" }, heard);
            Assert.Equal(1, DataPort.redMessage.dicHasRed["role/maid"]);
        }

        [Fact]
        public void BadgesClearedByAClickOrDismissedStayOffAfterARestart()
        {
            LogIn();
            Listen("activity/firstCharge", "shop/silver");
            DataPort.redMessage.UpdateMessageByName("activity/firstCharge");
            DataPort.redMessage.OnRedNodeClick("activity/firstCharge");
            Assert.Equal(new[] { "activity/firstCharge+", "activity/firstCharge-" }, heard);
            Singleton.Instance.curServerTime = Singleton.Instance.dayZero + 32398;
            world.Run("wait 3");
            DataPort.redMessage.SetPointerDownOneActive("shop/silver", false);
            // "actSeven" has no listener, so nothing is heard for it. Only the shop/silver pair is
            // checked.
            DataPort.redMessage.SetPointerDownOneActive("actSeven", false);
            Assert.Equal(new[] { "shop/silver+", "shop/silver-" }, heard.GetRange(heard.Count - 2, 2));

            // A new host over the same persistent data path acts as a restart: only what was saved
            // carries over.
            new Host(Path.Combine(AppContext.BaseDirectory, "Assets"), Application.persistentDataPath, TextWriter.Null);
            LogIn(false);
            DataPort.redMessage.UpdateMessageByName("activity/firstCharge");
            DataPort.redMessage.UpdateMessageByName("actSeven");
            Dictionary<string, int> shown = DataPort.redMessage.dicHasRed;
            // All three stay at 0 after the restart. A clicked or dismissed badge is not lit again
            // by the same checks.
            Assert.Equal(new[] { 0, 0, 0 }, new[] { shown["activity/firstCharge"], shown["shop/silver"], shown["actSeven"] });
        }

        [Fact]
        public void EachNodeTellsItsOwnListenerAndPrivateChatIsHeardAlone()
        {
            LogIn();
            // The parent nodes are listened to as well, yet only the nodes that were updated are
            // heard.
            Listen("menu/ride/hatch", "menu/ride", "artifact/input/max", "artifact/input/buy", "artifact/input", "hero/addFightPower", "hero", "activity/firstCharge", "activity/new");
            DataPort.redMessage.UpdateMessageByName("menu/ride/hatch");
            DataPort.redMessage.UpdateMessageByName("artifact/input/max");
            DataPort.redMessage.UpdateMessageByName("artifact/input/buy");
            DataPort.redMessage.UpdateMessageByName("hero/addFightPower");
            DataPort.redMessage.SetPointerDownOneActive("activity/firstCharge", false);
            Assert.Equal(new[] { "menu/ride/hatch+", "artifact/input/max+", "artifact/input/buy+", "hero/addFightPower+", "activity/firstCharge-" }, heard);
            DataPort.chat.Received("privateChat", JsonMapper.ToObject("{\"uid\": \"8\", \"name\": \"Bo\", \"msg\": \"hi\"}"));
            // A private chat is counted under "chat" in dicOneHasRed.
            Assert.Equal(1, DataPort.redMessage.dicOneHasRed["chat"]);
        }

        [Fact]
        public void NodesCountWhatTheirNamesSayAndDestroyUnhooksThePort()
        {
            // The maid outing opens only at level 99 and the player is level 30. So
            // "maid/out/getAward" is never counted, even with a finished outing loaded.
            World.Rows("base_openFunc", "id,lv,vipLv", new object[] { (int)BtnFuncCellType.mis女仆出游, 99, 0 });
            LogIn();
            DataPort.maid.Load(JsonMapper.ToObject("[{\"mid\": 1, \"ET\": 1600000000}]"));
            DataPort.maid.LoadTravel(JsonMapper.ToObject("[{\"id\": 1}]"));
            foreach (string name in new[] { "role/oneStrengthen", "role/oneEquip", "activity/new/limitTimeActivity", "maid/out/getAward" })
                DataPort.redMessage.UpdateMessageByName(name);
            Dictionary<string, int> shown = DataPort.redMessage.dicHasRed;
            // Activity 9 ends at 1800000000, after the login time of 1700000000, so its
            // limited-time node is lit.
            Assert.Equal(new[] { 1, 0, 1 }, new[] { shown["role/oneStrengthen"], shown["role/oneEquip"], shown["activity/new/limitTimeActivity"] });
            Assert.True(DataPort.redMessage.IsActivityNewRed(9));
            Assert.False(shown.ContainsKey("maid/out/getAward"));
            // After Reset each event keeps a single handler, so the handlers added at init are not
            // left stacked on top.
            DataPort.Reset();
            Assert.Single(DataPort.title.OnReceiveTitle.GetInvocationList());
            Assert.Single(DataPort.pet.onValueChanged.GetInvocationList());
        }
    }
}
