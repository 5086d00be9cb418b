using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The fight's own rules that stand apart from GameInfo: the pause and the fight clock, the sides' rolls.</summary>
    public class FightRuleTests
    {
        [Fact]
        public void PauseHoldsWhileAnySourceIsOnAndFreezesTheFightClock()
        {
            var world = new World();
            bool? paused = null;
            int handles = 0;
            FightPause.Init(true);
            FightPause.onPause = p => paused = p;
            FightPause.onPauseHandle = p => handles++;
            // The clock stays at 0 until StartFight.
            world.Run("wait 1");
            Assert.Equal(0, FightPause.runTime);
            FightPause.StartFight();
            world.Run("wait 3");
            Assert.Equal(3, FightPause.runTime);
            // Two sources hold the pause. onPauseHandle fires only for the Handle source.
            FightPause.Pause(true, PauseType.Hit);
            FightPause.Pause(true, PauseType.Handle);
            Assert.True(paused);
            Assert.Equal(1, handles);
            world.Run("wait 2");
            // Handle still holds the pause after Hit is released, and the clock did not move
            // during the 2 s pause.
            FightPause.Pause(false, PauseType.Hit);
            Assert.True(FightPause.isPause);
            Assert.Equal(3, FightPause.runTime);
            // Resume clears every source at once, including Smoke set just before.
            FightPause.Pause(true, PauseType.Smoke);
            FightPause.Resume();
            Assert.False(FightPause.isPause);
            Assert.False(paused);
            Assert.Equal(1f, Time.timeScale);
            world.Run("wait 2");
            // 3 s before the pause plus 2 s after Resume gives 5.
            Assert.Equal(5, FightPause.runTime);
            // A fight that ends paused leaves the game running, and the next fight's clock starts at 0.
            FightPause.Pause(true);
            FightPause.Destroy();
            Assert.False(FightPause.isPause);
            FightPause.Init(true);
            FightPause.StartFight();
            Assert.Equal((1f, 0), (Time.timeScale, FightPause.runTime));
        }

        [Fact]
        public void SideListsEachRoleOnceAndAllFollowsAddsAndRemoves()
        {
            new World();
            var side = new SideStageObject();
            var hero = new GameObject("Hero").AddComponent<RoleBase>();
            var tower = new GameObject("Tower").AddComponent<RoleBase>();
            side.AddRole(hero);
            // The second add is a duplicate and must not be listed twice.
            side.AddRole(hero);
            side.AddBuilding(tower);
            side.AddTrap(new GameObject("Spikes").AddComponent<RoleBase>());
            // Traps are kept apart: All holds only roles and buildings.
            Assert.Equal(new[] { hero, tower }, side.All);
            side.Remove(hero);
            Assert.Equal(new[] { tower }, side.All);
            // Clear empties All but leaves TrapList as it was.
            side.Clear();
            Assert.Empty(side.All);
            Assert.Single(side.TrapList);
        }
    }
}
