// Stand-in for the game's servers, on loopback: the world and game socket server (TCP, one JSON
// object a line: {"id", "api", "parms"} in, {"id", "data"} out), the account service over HTTP
// (the User2.* calls, accounts kept in the state file) and the pay URL (always unpaid). It answers
// from the state file and keeps no rules of the game.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using System.Web;

namespace GameServer
{
    public class Servers : IDisposable
    {
        readonly string statePath;
        readonly JsonObject state;
        readonly TcpListener socket;
        readonly TcpListener http;
        readonly List<TcpClient> clients = new List<TcpClient>();

        /// <summary>Each request the socket server has had, as it came in.</summary>
        public readonly List<JsonNode> Received = new List<JsonNode>();

        /// <summary>
        /// Answers from the state file: "accounts" (name: password, uid, mobile), "servers" (each
        /// given this server's address) and "replies" (the data for each request name, Main.test's
        /// holding the player's state). A port of 0 takes a free one.
        /// </summary>
        public Servers(string statePath, int socketPort, int httpPort)
        {
            this.statePath = statePath;
            state = JsonNode.Parse(File.ReadAllText(statePath)).AsObject();
            socket = new TcpListener(IPAddress.Loopback, socketPort);
            http = new TcpListener(IPAddress.Loopback, httpPort);
            socket.Start();
            http.Start();
            Accept(socket, ServeSocket);
            Accept(http, ServeHttp);
        }

        /// <summary>The servers on the ports of the game's settings file.</summary>
        public static Servers OnSettings(string statePath, string settingsPath)
        {
            JsonNode s = JsonNode.Parse(File.ReadAllText(settingsPath));
            return new Servers(statePath, (int)s["WORLD_PORT"], new Uri((string)s["env"]["t"]["authURL"]).Port);
        }

        public int SocketPort
        {
            get { return ((IPEndPoint)socket.LocalEndpoint).Port; }
        }

        public int HttpPort
        {
            get { return ((IPEndPoint)http.LocalEndpoint).Port; }
        }

        /// <summary>Closes every socket connection, as a lost network would.</summary>
        public void Drop()
        {
            lock (clients)
            {
                foreach (TcpClient c in clients)
                    c.Dispose();
                clients.Clear();
            }
        }

        public void Dispose()
        {
            socket.Stop();
            http.Stop();
            Drop();
        }

        async void Accept(TcpListener listener, Action<TcpClient> serve)
        {
            try
            {
                while (true)
                {
                    TcpClient c = await listener.AcceptTcpClientAsync();
                    _ = Task.Run(() => serve(c));
                }
            }
            catch (Exception)
            {
                // Stopped.
            }
        }

        void ServeSocket(TcpClient c)
        {
            lock (clients)
                clients.Add(c);
            using (c)
            {
                StreamReader reader = new StreamReader(c.GetStream());
                StreamWriter writer = new StreamWriter(c.GetStream()) { AutoFlush = true };
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    JsonNode request = JsonNode.Parse(line);
                    lock (Received)
                        Received.Add(request);
                    JsonObject reply = new JsonObject();
                    reply["id"] = request["id"].DeepClone();
                    reply["data"] = Answer((string)request["api"]);
                    writer.WriteLine(reply.ToJsonString());
                }
            }
        }

        JsonObject Answer(string api)
        {
            lock (state)
            {
                JsonObject reply = state["replies"][api]?.DeepClone().AsObject() ?? new JsonObject();
                if (api == "World.servers")
                {
                    JsonArray servers = state["servers"].DeepClone().AsArray();
                    foreach (JsonNode s in servers)
                    {
                        s["ip"] = "127.0.0.1";
                        s["port"] = SocketPort;
                    }
                    reply["servers"] = servers;
                }
                return reply;
            }
        }

