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

        static bool Shown(string path)
        {
            // A path that is missing counts as hidden.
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
            var world = World.InTown(out var servers);
            using (servers)
            {
                // The panel is first shown for the role, then reused for the Archer.
                world.Run("open HeroPetProperty 1001", "wait 0.5", "open HeroPetProperty 2003", "wait 0.5");
                // The Archer: rank +1, level 5 with 10 of 100 exp, and able to level.
                Assert.Equal(("Archer  +1", "L5", "10/100", true), (Text(P + "Name"), Text(P + "Lv"), Text(P + "Exp/Text"), Shown(P + "Upgrade")));
                Assert.Equal("Might I", Text(P + "Runes/Rune1/Name"));
                // Slot 1 can take a rune, slot 0 already shows one, and slot 3 offers none.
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
                // The rune request names the hero shown, 2003.
                Assert.Equal("2003", Sent(servers, "Rune.EquipRune")["parms"]["pid"].ToString());
                // Only the slot just filled plays the wear effect.
                Assert.NotNull(World.Find(P + "Runes/Rune1/Cell/WearRune(Clone)"));
                Assert.Null(World.Find(P + "Runes/Rune0/Cell/WearRune(Clone)"));
                world.Run("click " + P + "RiseRune");
                world.WaitFor(() => Shown("UI/Front/HeroPetRuneUpSucceed"));
                // The animations show the runes of the rank just done: the Archer's, not the role's.
                Assert.Equal(("HP+10", "r1"), (Text(P + "RuneTextAni/0"), World.Find<Image>(P + "RuneAni/0/CommonCell(Clone)/Icon").sprite.name));
                Assert.Equal("Archer+2", Text("UI/Front/HeroPetRuneUpSucceed/Name"));
                Assert.StartsWith("HP:390\nAttack:85", Text("UI/Front/HeroPetRuneUpSucceed/Before"));
                Assert.Equal(("Archer  +2", "Life III", true), (Text(P + "Name"), Text(P + "Runes/Rune0/Name"), Shown(P + "WearRune")));
            }
        }

        [Fact]
        public void AnEmptyRuneSlotWhoseRuneIsNotInTheTableShowsNoHintAndTheSlotsAfterItShowTheirs()
        {
            var world = World.InTown(out var servers);
            using (servers)
            {
                // The fourth rune of rank 2, 24099, has no row.
                World.Rows("base_runeUpgrade", "id,name,quality,grow,type,gradeRune,runeNum",
                    new object[] { 2, "Rank 2", 1, 2, 1, "1_24011,1_24012,1_24013,1_24099,1_24015,1_24016", "1,1,1,1,1,2" });
                world.Run("open HeroPetProperty 2003", "wait 0.5");
                // That slot is left blank with no Add, and slot 4 still shows its own name.
                Assert.Equal(("", false, "Life II"), (Text(P + "Runes/Rune3/Name"), Shown(P + "Runes/Rune3/Cell/Add"), Text(P + "Runes/Rune4/Name")));
            }
        }

        [Fact]
        public void ExpBottlesRaiseTheHeroAndAreSentOnceOnCloseThenTheGrowResultShows()
        {
            const string Exp = "UI/Front/HeroUpExp/";
            var world = World.InTown(out var servers);
            using (servers)
            {
                world.Run("open HeroPetProperty 2003", "wait 0.5", "click " + P + "Upgrade", "wait 0.2");
                // Bottles 0 and 1 are held 3 and 1. Bottle 2 cannot be tapped.
                Assert.Equal(("L5", "10/100", "3", "1", false), (Text(Exp + "Exp/Lv"), Text(Exp + "Exp/Text"), Text(Exp + "Bottles/0/Num"), Text(Exp + "Bottles/1/Num"), World.Find<Button>(Exp + "Bottles/2").interactable));
                world.Run("click " + Exp + "Bottles/0");
                // One small bottle gives 50 exp: 10 becomes 60.
                Assert.Equal(("L5", "60/100"), (Text(Exp + "Exp/Lv"), Text(Exp + "Exp/Text")));
                world.Run("click " + Exp + "Bottles/0", "click " + Exp + "Bottles/1");
                // 10 + 50 + 50 + 150: levels 5 (100) and 6 (120) passed, 40 into level 7.
                Assert.Equal(("L7", "40/140", "1", "0"), (Text(Exp + "Exp/Lv"), Text(Exp + "Exp/Text"), Text(Exp + "Bottles/0/Num"), Text(Exp + "Bottles/1/Num")));
                Assert.NotNull(World.Find(Exp + "Model/UpLv(Clone)"));
                // Nothing is sent while bottles are used; the batch goes on close.
                Assert.Null(Sent(servers, "Pet.UpPetLv"));
                world.Run("click " + Exp + "Close");
                world.WaitFor(() => !Shown("UI/Front/HeroUpExp"));
                var sent = Sent(servers, "Pet.UpPetLv")["parms"];
                // Both bottle kinds go in one request: ids joined, counts 2 and 1 in the same
                // order.
                Assert.Equal(("2", "1000,1001", "2,1"), (sent["id"].ToString(), sent["iid"].ToString(), sent["num"].ToString()));
                lock (servers.Received)
                    Assert.Single(servers.Received, r => (string)r["api"] == "Pet.UpPetLv");
                Assert.Equal("L6", Text(P + "Exp/Lv"));

                world.Run("open HeroUpFosterSucceed 2003", "wait 0.2");
                const string Grow = "UI/Main/HeroUpFosterSucceed/Base/";
                // The values before the grow are the Archer's base ones.
                Assert.Equal("HP bonus:300.0\nAttack bonus:60.0\nP.Def bonus:5.0\nM.Def bonus:5.0", Text(Grow + "Before"));
                // Each value after is 1.2 times the one before: 300 to 360, 60 to 72, 5 to 6.
                Assert.Equal("360.0\n72.0\n6.0\n6.0", Text(Grow + "After"));
                Assert.Equal(("Slash", "A swift cut"), (Text(Grow + "Skill/Name"), Text(Grow + "Skill/Info")));
                world.Run("open HeroUpFosterSucceed 1001");
                // Opened for the role, the view shows no skill.
                Assert.False(Shown(Grow + "Skill"));
            }
        }

        [Fact]
        public void AGrowShowsItsCostsIsAskedForOnlyWhenTheyAreThereAndShowsItsGain()
        {
            const string Foster = View + "Panels/HeroPetFoster/";
            var world = World.InTown(out var servers);
            using (servers)
            {
                world.Run("open HeroPetProperty 2003", "wait 0.5", "click " + P + "Foster");
                // The Archer's next grow (2): 200 gold and a Wish Stone, of which he has 3.
                Assert.Equal(("3/1", "200", false, false), (Text(Foster + "Materials/0/Num"), Text(Foster + "Gold"), Shown(Foster + "Materials/1"), Shown(P + "Model")));
                world.Run("click " + Foster + "Grow");
                world.WaitFor(() => Shown("UI/Front/HeroUpFosterSucceed"));
                // The grow is sent once the costs are there.
                Assert.Equal("2", Sent(servers, "Pet.UpPetGrow")["parms"]["id"].ToString());
                // His base 300 hp and 60 attack raised by 1.5 instead of 1.2.
                Assert.StartsWith("HP: +90\nAttack: +18", Text("UI/Front/HeroUpFosterSucceed/Base/Gain"));
                // The grow after (3) takes 20 of his cards, and he has 8.
                Assert.Equal("<color=red>8</color>/20", Text(Foster + "Materials/0/Num"));
                world.Run("click " + Foster + "Grow");
                world.WaitFor(() => Shown("UI/Front/TipGoto"));
                // Missing cards give a tip, and no second grow request is sent.
                Assert.Equal("Not enough materials", Text("UI/Front/TipGoto/Info"));
                lock (servers.Received)
                    Assert.Single(servers.Received, r => (string)r["api"] == "Pet.UpPetGrow");
                world.Run("click " + Foster + "Close", "wait 0.5");
                // 450 hp from his grow, 10 from his rune.
                Assert.Equal(("460", "450", true), (Text(P + "Info/Hp"), Text(P + "Info/HpUp"), Shown(P + "Model")));
                // Shown again, the card cost opens one tip a tap.
                world.Run("click " + P + "Foster", "click " + Foster + "Materials/0/CommonCell(Clone)");
                Assert.Single(World.Find("UI/Front/TipUp").GetComponentsInChildren<Tip>());
            }
        }

        [Fact]
        public void MainCharacterTabsShowHisValuesGearAndSkillsWithATipAndHeroDotsFollowHisMeans()
        {
            const string Role = "UI/Main/HeroUpgradeMainRole/";
            var world = World.InTown(out var servers);
            using (servers)
            {
                world.Run("open HeroUpgradeMainRole", "wait 0.2");
                // The role: level 12, power 872 and attack gain 20.
                Assert.Equal(("Hero", "L12", "872", "20"), (Text(Role + "Container/HeroPropertyMainRole(Clone)/Name"), Text(Role + "Container/HeroPropertyMainRole(Clone)/Lv"),
                    Text(Role + "Container/HeroPropertyMainRole(Clone)/Power"), Text(Role + "Container/HeroPropertyMainRole(Clone)/Info/AttackUp")));
                // The tab being shown cannot be tapped again.
                Assert.False(World.Find<Button>(Role + "Tabs/Property").interactable);
                world.Run("click " + Role + "Tabs/Equip");
                Assert.Equal("Sword L4", Text(Role + "Container/HeroEquip(Clone)/0"));
                world.Run("click " + Role + "Tabs/Skill");
                Assert.Equal((false, true), (Shown(Role + "Container/HeroEquip(Clone)"), Shown(Role + "Container/HeroSkillMainRole(Clone)/0")));
                world.Run("click " + Role + "Container/HeroSkillMainRole(Clone)/0");
                Assert.Equal(("Slash L3", "A swift cut"), (Text(Role + "TipSkillInfo(Clone)/Name"), Text(Role + "TipSkillInfo(Clone)/Info")));
                world.Run("click " + Role + "HideTip");
                Assert.False(Shown(Role + "TipSkillInfo(Clone)"));
                world.Run("click " + Role + "Tabs/Equip", "click " + Role + "Close", "wait 0.1");
                // Closing removes the view outright, not just hides it.
                Assert.True(World.Find(Role.TrimEnd('/')) == null);

                // The Archer: below the role's level with bottles, no skill scroll, his next grow's level and costs met.
                world.Run("open HeroUpgrade 2003");
                Assert.Equal((true, false, true), (Shown("UI/Main/HeroUpgrade/Level/Red"), Shown("UI/Main/HeroUpgrade/Skill/Red"), Shown("UI/Main/HeroUpgrade/Grow/Red")));
                // The role is at his own level.
                world.Run("open HeroUpgrade 1001");
                Assert.False(Shown("UI/Main/HeroUpgrade/Level/Red"));
                // Closed, it leaves no hero behind for the exp view.
                world.Run("click UI/Main/HeroUpgrade/Close", "open HeroPetProperty 2003", "wait 0.5", "click " + P + "Upgrade");
                Assert.Equal("L5", Text("UI/Front/HeroUpExp/Exp/Lv"));
            }
        }
    }
}
