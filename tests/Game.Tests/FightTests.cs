using System.Linq;
using Battle;
using Battle.Enum;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The battle scene: the test fight, a copy fight from the game, waves, hits, the combo,
    /// damage numbers, loot, the result and the way back.</summary>
    public class FightTests
    {
        const string UI = "InGameManager/FightUI/";
        const string Wolves = @"{""eid"":70001,""urlSwf"":""Wolf"",""awards"":0,""num"":2}";

        /// <summary>The test screen with the heroes (the Hero and the Archer, unless others are given), the
        /// wolves (of that hp) and a fight of the given waves typed in.</summary>
        static World TestFight(string waves, string heroes = "1001_1_1,2003_1_1", int wolfHp = 100, string data = null)
        {
            var world = new World("fightTest");
            DataPort.Reset();
            GameInfo.isLoadFight = GameInfo.isStartFight = false;
            InGameManager._EditorTest = true;
            World.Rows("base_pet", "id,name,career,urlSwf,hp,atk,defW,defM,mov,hitRecover", new object[] { 1001, "Hero", 1, "Hero", 500, 40, 10, 10, 4, 1 }, new object[] { 2003, "Archer", 2, "Archer", 300, 60, 5, 5, 5, 1 });
            World.Rows("base_grow", "id,phase,grow,phaseUp,growUp", new object[] { 1, 1, 0, 1, 1 });
            World.Rows("base_enemy", "id,name,carrer,urlSwf,hp,atk,defW,defM,mov,hitRecover", new object[] { 70001, "Wolf", 2, "Wolf", wolfHp, 10, 5, 5, 3, 2 });
            world.Run("type TestUI/Scene Scene_Fight_1", "type TestUI/Role " + heroes, "type TestUI/Enemy 70001_1_1",
                "type TestUI/EnemyData " + (data ?? "{\"awards\":[\"gold:1_2_3\"],\"wave\":[" + waves + "]}"), "click TestUI/OK");
            world.WaitFor(() => GameInfo.isStartFight);
            return world;
        }

        static RoleBase[] Roles(string name)
        {
            return Object.FindObjectsOfType<RoleBase>().Where(r => r.name == name + "(Clone)").ToArray();
        }

        [Fact]
        public void TheTestFightIsBuiltFromTheTypedFieldsAndRunsToItsResultWithNumbersComboAndCoins()
        {
            var world = TestFight("{\"enemys\":[" + Wolves + "]}");
            Assert.Equal("Scene_Fight_1", TextData.obj.nameSecen);
            Assert.Single(Roles("Hero_1"));
            Assert.Single(Roles("Archer_1"));
            Assert.Equal(2, Roles("Wolf").Length);
            int combo = 0, coins = 0;
            world.WaitFor(() =>
            {
                combo = Mathf.Max(combo, InGameComboManager.I.comboTimes);
                coins = Mathf.Max(coins, DorpGoods.totGoodsControList.Count(c => c.transform.localScale.x == 1));
                return World.Find(UI + "FightResultCommon(Clone)") != null;
            }, 60);
            Assert.True(combo > 1);
            Assert.True(World.Find(UI + "FightResultCommon(Clone)/Win").activeSelf);
            Assert.False(World.Find(UI + "FightResultCommon(Clone)/Lose").activeSelf);
            Assert.Contains(World.Find(UI + "Container").GetComponentsInChildren<HurtNumber>(), n => int.TryParse(n.GetComponent<Text>().text, out int hurt) && hurt > 0);
            Assert.All(Roles("Wolf"), r => Assert.True(r.IsDie));
            // Each wolf drops 2 coins ("gold:1_2_3"), which land and are picked up.
            world.Run("wait 6");
            Assert.Equal(4, coins);
            Assert.Equal(0, DorpGoods.totGoodsControList.Count(c => c.transform.localScale.x == 1));
            Assert.True(InGameComboManager.I.comboTimes == 0 && !InGameComboManager.I.animator.gameObject.activeSelf);
        }
    
        [Fact]
        public void WavesComePartByPartWithTheirBanners()
        {
            const string Wolf = @"{""eid"":70001,""urlSwf"":""Wolf"",""num"":1";
            var world = TestFight("{\"enemys\":[" + Wolf + "}]},{\"enemys\":[" + Wolf + @",""appearTip"":""Next""}," + Wolf + @",""delay"":1,""appearTip"":""Go""}]}");
            System.Func<int> wolves = () => GameInfo.listAllRole.Count(r => r.name == "Wolf(Clone)");
            Assert.Equal(1, wolves());
            world.WaitFor(() => wolves() == 2, 30);
            // The second wave's banner shows its number, and its first part comes once the banner ends.
            Assert.Equal("2", World.Find<TextMesh>("FightWaveTip/fx_boshu(Clone)/Num").text);
            Assert.Equal(1, FightWaveManager.I.curWave);
            // Its second part, a second later, has the Go banner.
            world.WaitFor(() => wolves() == 3, 30);
            Assert.NotNull(World.Find("FightWaveTip/Go(Clone)"));
            world.WaitFor(() => GameInfo.isFightEnd, 60);
            Assert.True(GameInfo.isWin);
        }
    
        const string Fight = "InGameManager(Clone)/FightUI/";

        /// <summary>The sample player, new to the game (his replies changed by the test, if given), logs in and
        /// his tutorial fight (copy 1011) starts, on the sample rows changed by the SQL given.</summary>
        static World Tutorial(out GameServer.Servers servers, System.Action<System.Text.Json.Nodes.JsonNode> replies, params string[] sql)
        {
            const string Init = "UI/Main/Cover/Account.Init/";
            var world = World.Cover(out servers, r =>
            {
                r["Main.test"]["user"]["teachID"] = 2;
                replies?.Invoke(r);
            });
            World.Rows("base_artifact", "id,name,param,content", new object[] { 2, "Wolf Fang", 1011, "A fang wakes\nIt is yours" });
            foreach (string statement in sql)
                Singleton.Instance.DBH.dbManager.dbManager.Execute(statement);
            world.Run("type " + Init + "Account player1", "type " + Init + "Password 123456", "click " + Init + "Login");
            world.WaitFor(() => World.Find("UI/Main/Cover/Account.Start")?.activeInHierarchy == true);
            world.Run("click UI/Main/Cover/Account.Start/Enter");
            world.WaitFor(() => GameInfo.isStartFight && World.Find(Fight + "Auto") != null, 20);
            return world;
        }

        [Fact]
        public void TheTutorialFightOfTheLoginRunsOnAutoShowsTheArtifactItUnlocksAndGoesBackToTheTown()
        {
            var world = Tutorial(out var servers, null);
            using (servers)
            {
                Assert.Single(Roles("Hero_1"));
                Assert.Equal(2, Roles("Wolf").Length);
                // The player's hero waits for him, until he lets it fight on its own.
                world.Run("wait 1");
                Assert.Equal("Idle", Roles("Hero_1")[0].curretStuts);
                world.Run("click " + Fight + "Auto");
                world.WaitFor(() => World.Find("Artifact(Clone)") != null, 60);
                Assert.True(GameInfo.isWin);
                Assert.Equal(("A fang wakes", "It is yours"), (World.Find<Text>("Artifact(Clone)/Text0").text, World.Find<Text>("Artifact(Clone)/Text1").text));
                world.Run("wait 4", "click Artifact(Clone)");
                world.WaitFor(() => World.Find(Fight + "FightResultCommon(Clone)") != null);
                Assert.Null(World.Find("Artifact(Clone)"));
                Assert.Equal(new[] { true, true, true }, new[] { "B0", "B1", "B2" }.Select(b => World.Find(Fight + "FightResultCommon(Clone)/Buttons/" + b).activeSelf));
                world.Run("click " + Fight + "FightResultCommon(Clone)/Buttons/B2");
                world.WaitFor(() => World.Find("Town") != null);
                Assert.Null(World.Find("InGameManager(Clone)"));
                Assert.False(GameInfo.isLoadFight);
            }
        }
    
        [Fact]
        public void AHitsDamageTakesTheRolesValuesFromTheirRows_CritAndMissFromTheEquipment_TheDefenceByTheHitsKind()
        {
            // The hero wears a fang that gives a sure crit at twice the damage, and a sure dodge; the wolf's magic defence is 25.
            var world = Tutorial(out var servers, r => r["Main.test"]["user_equip"][0]["eid"] = 502,
                "INSERT INTO base_equip (id, name, career, type, quality, property) VALUES (502, 'Fang', 1, 1, 1, '{\"attack\":20,\"critRate\":1,\"critDamageRate\":2,\"missRate\":1}')",
                "UPDATE base_enemy SET hp = 1000, defM = 25 WHERE id = 70001");
            using (servers)
            {
                RoleBase hero = Roles("Hero_1")[0], wolf = Roles("Wolf")[0];
                int atk = (int)hero.Data.property.attack;
                foreach (var (kind, def) in new[] { (HitType.Physical, 5), (HitType.Magic, 25) })
                {
                    float hp = wolf.Data.hp;
                    wolf.GetHit(hero, new Hit { hitType = kind }, wolf.ActorCenter, Quaternion.identity);
                    Assert.InRange(hp - wolf.Data.hp, (atk - def) * 2, (atk - def) * 2 * 1.2f);
                }
                // The wolves' hits all miss the hero.
                hero.GetHit(wolf, new Hit(), hero.ActorCenter, Quaternion.identity);
                world.Run("wait 3");
                Assert.Equal(hero.Data.maxHp, hero.Data.hp);
                Assert.Contains(World.Find(Fight + "Container").GetComponentsInChildren<HurtNumber>(), n => n.GetComponent<Text>().text == "P");
            }
        }

        [Fact]
        public void TheControlledHeroKeepsTheValuesThatThePowerRuleGaveHim()
        {
            // The tutorial stage as one of a later part, where the player's side, weaker than the stage's advice, is held down.
            var world = Tutorial(out var servers, null, "UPDATE base_copy SET part = 5 WHERE id = 1011",
                "INSERT INTO base_gameConfig (id, name, value) VALUES (9001, 'RATIO2_ATK_FIGHT', '2'), (9002, 'RATIO_ATK_FIGHT', '0.5')");
            using (servers)
            {
                FightRoleVo hero = FightEntrance.MainPlayer.Data;
                Assert.True(hero.controlRole);
                Assert.True(hero.maxHp < hero.propertyOrg.hp / 2);
                Assert.Equal(hero.propertyOrg.attack * hero.maxHp / hero.propertyOrg.hp, hero.property.attack, 3);
                Assert.Equal(hero.maxHp, hero.hp);
            }
        }

        [Fact]
        public void TheSecondFightOfAChainedStageStartsWithTheHeroesOfTheFirst()
        {
            // The waves name no role: the wolves take theirs from their row.
            var world = TestFight(null, data: @"[{""wave"":[{""enemys"":[{""eid"":70001}]}]},{""wave"":[{""enemys"":[{""eid"":70001,""num"":2}]}]}]");
            world.Run("click " + UI + "Auto");
            world.WaitFor(() => FightTypeFights.curFightId == 1 && GameInfo.isStartFight, 60);
            Assert.Equal(2, GameInfo.listRole.Count(r => r.hp > 0));
            Assert.Equal(2, Roles("Hero_1").Concat(Roles("Archer_1")).Count(r => r.valid));
            world.WaitFor(() => GameInfo.isFightEnd, 60);
            Assert.True(GameInfo.isWin);
        }

        [Fact]
        public void AHitPushesLiftsAndStunsUntilTheRoleStandsUpAndAnotherInItsRecoverWindowOnlyHurts()
        {
            // The player's hero alone, who does nothing unless told, against one wolf.
            var world = TestFight(@"{""enemys"":[{""eid"":70001,""urlSwf"":""Wolf""}]}", "1001_1_1", 1000);
            RoleBase hero = Roles("Hero_1")[0], wolf = Roles("Wolf")[0];
            world.Run("wait 0.5");
            Vector3 start = wolf.m_transform.position;
            var hit = new Hit { hitAnimation = HitAnimation.KnockBack, hitStrength = HitStrengh.Heavy };
            hit.pushForce.Type = ForceMode.Impulse;
            hit.pushForce.Value = new Vector3(3, 6, 0);
            var result = wolf.GetHit(hero, hit, wolf.ActorCenter, Quaternion.identity);
            Assert.True(result.isHit && result.isAirHit && result.isPlayAnimation && !result.isArmor);
            Assert.Equal("KnockBack2", wolf.curretStuts);
            Assert.True(wolf.Data.hp < 1000);
            var states = new System.Collections.Generic.List<string>();
            float top = start.y;
            world.WaitFor(() =>
            {
                top = Mathf.Max(top, wolf.m_transform.position.y);
                if (states.LastOrDefault() != wolf.curretStuts)
                    states.Add(wolf.curretStuts);
                return wolf.curretStuts == "Run" || wolf.curretStuts == "Attack1";
            }, 10);
            Assert.True(top > start.y + 1f, top + " " + start.y + " " + wolf.m_transform.position.x + " " + start.x + " " + string.Join(",", states));
            Assert.True(wolf.m_transform.position.x > start.x + 1f);
            Assert.Equal(new[] { "KnockBack2", "StandUp2" }, states.Take(2));
            // It floats back up to where it stood.
            world.WaitFor(() => Mathf.Abs(wolf.m_transform.position.y - start.y) < 0.05f);
            // A plain hit staggers it, and for its recover time the next one hurts but throws nothing.
            var light = new Hit();
            Assert.True(wolf.GetHit(hero, light, wolf.ActorCenter, Quaternion.identity).isPlayAnimation);
            Assert.Equal("Hit1", wolf.curretStuts);
            float hp = wolf.Data.hp;
            result = wolf.GetHit(hero, hit, wolf.ActorCenter, Quaternion.identity);
            Assert.True(result.isArmor && !result.isPlayAnimation);
            Assert.True(wolf.Data.hp < hp);
        }
    
        [Fact]
        public void InASwitchFightTheBarShowsEachHeroAndATapSwitchesToOneAfterTheCooldown()
        {
            GameInfo.changePlayTest = true;
            try
            {
                var world = TestFight("{\"enemys\":[" + Wolves + "]}");
                const string Bar = UI + "ChangeBar/";
                Assert.True(World.Find(Bar + "Cell0").activeSelf && World.Find(Bar + "Cell1").activeSelf);
                Assert.False(World.Find(Bar + "Cell2").activeSelf);
                RoleBase hero = Roles("Hero_1")[0], archer = Roles("Archer_1")[0];
                Assert.Equal(hero, FightEntrance.MainPlayer);
                world.Run("click " + Bar + "Cell1");
                Assert.Equal(archer, FightEntrance.MainPlayer);
                Assert.False(hero.gameObject.activeSelf);
                Assert.Equal("3", World.Find<Text>(Bar + "Cell0/Cd").text);
                // Cooling down, a tap does nothing.
                world.Run("click " + Bar + "Cell0");
                Assert.Equal(archer, FightEntrance.MainPlayer);
                world.Run("wait 3", "click " + Bar + "Cell0");
                Assert.Equal(hero, FightEntrance.MainPlayer);
                Assert.Equal(archer.m_transform.position.x, hero.m_transform.position.x);
            }
            finally
            {
                GameInfo.changePlayTest = false;
            }
        }

        [Fact]
        public void AnEnemyEnteringTheGroundTurnsSolidAndABulletGoesOnTheFirstEnemyItMeets()
        {
            var world = new World("fightTest");
            var ground = new GameObject("Ground");
            ground.AddComponent<BoxCollider2D>().isTrigger = true;
            ground.AddComponent<GrondOnCollision>();
            var bullet = new GameObject("Bullet");
            bullet.transform.position = new Vector3(5, 0, 0);
            bullet.AddComponent<BoxCollider2D>().isTrigger = true;
            bullet.AddComponent<BulletOnCollision>();
            var enemy = new GameObject("Enemy") { layer = LayerMask.NameToLayer("Enemy") };
            enemy.transform.position = new Vector3(0, 3, 0);
            var body = enemy.AddComponent<BoxCollider2D>();
            body.isTrigger = true;
            world.Run("wait 0.1");
            Assert.True(body.isTrigger);
            enemy.transform.position = new Vector3(0.5f, 0, 0);
            world.Run("wait 0.1");
            Assert.False(body.isTrigger);
            Assert.NotNull(World.Find("Bullet"));
            enemy.transform.position = new Vector3(5, 0.5f, 0);
            world.Run("wait 0.1");
            Assert.Null(World.Find("Bullet"));
        }
    }
}
