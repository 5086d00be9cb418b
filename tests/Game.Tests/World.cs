using System;
using System.IO;
using System.Linq;
using Play;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>A fresh engine over the tests' own layouts, driven by the host's typed commands.</summary>
    public class World
    {
        public readonly StringWriter Output = new StringWriter();
        public readonly Host Host;

        public World(string scene = null)
        {
            var data = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
            Host = new Host(Path.Combine(AppContext.BaseDirectory, "Assets"), data, Output);
            // A test fight marks every later fight as one.
            FightStartType.demo = false;
            if (scene != null)
                Host.LoadScene(scene);
        }

        /// <summary>The cover scene, the start of the game, with the stand-in servers on the settings'
        /// ports answering from a copy of the sample state (its replies changed by the test, if given), and the
        /// sample player's rows.</summary>
        public static World Cover(out GameServer.Servers servers, Action<System.Text.Json.Nodes.JsonNode> replies = null)
        {
            var world = new World();
            var data = Application.persistentDataPath;
            var state = System.Text.Json.Nodes.JsonNode.Parse(File.ReadAllText(Path.Combine(Root, "stubs", "GameServer", "sample-state.json")));
            replies?.Invoke(state["replies"]);
            File.WriteAllText(Path.Combine(data, "state.json"), state.ToJsonString());
            SampleRows();
            servers = GameServer.Servers.OnSettings(Path.Combine(data, "state.json"), Path.Combine(Root, "Assets", "StreamingAssets", "settings.json"));
            world.Host.RealTime = true;
            LanguageKit.Lang = "zh_hans";
            // A new start of the game: what an earlier test's session left in the statics goes.
            Server.SocketServer.Reset();
            GameVO.status = GameVO.GameStatus.OutWorld;
            VelvaRaSDK.isLogin = false;
            GameInfo.isLoadFight = false;
            world.Host.LoadScene("cover");
            world.WaitFor(() => Find("UI/Main/Cover/Account.Init")?.activeInHierarchy == true);
            return world;
        }

        /// <summary>The cover scene, as Cover starts it, where the sample player logs in and enters his town.</summary>
        public static World InTown(out GameServer.Servers servers, Action<System.Text.Json.Nodes.JsonNode> replies = null)
        {
            const string Init = "UI/Main/Cover/Account.Init/";
            // The texts an earlier test read go: the game reads this start's own.
            Language.Destroy();
            var world = Cover(out servers, replies);
            world.Run("type " + Init + "Account player1", "type " + Init + "Password 123456", "click " + Init + "Login");
            world.WaitFor(() => Find("UI/Main/Cover/Account.Start")?.activeInHierarchy == true);
            world.Run("click UI/Main/Cover/Account.Start/Enter");
            world.WaitFor(() => Find("Town") != null);
            return world;
        }

        static readonly string Root = Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", "..");

        /// <summary>A new database of the game, with the sample player's rows.</summary>
        public static void SampleRows()
        {
            Host.InsertRows(Path.Combine(Application.persistentDataPath, "game.db"), Path.Combine(Root, "Assets", "StreamingAssets", "schema.sql"), Path.Combine(Root, "play", "sample-rows.sql"));
        }

        /// <summary>Runs frames in real time, while replies come in, until the condition holds.</summary>
        public void WaitFor(Func<bool> condition, float seconds = 10)
        {
            for (int i = 0; i < seconds * 10 && !condition(); i++)
                Run("wait 0.1");
            Assert.True(condition());
        }

        public void Run(params string[] commands)
        {
            foreach (var c in commands)
                Host.Run(c);
            Assert.Empty(Engine.Exceptions);
        }

        /// <summary>Opens the game's database, as the game does, and inserts rows (in place of the sample's of the same id): a table, its columns, and values.</summary>
        public static void Rows(string table, string columns, params object[][] rows)
        {
            if (Singleton.Instance.DBH == null)
                Singleton.Instance.InitDB();
            var marks = string.Join(",", columns.Split(',').Select(c => "?"));
            foreach (var row in rows)
                Singleton.Instance.DBH.dbManager.dbManager.Execute("INSERT OR REPLACE INTO `" + table + "` (" + columns + ") VALUES (" + marks + ")", row);
        }

        /// <summary>The parameters of the last request of that name that the stand-in server received, and how many came.</summary>
        public static LitJson.JsonData Sent(GameServer.Servers servers, string api, out int count)
        {
            lock (servers.Received)
            {
                var all = servers.Received.Where(r => (string)r["api"] == api).ToList();
                count = all.Count;
                return count == 0 ? null : LitJson.JsonMapper.ToObject(all[count - 1]["parms"].ToJsonString());
            }
        }

        public static string Text(string path)
        {
            return Find<UnityEngine.UI.Text>(path).text;
        }

        public static GameObject Find(string path)
        {
            return Host.Lookup(path);
        }

        public static T Find<T>(string path)
        {
            return Host.Lookup(path).GetComponent<T>();
        }
    }
}
