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
            if (scene != null)
                Host.LoadScene(scene);
        }

        public void Run(params string[] commands)
        {
            foreach (var c in commands)
                Host.Run(c);
            Assert.Empty(Engine.Exceptions);
        }

        /// <summary>Opens the game's database, as the game does, and inserts rows: a table, its columns, and values.</summary>
        public static void Rows(string table, string columns, params object[][] rows)
        {
            if (Singleton.Instance.DBH == null)
                Singleton.Instance.InitDB();
            var marks = string.Join(",", columns.Split(',').Select(c => "?"));
            foreach (var row in rows)
                Singleton.Instance.DBH.dbManager.dbManager.Execute("INSERT INTO `" + table + "` (" + columns + ") VALUES (" + marks + ")", row);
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
