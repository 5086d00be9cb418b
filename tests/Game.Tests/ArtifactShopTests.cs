using System.Linq;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.World;

namespace Game.Tests
{
    /// <summary>The artifact view (SuperEquipSoul, SuperEquipWishCell, SuperEquipUpgradeSucceed) and the points
    /// shop (CardShopController), opened from the town's menu on the sample player's artifact, wishes and offers.</summary>
    public class ArtifactShopTests
    {
        const string Soul = "UI/Main/SuperEquip/Soul/";
        const string Wishes = "UI/Main/SuperEquip/Wishes/";
        const string Shop = "UI/Main/CardShop/";

        [Fact]
        public void PouringSoulLevelsUpLocallySendsOneRequestARelease_RegeneratesAndTheResultSumsTheBonuses()
        {
            // The next regeneration an hour away, so that only the one the test sets comes.
            var world = World.InTown(out var servers, r => r["Artifact.init"]["user"]["soulTime"] = 1700003600);
            using (servers)
            {
                world.Run("click UI/Main/Menu/SuperEquip");
                // Soul 90 shows that the init reply has been applied, so the view's texts are read
                // only after that.
                world.WaitFor(() => DataPort.user.data.soul == 90);
                Assert.Equal("Soul Lv.2 (X1, at Lv.3 <color=yellow>X2 </color>)", Text(Soul + "InfoLv"));
                Assert.Equal("Role HP:20<color=green>+24</color>", Text(Soul + "Property1").Split('\n')[0]);
                Assert.Equal("40/60", Text(Soul + "NeedSoul"));

                // A tap pours one step (cost 20): 60 of 60 rises to level 3, the multiplier to 2.
                world.Run("click " + Soul + "Pour");
                Assert.Equal(("0/80", "X2"), (Text(Soul + "NeedSoul"), Text("UI/Main/SuperEquip/SoulUp/Sp")));
                // The request comes after the local update, and it carries artifact 1 and a single
                // step.
                world.WaitFor(() => Sent(servers, "Artifact.update_soul", out _) != null);
                var sent = Sent(servers, "Artifact.update_soul", out _);
                Assert.Equal(("1", "1"), (sent["aid"].ToString(), sent["number"].ToString()));

                // A hold keeps pouring, locally, and sends the steps once on release.
                world.Run("hold " + Soul + "Pour 1");
                // n counts the update_soul requests. The second one is the hold's.
                world.WaitFor(() => Sent(servers, "Artifact.update_soul", out int n) != null && n == 2);
                // The one-second hold pours three steps of 20 and sends them as one request with
                // number 3.
                Assert.Equal("3", Sent(servers, "Artifact.update_soul", out _)["number"].ToString());
                world.Run("wait 0.5");
                // Soul 90 less 20 for the tap and 60 for the hold leaves 10. The bar at 0/80 plus
                // 60 gives 60/80.
                Assert.Equal(("60/80", "Soul 10/100"), (Text(Soul + "NeedSoul"), Text(Soul + "Soul")));
                Assert.Equal((3, 60), (DataPort.artifact.GetUserArtifact(1).slv, DataPort.artifact.GetUserArtifact(1).soul));

                // A second of regeneration missed (its time passed) still regenerates: soulSP 5 under soulMax 100.
                DataPort.user.data.soulTime = Singleton.Instance.curServerTime - 1;
                world.Run("wait 1.5");
                // Soul 10 plus soulSP 5 gives 15.
                Assert.Equal("Soul 15/100", Text(Soul + "Soul"));

                World.Rows("base_artifact_upgrade", "id,aid,lv,property_role,property_hero",
                    new object[] { 1, 1, 1, "{\"hp\":10}", "" }, new object[] { 2, 1, 2, "{\"hp\":20,\"attack\":4}", "{\"hp\":6}" }, new object[] { 3, 1, 3, "{\"hp\":30}", "{\"attack\":2}" });
                World.Rows("base_artifact_star_upgrade", "id,aid,lv,property_role,property_hero", new object[] { 1, 1, 2, "{\"hp\":1}", "{\"hp\":1}" });
                MainController.OpenUI("SuperEquipUpgradeSucceed", null, new User_artifact { aid = 1, lv = 3 });
                const string Up = "UI/Main/SuperEquipUpgradeSucceed/";
                // Role hp 31 is 10 + 20 from levels 1 and 2 plus 1 from the star row. Attack 4 is
                // level 2's. The Up texts are level 3's own row: +30 hp, +0 attack.
                Assert.Equal(("31", "4", "+30", "+0"), (Text(Up + "Role/Hp"), Text(Up + "Role/Attack"), Text(Up + "Role/HpUp"), Text(Up + "Role/AttackUp")));
                // Hero hp 7 is 6 from level 2 plus the star row's 1. Level 3 adds +0 hp and +2
                // attack.
                Assert.Equal(("7", "0", "+0", "+2"), (Text(Up + "Hero/Hp"), Text(Up + "Hero/Attack"), Text(Up + "Hero/HpUp"), Text(Up + "Hero/AttackUp")));
                Assert.Equal(("1_2", "1_3"), (World.Find<Image>(Up + "Before").sprite.name, World.Find<Image>(Up + "After").sprite.name));
            }
        }

