using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using BestHTTP;
using GameServer;
using LitJson;
using Server;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class NetworkTests : IDisposable
    {
        class Flow : IAPIFlow
        {
            public string log = "";

            public bool before(JsonData data)
            {
                log += "before ";
                return !data.Contains("err");
            }

            public bool after(JsonData data)
            {
                log += "after ";
                return true;
            }
        }

        const string State = "{\"accounts\": {\"ann\": {\"password\": \"secret1\", \"uid\": 100001}}, \"servers\": [],"
            + " \"replies\": {\"World.enterZone\": {\"uid\": 100001}, \"Bad.call\": {\"err\": \"no\"}}}";

        readonly Servers servers;
        readonly Flow flow = new Flow();

        public NetworkTests()
        {
            new World();
            string path = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N") + ".json");
            File.WriteAllText(path, State);
            servers = new Servers(path, 0, 0);
            SocketServer.Reset();
            SocketServer.Init();
            SocketServer.setAPIFlow(flow);
        }

        public void Dispose()
        {
            SocketServer.Reset();
            servers.Dispose();
        }

        /// <summary>Runs frames until done, for at most five seconds of real time.</summary>
        static void WaitFor(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.Elapsed.TotalSeconds < 5, "timed out");
                Thread.Sleep(5);
                Engine.Step();
            }
        }

        static JsonData Parms()
        {
            JsonData parms = new JsonData();
            parms["uid"] = "100001";
            return parms;
        }

        string Connect()
        {
            string state = null;
            SocketServer.Connect("127.0.0.1", servers.SocketPort, data => state = data["state"].ToString());
            WaitFor(() => state != null);
            return state;
        }

        [Fact]
        public void ACallsReplyReachesItsCallbackThroughTheFlow()
        {
            Assert.Equal("True", Connect());
            JsonData reply = null;
            SocketServer.Call("World.enterZone", Parms(), data =>
            {
                flow.log += "callback ";
                reply = data;
            });
            SocketServer.Call("Bad.call", Parms(), data => flow.log += "bad ");
            WaitFor(() => flow.log.Split(' ').Length > 4);
            Assert.Equal(100001, (int)reply["uid"]);
            Assert.Equal("before callback after before ", flow.log);
        }

        [Fact]
        public void ADroppedConnectionRaisesNotConnectAndReConnectRestoresIt()
        {
            Connect();
            bool lost = false;
            SocketServer.AddHandleOnce("local_notconnect", data => lost = true);
            servers.Drop();
            WaitFor(() => lost);
            Assert.False(SocketServer.connected);
            JsonData reply = null;
            SocketServer.Call("World.enterZone", Parms(), data => reply = data);
            SocketServer.ReConnect(false);
            WaitFor(() => reply != null);
            Assert.True(SocketServer.connected);
        }

        /// <summary>An account call as SDK.cs makes it, and its reply decoded.</summary>
        Dictionary<string, object> Ask(string query)
        {
            Dictionary<string, object> reply = null;
            new HTTPRequest(new Uri(GameVO.authURL + "?api=" + query + "&channelid=1"), (req, res) =>
                reply = BestHTTP.JSON.Json.Decode(res.DataAsText) as Dictionary<string, object>).Send();
            WaitFor(() => reply != null);
            return reply;
        }

        [Fact]
        public void TheAccountServiceAnswersLoginRegisterAndAWrongPassword()
        {
            GameVO.authURL = "http://127.0.0.1:" + servers.HttpPort + "/";
            Assert.Equal("100001", Ask("User2.login&username=ann&password=secret1")["uid"].ToString());
            Assert.True(Ask("User2.login&username=ann&password=wrong").ContainsKey("err"));
            var registered = Ask("User2.register&username=bob&password=secret2&email=");
            Assert.Equal("100002", registered["uid"].ToString());
            Assert.True(registered.ContainsKey("sessionkey"));
            Assert.Equal("100002", Ask("User2.login&username=bob&password=secret2")["uid"].ToString());
        }
    }
}
