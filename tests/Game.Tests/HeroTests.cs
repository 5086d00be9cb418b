using System.Linq;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The hero screens, run from the town on the sample player's heroes, runes and items.</summary>
    public class HeroTests
    {
        const string View = "UI/Main/HeroPetProperty/";
        const string P = View + "Panels/Property/";

        static World InTown(out GameServer.Servers servers)
        {
            const string Init = "UI/Main/Cover/Account.Init/";
            var world = World.Cover(out servers);
            world.Run("type " + Init + "Account player1", "type " + Init + "Password 123456", "click " + Init + "Login");
            world.WaitFor(() => Shown("UI/Main/Cover/Account.Start"));
            world.Run("click UI/Main/Cover/Account.Start/Enter");
            world.WaitFor(() => World.Find("Town") != null);
            return world;
        }

        static bool Shown(string path)
        {
            return World.Find(path)?.activeInHierarchy == true;
        }

        static string Text(string path)
        {
            return World.Find<Text>(path).text;
        }

        static System.Text.Json.Nodes.JsonNode Sent(GameServer.Servers servers, string api)
        {
            lock (servers.Received)
                return servers.Received.LastOrDefault(r => (string)r["api"] == api);
        }

        [Fact]
        public void HeroDetailShowsItsTabsFitsRunesAndRanksUpWithTheResult()
        {
            var world = InTown(out var servers);
            using (servers)
            {
                // The panel is first shown for the role, then reused for the Archer.
                world.Run("open HeroPetProperty 1001", "wait 0.5", "open HeroPetProperty 2003", "wait 0.5");
                Assert.Equal(("Archer  +1", "L5", "10/100"), (Text(P + "Name"), Text(P + "Lv"), Text(P + "Exp/Text")));
                Assert.Equal("Might I", Text(P + "Runes/Rune1/Name"));
                Assert.Equal((true, true, false), (Shown(P + "Runes/Rune1/Cell/Add"), Shown(P + "Runes/Rune0/Cell/Icon"), Shown(P + "Runes/Rune3/Cell/Add")));
                Assert.True(Shown(View + "Tabs/Property/Red"));
                world.Run("click " + View + "Tabs/Skill");
                Assert.Equal("Slash L1", Text(View + "Panels/HeroSkill(Clone)/0"));
                Assert.False(Shown(P + "Name"));
                world.Run("click " + View + "Tabs/God");
                Assert.Equal(("+ x x", false), (Text(View + "Panels/HeroPetGod(Clone)/0"), Shown(View + "Panels/HeroSkill(Clone)")));
                world.Run("click " + View + "Tabs/Fetter");
                Assert.Equal("Hero+Archer HP:0.1", Text(View + "Panels/HeroPetFetter(Clone)/0"));
                world.Run("click " + View + "Tabs/Property", "wait 0.5", "click " + P + "WearRune");
                world.WaitFor(() => Shown(P + "RiseRune"));
                Assert.Equal("2003", Sent(servers, "Rune.EquipRune")["parms"]["pid"].ToString());
                Assert.NotNull(World.Find(P + "Runes/Rune1/Cell/WearRune(Clone)"));
                Assert.Null(World.Find(P + "Runes/Rune0/Cell/WearRune(Clone)"));
                world.Run("click " + P + "RiseRune");
                world.WaitFor(() => Shown("UI/Front/HeroPetRuneUpSucceed"));
                // The animations show the runes of the rank just done: the Archer's, not the role's.
                Assert.Equal(("HP+10", "r1"), (Text(P + "RuneTextAni/0"), World.Find<Image>(P + "RuneAni/0/CommonCell(Clone)/Icon").sprite.name));
                Assert.Equal("Archer+2", Text("UI/Front/HeroPetRuneUpSucceed/Name"));
                Assert.StartsWith("HP:300\nAttack:60", Text("UI/Front/HeroPetRuneUpSucceed/Before"));
                Assert.Equal(("Archer  +2", "Life III", true), (Text(P + "Name"), Text(P + "Runes/Rune0/Name"), Shown(P + "WearRune")));
            }
        }
    }
}