        [Fact]
        public void APressWhileTheLastStepStillMovesTheBarOrBeforeItsReplyPoursAndSendsOnlyItsOwnStep()
        {
            var world = World.InTown(out var servers, r => r["Artifact.init"]["user"]["soulTime"] = 1700003600);
            using (servers)
            {
                world.Run("click UI/Main/Menu/SuperEquip");
                world.WaitFor(() => DataPort.user.data.soul == 90);
                // A level-up tap, then a tap whose bar still moves as the next press starts.
                world.Run("click " + Soul + "Pour", "wait 0.5", "click " + Soul + "Pour", "wait 0.1", "hold " + Soul + "Pour 0.25", "wait 0.5");
                // Three steps are poured in all, so the 0.25 s hold counts as one. Soul is 90 − 20
                // − 20 − 20 = 30, and the bar is 0/80 + 20 + 20 = 40/80.
                Assert.Equal(("40/80", 30), (Text(Soul + "NeedSoul"), DataPort.user.data.soul));
                // Two taps before the first one's reply comes.
                lock (servers.Received)
                    world.Run("click " + Soul + "Pour", "click " + Soul + "Pour");
                // The three earlier requests plus the two taps make five.
                world.WaitFor(() => Sent(servers, "Artifact.update_soul", out int n) != null && n == 5);
                world.Run("wait 0.5");
                lock (servers.Received)
                    Assert.Equal(new[] { 1, 1, 1, 1, 1 }, servers.Received.Where(q => (string)q["api"] == "Artifact.update_soul").Select(q => (int)q["parms"]["number"]));
                // Soul 30 pays one full step of 20 and then its last 10. The bar ends at 40 + 20 +
                // 10 = 70 and soul at 0.
                Assert.Equal(("70/80", 0), (Text(Soul + "NeedSoul"), DataPort.user.data.soul));
            }
        }

        [Fact]
        public void WishRowsShowTheirFreeUsesOrCostAndTheirButtonsActByStatus()
        {
            // The first wish-log entry is given wid 2, the option shown by the second row, whose
            // wish request sends id 2.
            var world = World.InTown(out var servers, r => r["Artifact.wish"]["user_artifact_wish_log"][0]["wid"] = 2);
            using (servers)
            {
                world.Run("click UI/Main/Menu/SuperEquip");
                var rows = new[] { 0, 1, 2 }.Select(i => World.Find<SuperEquipWishCell>(Wishes + "Wish" + i)).ToArray();
                Assert.Equal(("2h wish", "+5", "Free 1/1", "Wish"), (Text(Wishes + "Wish0/Time"), Text(Wishes + "Wish0/MustGet/Num"), Text(Wishes + "Wish0/Free"), Text(Wishes + "Wish0/Btn/Label")));
                // The second option (sort 1) has its own free counter, at 0 ("1,0,0"): it shows its cost.
                Assert.False(World.Find(Wishes + "Wish1/Free").activeInHierarchy);
                Assert.Equal(new[] { "3/3", "900/100" }, World.Find(Wishes + "Wish1/Cost").GetComponentsInChildren<WishCellMatrial>().Select(m => m.transform.Find("Num").GetComponent<Text>().text));
                Assert.Equal("Dawn Blade Lv.8 opens it", Text(Wishes + "Wish2/Non/Open"));
                Assert.False(World.Find(Wishes + "Wish2/Btn").activeInHierarchy);

                // A row reused for an option of fewer materials, then more, shows them all again.
                var second = rows[1].Data;
                rows[1].Data = new Base_artifact_wish { id = 9, aid = 1, sort = 2, time = 1, mustOP = "i_2001:1", rateOP = "i_2002:1", open = 1, cost = "i_2001:1" };
                // The option's cost "i_2001:1" names one material, so only one material cell may
                // remain active.
                Assert.Single(World.Find(Wishes + "Wish1/Cost").GetComponentsInChildren<WishCellMatrial>());
                rows[1].Data = second;
                Assert.Equal(2, World.Find(Wishes + "Wish1/Cost").GetComponentsInChildren<WishCellMatrial>().Length);

                // Its materials are there: the wish is asked for; while it is under way the other rows tell so.
                world.Run("click " + Wishes + "Wish1/Btn");
                world.WaitFor(() => Text(Wishes + "Wish1/Btn/Label") == "Wishing");
                Assert.Equal("2", Sent(servers, "Artifact.wish", out _)["id"].ToString());
                world.Run("click " + Wishes + "Wish0/Btn");
                Assert.Equal("A wish is under way", Text("UI/Front/TipGoto/Info"));
                Sent(servers, "Artifact.wish", out int wishes);
                // The refused tap on the first row sends no second wish.
                Assert.Equal(1, wishes);

                // Granted (status 1), it is claimed.
                DataPort.artifact.LoadUserArtifactWishLog(JsonMapper.ToObject("[{\"id\":1,\"status\":1}]"));
                rows[1].UpdateUI();
                Assert.Equal("Claim", Text(Wishes + "Wish1/Btn/Label"));
                world.Run("click " + Wishes + "Wish1/Btn");
                world.WaitFor(() => Sent(servers, "Artifact.get_wish", out _) != null);
                Assert.Equal("2", Sent(servers, "Artifact.get_wish", out _)["id"].ToString());
            }
        }