        void ServeHttp(TcpClient c)
        {
            using (c)
            {
                NetworkStream stream = c.GetStream();
                StreamReader reader = new StreamReader(stream);
                Uri uri = new Uri(new Uri("http://127.0.0.1/"), reader.ReadLine().Split(' ')[1]);
                int length = 0;
                string header;
                while (!string.IsNullOrEmpty(header = reader.ReadLine()))
                {
                    if (header.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                        length = int.Parse(header.Substring(15));
                }
                // The fields of a POST's form body count as the address's own.
                char[] form = new char[length];
                reader.ReadBlock(form, 0, length);
                NameValueCollection q = HttpUtility.ParseQueryString(uri.Query);
                q.Add(HttpUtility.ParseQueryString(new string(form)));
                string body = uri.AbsolutePath.EndsWith("/pay")
                    ? "{\"err\":\"unpaid\",\"msg\":\"unpaid\",\"code\":0}"
                    : Account(q).ToJsonString();
                byte[] data = Encoding.UTF8.GetBytes(body);
                stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: application/json\r\nContent-Length: "
                    + data.Length + "\r\nConnection: close\r\n\r\n"));
                stream.Write(data);
            }
        }

        /// <summary>The User2.* calls that SDK.cs makes; any verification code is taken.</summary>
        JsonObject Account(NameValueCollection q)
        {
            lock (state)
            {
                JsonObject accounts = state["accounts"].AsObject();
                string name = q["username"] ?? q["mobile"];
                JsonObject user = name == null ? null : accounts[name]?.AsObject()
                    ?? accounts.Select(a => a.Value.AsObject()).FirstOrDefault(a => (string)a["mobile"] == name);
                switch (q["api"])
                {
                    case "User2.login":
                        if (user == null || (string)user["password"] != q["password"])
                            return user == null ? Err("no such account", 1003) : Err("wrong password", 1004);
                        return Session(name, user);
                    case "User2.register":
                    case "User2.register2":
                        if (user != null)
                            return Err("the account exists", 1009);
                        return Session(name, Add(accounts, name, q["password"], q["mobile"]));
                    case "User2.register1":
                        string password = Random.Shared.Next(100000, 1000000).ToString();
                        name = "guest" + NextUid(accounts);
                        user = Add(accounts, name, password, null);
                        user["YK"] = 1;
                        Save();
                        JsonObject reply = Session(name, user);
                        reply["password"] = password;
                        return reply;
                    case "User2.checkName2":
                        return user == null ? Err("no such account", 1003) : new JsonObject();
                    case "User2.checkName":
                    case "User2.checkMobile":
                        return user == null ? new JsonObject() : Err("the account exists", 1009);
                    case "User2.token":
                    case "User2.token3":
                        return user == null ? Err("no such account", 1003) : new JsonObject();
                    case "User2.resetPass":
                        if (user == null)
                            return Err("no such account", 1003);
                        user["password"] = q["password"];
                        Save();
                        return new JsonObject();
                    case "User2.boundMobile":
                        if (user == null || (string)user["password"] != q["password"])
                            return user == null ? Err("no such account", 1003) : Err("wrong password", 1004);
                        user["mobile"] = q["mobile"];
                        Save();
                        return new JsonObject();
                    default:
                        return new JsonObject();
                }
            }
        }

        /// <summary>A refusal with the account service's code for it (1003 no such account, 1004 wrong
        /// password, 1009 the account exists).</summary>
        static JsonObject Err(string msg, int code)
        {
            return new JsonObject { ["err"] = msg, ["code"] = code };
        }

        static JsonObject Session(string name, JsonObject user)
        {
            JsonObject reply = (JsonObject)user.DeepClone();
            reply.Remove("password");
            reply["username"] = name;
            reply["sessionkey"] = Guid.NewGuid().ToString("N");
            return reply;
        }

        static int NextUid(JsonObject accounts)
        {
            return accounts.Select(a => (int)a.Value["uid"]).DefaultIfEmpty(100000).Max() + 1;
        }

        JsonObject Add(JsonObject accounts, string name, string password, string mobile)
        {
            JsonObject user = new JsonObject { ["password"] = password, ["uid"] = NextUid(accounts) };
            if (mobile != null)
                user["mobile"] = mobile;
            accounts[name] = user;
            Save();
            return user;
        }

        void Save()
        {
            File.WriteAllText(statePath, state.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
        }
    }
}
