using System.Linq;
using Battle;
using Battle.Enum;
using DarkTonic.MasterAudio;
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
        /// wolves (of that hp) and a fight of the given waves, with its tune (Forest), typed in.</summary>
        static World TestFight(string waves, string heroes = "1001_1_1,2003_1_1", int wolfHp = 100, string data = null)
        {
            var world = new World("fightTest");
            DataPort.Reset();
            GameInfo.isLoadFight = GameInfo.isStartFight = false;
            InGameManager._EditorTest = true;
            MasterAudio.Played.Clear();
            World.Rows("base_pet", "id,name,career,urlSwf,hp,atk,defW,defM,mov,hitRecover", new object[] { 1001, "Hero", 1, "Hero", 500, 40, 10, 10, 4, 1 }, new object[] { 2003, "Archer", 2, "Archer", 300, 60, 5, 5, 5, 1 });
            World.Rows("base_grow", "id,phase,grow,phaseUp,growUp", new object[] { 1, 1, 0, 1, 1 });
            World.Rows("base_enemy", "id,name,carrer,urlSwf,hp,atk,defW,defM,mov,hitRecover", new object[] { 70001, "Wolf", 2, "Wolf", wolfHp, 10, 5, 5, 3, 2 });
            world.Run("type TestUI/Scene Scene_Fight_1", "type TestUI/Role " + heroes, "type TestUI/Enemy 70001_1_1",
                "type TestUI/EnemyData " + (data ?? "{\"bgm\":\"Forest\",\"awards\":[\"gold:100_2_3\"],\"wave\":[" + waves + "]}"), "click TestUI/OK");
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
            RoleBase[] wolves = Roles("Wolf");
            Assert.Equal(2, wolves.Length);
            // The clock runs from the start; paused, it and the roles stand still until the pause is tapped again.
            world.Run("wait 1", "click " + UI + "Pause");
            (string, Vector3) paused = (World.Text(UI + "Time"), wolves[0].m_transform.position);
            world.Run("wait 2");
            Assert.Equal(paused, (World.Text(UI + "Time"), wolves[0].m_transform.position));
            world.Run("click " + UI + "Pause", "wait 1");
            Assert.NotEqual(paused.Item1, World.Text(UI + "Time"));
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
            // The wolves stood on the fight's ground, which made their bodies solid, and the archer's arrow
            // went on the first it met.
            Assert.All(wolves, w => Assert.False(w.m_transform.Find("Body").GetComponent<Collider2D>().isTrigger));
            Assert.Null(World.Find("Archer_1(Clone)/Arrow"));
            // Each wolf drops 2 coins of 50 ("gold:100_2_3"), which land and are picked up, and the top bar counts them.
            world.Run("wait 6");
            Assert.Equal(4, coins);
            Assert.Equal(("1/1", "200"), (World.Text(UI + "Top/Wave"), World.Text(UI + "Top/Golds")));
            Assert.Equal(0, DorpGoods.totGoodsControList.Count(c => c.transform.localScale.x == 1));
            Assert.True(InGameComboManager.I.comboTimes == 0 && !InGameComboManager.I.animator.gameObject.activeSelf);
        }
    
        [Fact]
        public void WavesComePartByPartWithTheirBannersTunesAndTheBossBar()
        {
            const string Wolf = @"{""eid"":70001,""urlSwf"":""Wolf"",""num"":1";
            var world = TestFight("{\"enemys\":[" + Wolf + "}]},{\"enemys\":[" + Wolf + @",""appearTip"":""Next""}," + Wolf + @",""delay"":1,""appearTip"":""Go""}]},"
                + @"{""bgm"":""Boss"",""enemys"":[" + Wolf + @",""appearTip"":""Next"",""hpTopBar"":1}]}");
            System.Func<int> wolves = () => GameInfo.listAllRole.Count(r => r.name == "Wolf(Clone)");
            Assert.Equal(1, wolves());
            world.WaitFor(() => wolves() == 2, 30);
            // The second wave's banner shows its number, and its first part comes once the banner ends.
            Assert.Equal("2", World.Find<TextMesh>("FightWaveTip/fx_boshu(Clone)/Num").text);
            Assert.Equal(1, FightWaveManager.I.curWave);
            // Its second part, a second later, has the Go banner.
            world.WaitFor(() => wolves() == 3, 30);
            Assert.NotNull(World.Find("FightWaveTip/Go(Clone)"));
            // The third wave's banner is the second of its kind: it shows again, and its wolf comes once it ends.
            world.WaitFor(() => FightWaveManager.I.curWave == 2, 30);
            world.Run("wait 0.5");
            Assert.Equal((true, "3", 3), (World.Find("FightWaveTip/fx_boshu(Clone)").activeInHierarchy, World.Find<TextMesh>("FightWaveTip/fx_boshu(Clone)/Num").text, wolves()));
            world.WaitFor(() => wolves() == 4);
            // That wolf has the boss bar, whose hp falls with its own.
            Assert.Equal("Wolf", World.Text(UI + "Bossinfo(Clone)/Name"));
            world.WaitFor(() => GameInfo.isFightEnd, 60);
            Assert.True(GameInfo.isWin);
            Assert.Equal(0f, World.Find<Slider>(UI + "Bossinfo(Clone)/Hp").value);
            // The fight's tune plays from its start, the third wave's as it comes.
            Assert.Equal(new[] { "Forest", "Boss" }, MasterAudio.Played);
        }
    
        [Fact]
        public void ALayerBannerHoldsTheNextPartUntilItEnds_AndABannerShownAsAnotherEndsReportsItsOwnEnd()
        {
            // The hero alone, who does nothing unless told, and one wave: a wolf under the Layer banner (a second long), another 0.3 s later.
            const string Wolf = @"{""eid"":70001,""urlSwf"":""Wolf"",""num"":1";
            var world = TestFight("{\"enemys\":[" + Wolf + @",""appearTip"":""Layer""}," + Wolf + @",""delay"":0.3}]}", "1001_1_1", 1000);
            world.WaitFor(() => Roles("Wolf").Length == 2, 3);
            bool reported = false;
            FightWaveTip.I.View(new WaveTipVo_go(), () => FightWaveTip.I.View(new WaveTipVo_sneak(), () => reported = true));
            world.WaitFor(() => reported, 3);
        }

        [Fact]
        public void ACoinPutBackOrDeletedOnItsWayToTheCounterGoesNoFurther()
        {
            var world = TestFight(@"{""enemys"":[{""eid"":70001,""urlSwf"":""Wolf""}]}", "1001_1_1", 1000);
            Transform container = World.Find(UI + "Container").transform;
            string golds = World.Text(UI + "Top/Golds");
            var coins = new System.Collections.Generic.List<GoodsController>();
            foreach (bool delete in new[] { false, true })
            {
                // One coin of 100, which lands and then flies to the counter.
                DorpGoods.DorpGoodsInIt("gold:100_1_2", Roles("Wolf")[0].m_transform.position);
                GoodsController coin = DorpGoods.totGoodsControList.Last();
                world.WaitFor(() => coin.transform.parent == container);
                if (delete)
                    coin.delet();
                else
                    coin.Cache();
                coins.Add(coin);
            }
            Vector3 at = coins[1].transform.localPosition;
            world.Run("wait 2");
            Assert.Equal((golds, Vector3.zero, at), (World.Text(UI + "Top/Golds"), coins[0].transform.localScale, coins[1].transform.localPosition));
        }

        const string Fight = "InGameManager(Clone)/FightUI/", Result = Fight + "FightResultCommon(Clone)/Buttons/";

        /// <summary>The sample player, still in the tutorial (teachID 2), logs in and enters its fight, the first
        /// stage (1011); the server's replies and the sample rows as the test's SQL changes them first.</summary>
        static World Tutorial(out GameServer.Servers servers, System.Action<System.Text.Json.Nodes.JsonNode> replies, params string[] sql)
        {
            const string Init = "UI/Main/Cover/Account.Init/";
            MasterAudio.Played.Clear();
            var world = World.Cover(out servers, r =>
            {
                r["Main.test"]["user"]["teachID"] = 2;
                replies?.Invoke(r);
            });
            World.Rows("base_artifact", "id,name,param,content", new object[] { 2, "Wolf Fang", 1011, "A fang wakes\nIt is yours" });
            foreach (string statement in sql)
                Singleton.Instance.DBH.dbManager.dbManager.Execute(statement);
            Language.Destroy();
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
                // The stage's tune (base_copy.bgm) plays.
                Assert.Equal(new[] { "ForestRoad" }, MasterAudio.Played);
                // The player's hero waits for him, until he lets it fight on its own.
                world.Run("wait 1");
                Assert.Equal("Idle", Roles("Hero_1")[0].currentStatus);
                world.Run("click " + Fight + "Auto");
                world.WaitFor(() => World.Find("Artifact(Clone)") != null, 60);
                Assert.True(GameInfo.isWin);
                Assert.Equal(("A fang wakes", "It is yours"), (World.Find<Text>("Artifact(Clone)/Text0").text, World.Find<Text>("Artifact(Clone)/Text1").text));
                world.Run("wait 4", "click Artifact(Clone)");
                world.WaitFor(() => World.Find(Result + "B0") != null);
                Assert.Null(World.Find("Artifact(Clone)"));
                // Its next stage is not reached: again, the copies and the town.
                Assert.Equal(new[] { true, true, true, false }, new[] { "B0", "B1", "B2", "B3" }.Select(b => World.Find(Result + b).activeSelf));
                world.Run("click " + Result + "B2");
                world.WaitFor(() => World.Find("Town") != null);
                Assert.Null(World.Find("InGameManager(Clone)"));
                Assert.False(GameInfo.isLoadFight);
                // The town comes with its menus.
                Assert.NotNull(World.Find("UI/Main/Menu/SuperEquip"));
            }
        }

        [Fact]
        public void AWonStageOffersTheNextOnceReached_WhoseFightComesWithoutTheOldRoles()
        {
            var world = Tutorial(out var servers, r => r["Main.test"]["user_copy"].AsArray().Add(System.Text.Json.Nodes.JsonNode.Parse("{\"id\":1012}")),
                "INSERT INTO base_copy (id, name, fid) VALUES (1012, 'Forest Edge', 1)");
            using (servers)
            {
                RoleBase hero = Roles("Hero_1")[0];
                world.Run("click " + Fight + "Auto");
                world.WaitFor(() => World.Find(Result + "B3") != null, 60);
                Assert.True(World.Find(Result + "B3").activeSelf);
                Assert.Equal("Next", World.Text(Result + "B0/Label"));
                world.Run("click " + Result + "B0");
                Assert.Equal("Forest Edge", World.Text("UI/Main/ReadyFight/Name"));
                world.Run("click UI/Main/ReadyFight/Fight");
                world.WaitFor(() => GameInfo.isStartFight && hero == null, 20);
                Assert.Equal("1012", World.Sent(servers, "Copy.GoFight", out _)["cid"].ToString());
                Assert.Equal("Forest Edge", GameInfo.fightSType.fightStartCommon.name);
                Assert.Single(Roles("Hero_1"));
                Assert.Equal(2, Roles("Wolf").Length);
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
            Tutorial(out var servers, null, "UPDATE base_copy SET part = 5 WHERE id = 1011");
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
            // Left to fight, the hero's own attack (his layout's attackHit) knocks the wolf back and up; then he stops.
            world.Run("wait 0.5", "click " + UI + "Auto");
            Vector3 start = wolf.m_transform.position;
            world.WaitFor(() =>
            {
                if (wolf.currentStatus != "KnockBack2")
                    start = wolf.m_transform.position;
                return wolf.currentStatus == "KnockBack2";
            });
            world.Run("click " + UI + "Auto");
            Assert.True(wolf.Data.hp < 1000);
            var states = new System.Collections.Generic.List<string>();
            float top = start.y, far = 0f;
            world.WaitFor(() =>
            {
                top = Mathf.Max(top, wolf.m_transform.position.y);
                far = Mathf.Max(far, Mathf.Abs(wolf.m_transform.position.x - start.x));
                if (states.LastOrDefault() != wolf.currentStatus)
                    states.Add(wolf.currentStatus);
                return wolf.currentStatus == "Run" || wolf.currentStatus == "Attack1";
            }, 10);
            Assert.True(top > start.y + 1f, top + " " + start.y + " " + wolf.m_transform.position.x + " " + start.x + " " + string.Join(",", states));
            Assert.True(far > 0.5f);
            Assert.Equal(new[] { "KnockBack2", "StandUp2" }, states.Take(2));
            // It floats back up to where it stood.
            world.WaitFor(() => Mathf.Abs(wolf.m_transform.position.y - start.y) < 0.05f);
            // A plain hit staggers it, and for its recover time the next one hurts but throws nothing.
            var light = new Hit();
            Assert.True(wolf.GetHit(hero, light, wolf.ActorCenter, Quaternion.identity).isPlayAnimation);
            Assert.Equal("Hit1", wolf.currentStatus);
            float hp = wolf.Data.hp;
            var hit = new Hit { hitAnimation = HitAnimation.KnockBack, hitStrength = HitStrengh.Heavy };
            var result = wolf.GetHit(hero, hit, wolf.ActorCenter, Quaternion.identity);
            Assert.True(result.isArmor && !result.isPlayAnimation);
            Assert.True(wolf.Data.hp < hp);
            // A knock-back that kills it as it stands up throws it once more, and it dies where it lands.
            world.Run("wait 2.5");
            wolf.GetHit(hero, hit, wolf.ActorCenter, Quaternion.identity);
            world.WaitFor(() => wolf.currentStatus == "StandUp2");
            wolf.Data.hp = 1;
            wolf.GetHit(hero, hit, wolf.ActorCenter, Quaternion.identity);
            world.WaitFor(() => wolf.IsInDie);
        }
    
        [Fact]
        public void ALiftThatClearsTheSidewaysPushThrowsTheRoleUpWithoutKnockingItBack()
        {
            var world = TestFight(@"{""enemys"":[{""eid"":70001,""urlSwf"":""Wolf""}]}", "1001_1_1", 1000);
            world.Run("wait 0.5");
            RoleBase wolf = Roles("Wolf")[0];
            // A light hit's force of 60 for 0.1 s lifts it for over a second, and nothing pushes it sideways.
            var lift = new Hit { resetPreviousXPush = true, pushForce = new com.ootii.Physics.Force { Value = new Vector3(0, 60, 0), Duration = 0.1f } };
            wolf.GetHit(Roles("Hero_1")[0], lift, wolf.ActorCenter, Quaternion.identity);
            Assert.Equal("AirHit1", wolf.currentStatus);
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
    }
}
