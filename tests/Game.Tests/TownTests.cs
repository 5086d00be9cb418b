using System.Linq;
using System.Text.Json.Nodes;
using DarkTonic.MasterAudio;
using SJD2.Walk;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The town, its world map and a new player's intro, reached from the cover scene by typed input.</summary>
    public class TownTests
    {
        /// <summary>
        /// Path prefix of the login form on the cover scene. Each typed or clicked control is
        /// appended to it.
        /// </summary>
        const string Init = "UI/Main/Cover/Account.Init/";
        const string Map = "UI/Main/SelectMap/";

        /// <summary>
        /// Logs player1 in from the cover scene and presses Enter. The caller owns the returned
        /// servers and disposes them. The replies hook can change the server's answers before the
        /// world runs.
        /// </summary>
        static World Enter(out GameServer.Servers servers, System.Action<JsonNode> replies = null)
        {
            Language.Destroy();
            var world = World.Cover(out servers, replies);
            world.Run("type " + Init + "Account player1", "type " + Init + "Password 123456", "click " + Init + "Login");
            world.WaitFor(() => World.Find("UI/Main/Cover/Account.Start")?.activeInHierarchy == true);
            // Cleared after login and just before Enter, so Played holds only the sounds that
            // follow entering.
            MasterAudio.Played.Clear();
            world.Run("click UI/Main/Cover/Account.Start/Enter");
            return world;
        }

        static JsonNode[] Sent(GameServer.Servers servers, string api)
        {
            // The filter runs under the lock on Received, and ToArray gives a copy that later
            // requests cannot change.
            lock (servers.Received)
                return servers.Received.Where(r => (string)r["api"] == api).ToArray();
        }

        static bool Playing(string clip)
        {
            // True when any AudioSource on the sound manager holds the clip, whether or not it is
            // playing.
            return Common.SoundManager.I.GetComponents<AudioSource>().Any(a => a.clip != null && a.clip.name == clip);
        }

        [Fact]
        public void TheTownSetsItsSceneAndRoomPlaysItsMusicAndHidesWithTheRoleBackAtItsStart()
        {
            var world = Enter(out var servers);
            using (servers)
            {
                world.WaitFor(() => World.Find("Town") != null);
                world.Run("wait 0.5");
                Assert.Equal("scene_1", ControllerScene.curSceneType);
                Assert.Equal(1, ControllerScene.roomId);
                Assert.Equal(1, ControllerMap.curSence);
                Assert.Equal("100", LocalRoleCreater.npcCopy);
                Assert.True(Playing("town1"));
                // Entering the first town leaves the room but never asks for a town change.
                Assert.NotEmpty(Sent(servers, "Walk.LeaveRoom"));
                Assert.Empty(Sent(servers, "Main.GotoTown"));
                // With this flag set, setRolePos puts the role on the copy point named by npcCopy,
                // here "100".
                LocalRoleCreater.singleton.isInitRoleCopyPos = true;
                LocalRoleCreater.singleton.setRolePos();
                Assert.Equal(World.Find("Town/100").transform.localPosition, World.Find("Town/Role").transform.localPosition);
                // Hiding with the second flag also moves the role back to the origin.
                ControllerScene.instance.setShowHideScene(false, true);
                Assert.False(World.Find("Town").activeSelf);
                Assert.Equal(Vector3.zero, World.Find("Town/Role").transform.localPosition);
                ControllerScene.instance.setShowHideScene(true);
                Assert.True(World.Find("Town").activeSelf);
            }
        }

        [Fact]
        public void TheWorldMapTurnsPagesByButtonsAndSwipesAndGoesToAnotherTown()
        {
            var world = Enter(out var servers);
            using (servers)
            {
                world.WaitFor(() => World.Find("Town") != null);
                world.Run("click UI/Main/Map");
                Assert.Equal("Harbour", World.Find<Text>(Map + "Title").text);
                // On the first page, Left is disabled and tinted to half red.
                Assert.False(World.Find<Button>(Map + "Left").interactable);
                Assert.Equal(0.5f, World.Find<Image>(Map + "Left").color.r);
                Assert.True(World.Find(Map + "World/Head").activeSelf);
                // Go on the town already shown stays in scene_1.
                world.Run("click " + Map + "Go", "wait 0.5");
                Assert.Equal("scene_1", ControllerScene.curSceneType);
                // The first chapter opens two towns; a tap while the page turns is not taken.
                world.Run("click " + Map + "Right", "click " + Map + "Left");
                Assert.Equal("Forest", World.Find<Text>(Map + "Title").text);
                Assert.False(World.Find<Button>(Map + "Right").interactable);
                // Left is back to full colour once it has a page to go to.
                Assert.Equal(1f, World.Find<Image>(Map + "Left").color.r);
                Assert.False(World.Find(Map + "World/Head").activeSelf);
                // The wait lets the page turn finish. A 10 unit drag is below the turn distance
                // and a 30 unit drag is above it.
                world.Run("wait 1", "drag " + Map + "World 10 0");
                Assert.Equal("Forest", World.Find<Text>(Map + "Title").text);
                world.Run("drag " + Map + "World 30 0");
                Assert.Equal("Harbour", World.Find<Text>(Map + "Title").text);
                world.Run("wait 1", "drag " + Map + "World -30 0", "wait 1", "click " + Map + "Go");
                world.WaitFor(() => ControllerScene.curSceneType == "scene_2" && LocalRoleCreater.npcCopy == "200");
                // Exactly one town change is sent, and it carries the town as the string "2".
                Assert.Equal("2", (string)Sent(servers, "Main.GotoTown").Single()["parms"]["town"]);
                Assert.Equal(2, ControllerMap.curSence);
                world.Run("click UI/Main/Map", "click " + Map + "Close");
                // Close removes the map rather than hiding it.
                Assert.Null(World.Find(Map));
            }
        }

        [Fact]
        public void ANewPlayersIntroPlaysThroughItsEventsToTheSecondTownAndHisRole()
        {
            // Marking the account as new makes Enter play the intro instead of the town.
            var world = Enter(out var servers, replies => replies["Main.test"]["newuser"] = 1);
            using (servers)
            {
                world.WaitFor(() => World.Find("Opening/FirstInScene/Leon")?.activeSelf == true);
                world.WaitFor(() => World.Find<Animator>("Opening/Cat").GetCurrentAnimatorStateInfo(0).IsName("Win"));
                world.WaitFor(() => World.Find("Town/FirstInSceneTwo")?.activeSelf == true);
                Assert.Equal("scene_2", ControllerScene.curSceneType);
                // The role stays hidden and the second town's music waits until FirstInSceneTwo is
                // done.
                Assert.False(World.Find("Town/Role").activeSelf);
                Assert.False(Playing("town2"));
                world.WaitFor(() => World.Find("Town/Role").activeSelf);
                Assert.False(World.Find("Town/FirstInSceneTwo").activeSelf);
                Assert.True(Playing("town2"));
                // The intro's sounds are checked as an exact, ordered list.
                Assert.Equal(new[] { "feichuan1", "feichuanluodi", "jishiluodi", "jishishangchuan", "shache", "zhunanfei", "zhunanzhuang", "leonzoulu3", "feichuanqifei" }, MasterAudio.Played);
            }
        }
    }
}