        [Fact]
        public void PointsShopAsksForItsOffersCountsDownAsksAgainBuysAndGoesToTheDraw()
        {
            var world = World.InTown(out var servers);
            using (servers)
            {
                world.Run("click UI/Main/Menu/CardShop");
                world.WaitFor(() => World.Find(Shop + "Grid/Cell(Clone)") != null);
                var grid = World.Find(Shop + "Grid").transform;
                // Child 0 is not an offer. The first clone is child 1, and path lookups of
                // Cell(Clone) find it: its Buy opens the Archer card.
                Transform first = grid.GetChild(1), second = grid.GetChild(2);
                Assert.Equal(("Archer card", "10", "Hero card", "40", "15"), (first.Find("Name").GetComponent<Text>().text, first.Find("Cost").GetComponent<Text>().text,
                    second.Find("Name").GetComponent<Text>().text, second.Find("Cost").GetComponent<Text>().text, Text(Shop + "Score")));
                int left = 1700086400 - Singleton.Instance.curServerTime;
                // The countdown may have been drawn a second before curServerTime is read here, so
                // both left and left + 1 are accepted.
                Assert.Contains(second.Find("Time").GetComponent<Text>().text, new[] { left, left + 1 }.Select(t => "Refresh in [" + Func.dateFormatDay(t) + "]"));
                Sent(servers, "BoxPump.openShop", out int asked);
                Assert.Equal(1, asked);

                // The first offer runs out (at 1700000040): the shop asks again, then no more than every 30 s.
                Singleton.Instance.curServerTime = 1700000041;
                world.Run("wait 2.5");
                // An offer whose time has run out shows an empty countdown.
                Assert.Equal("", first.Find("Time").GetComponent<Text>().text);
                Sent(servers, "BoxPump.openShop", out asked);
                Assert.Equal(2, asked);
                Singleton.Instance.curServerTime = 1700000072;
                world.Run("wait 1.5");
                Sent(servers, "BoxPump.openShop", out asked);
                // 1700000072 is 31 s after the second ask at 1700000041. That is past the 30 s
                // spacing, so a third ask comes.
                Assert.Equal(3, asked);

                world.Run("click " + Shop + "Grid/Cell(Clone)/Buy");
                Assert.Equal(("Archer card", "10"), (Text("UI/Front/TipBuy/Name"), Text("UI/Front/TipBuy/Price")));
                world.Run("click UI/Front/TipBuy/Buy");
                // The score of 15 less the card's cost of 10 leaves 5.
                world.WaitFor(() => Text(Shop + "Score") == "5");
                var buy = Sent(servers, "Shop.buy", out _);
                Assert.Equal(("1", "1"), (buy["id"].ToString(), buy["num"].ToString()));
                Assert.Null(World.Find("UI/Front/TipBuy"));

                world.Run("click " + Shop + "GoToCard");
                Assert.Null(World.Find("UI/Main/CardShop"));
                Assert.NotNull(DrawHeroCardV2.instance);
                Assert.True(World.Find("UI/Main/ChouCardV2").activeInHierarchy);
            }
        }
    }
}
