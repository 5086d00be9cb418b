using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using LitJson;
using UnityEngine;

namespace Server
{
    /// <summary>
    /// The game's client for the world and game servers: requests and replies over TCP, one JSON
    /// object a line ({"id", "api", "parms"} out; {"id", "data"} back, or {"sig", "data"} pushed by
    /// the server). A reply passes through the API flow around its callback; a signal goes to the
    /// handles added for it. The socket is read on its own thread, and what it brings runs on the
    /// frame loop, in the Update of a hidden object that Init creates.
    /// </summary>
    public class SocketServer
    {
        /// <summary>Seconds that a call waits for its reply before local_timeout.</summary>
        const double Timeout = 10;

        class Pending
        {
            public string line;
            public Action<JsonData> callback;
            public DateTime sent;
        }

        class Handle
        {
            public string sig;
            public Action<JsonData> callback;
        }

        class Runner : MonoBehaviour
        {
            void Update()
            {
                Action work;
                while (inbox.TryDequeue(out work))
                    work();
                CheckTimeout();
            }
        }

        static readonly ConcurrentQueue<Action> inbox = new ConcurrentQueue<Action>();
        static readonly SortedDictionary<int, Pending> pending = new SortedDictionary<int, Pending>();
        static readonly List<Handle> handles = new List<Handle>();
        static IAPIFlow flow;
        static Runner runner;
        static TcpClient client;
        static string host;
        static int port;
        static int lastId;

        public static bool connected { get; private set; }

        public static void Init()
        {
            if (runner == null)
            {
                GameObject go = new GameObject("SocketServer");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<Runner>();
            }
        }

        public static void setAPIFlow(IAPIFlow apiFlow)
        {
            flow = apiFlow;
        }

        /// <summary>Connects to ip:port; callback gets each local_connect ({"state"}) until it is removed.</summary>
        public static void Connect(string ip, int port, Action<JsonData> callback)
        {
            AddHandleOnce("local_connect", callback);
            Open(ip, port);
        }

        /// <summary>Connects to ip:port unless the connection is to it already.</summary>
        public static void ensureHost(string ip, int port)
        {
            if (client == null || ip != host || port != SocketServer.port)
                Open(ip, port);
        }

        /// <summary>
        /// Connects again to the last host; the calls still waiting for replies are sent again.
        /// There is no overlay to show here: the game's views keep their own.
        /// </summary>
        public static void ReConnect(bool showTip)
        {
            Open(host, port);
        }

        /// <summary>Closes the connection and forgets the waiting calls and the handles.</summary>
        public static void Reset()
        {
            Close();
            pending.Clear();
            handles.Clear();
        }

        /// <summary>Sends a request; without a connection it waits for one, and local_notconnect is raised.</summary>
        public static void Call(string api, JsonData parms, Action<JsonData> callback)
        {
            JsonData request = new JsonData();
            request["id"] = ++lastId;
            request["api"] = api;
            request["parms"] = parms;
            Pending p = new Pending();
            p.line = request.ToJson();
            p.callback = callback;
            pending[lastId] = p;
            if (connected)
                Send(p);
            else if (client == null)
                Raise("local_notconnect", new JsonData());
        }

        public static void RemoveHandle(string sig, Action<JsonData> callback)
        {
            handles.RemoveAll(h => h.sig == sig && h.callback == callback);
        }

        /// <summary>Logs a client error, and reports it to the server (Client.err) when connected.</summary>
        public static void ReportErr(string msg)
        {
            Debug.LogError(msg);
            if (connected)
            {
                JsonData parms = new JsonData();
                parms["msg"] = msg;
                Call("Client.err", parms, null);
            }
        }

        /// <summary>Adds a handle for the signal, once: adding the same again changes nothing, and it stays until removed.</summary>
        public static void AddHandleOnce(string sig, Action<JsonData> callback)
        {
            RemoveHandle(sig, callback);
            Handle h = new Handle();
            h.sig = sig;
            h.callback = callback;
            handles.Add(h);
        }

        static void Raise(string sig, JsonData data)
        {
            foreach (Handle h in handles.ToArray())
            {
                if (h.sig != sig || !handles.Contains(h))
                    continue;
                h.callback(data);
            }
        }

        static void Open(string ip, int port)
        {
            Close();
            host = ip;
            SocketServer.port = port;
            TcpClient c = new TcpClient();
            client = c;
            c.ConnectAsync(ip, port).ContinueWith(t => inbox.Enqueue(() => OnConnect(c, t.Status == TaskStatus.RanToCompletion)));
        }

        public static void Close()
        {
            if (client != null)
                client.Dispose();
            client = null;
            connected = false;
            foreach (Pending p in pending.Values)
                p.sent = DateTime.MinValue;
        }

        static void OnConnect(TcpClient c, bool ok)
        {
            if (c != client)
                return;
            connected = ok;
            if (ok)
            {
                new Thread(() => Read(c)) { IsBackground = true }.Start();
                foreach (Pending p in pending.Values)
                    Send(p);
            }
            else
                client = null;
            JsonData data = new JsonData();
            data["state"] = ok;
            Raise("local_connect", data);
        }

        static void Send(Pending p)
        {
            p.sent = DateTime.UtcNow;
            byte[] bytes = Encoding.UTF8.GetBytes(p.line + "\n");
            try
            {
                client.GetStream().Write(bytes, 0, bytes.Length);
            }
            catch (IOException)
            {
                // The reading thread sees the drop and reports it.
            }
        }

        /// <summary>The socket's thread: each line read goes to the frame loop, then the end of the connection.</summary>
        static void Read(TcpClient c)
        {
            try
            {
                StreamReader reader = new StreamReader(c.GetStream(), Encoding.UTF8);
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    JsonData data = JsonMapper.ToObject(line);
                    inbox.Enqueue(() => Receive(c, data));
                }
            }
            catch (Exception)
            {
                // A closed or broken socket ends the connection as the end of the stream does.
            }
            inbox.Enqueue(() => OnDrop(c));
        }

        static void Receive(TcpClient c, JsonData data)
        {
            if (c != client)
                return;
            if (data.Contains("sig"))
            {
                Raise((string)data["sig"], data["data"]);
                return;
            }
            int id = (int)data["id"];
            Pending p;
            if (!pending.TryGetValue(id, out p))
                return;
            pending.Remove(id);
            JsonData reply = data["data"];
            if (flow != null && !flow.before(reply))
                return;
            if (p.callback != null)
                p.callback(reply);
            if (flow != null)
                flow.after(reply);
        }

        static void OnDrop(TcpClient c)
        {
            if (c != client)
                return;
            Close();
            Raise("local_notconnect", new JsonData());
        }

        static void CheckTimeout()
        {
            foreach (Pending p in pending.Values)
            {
                if (p.sent != DateTime.MinValue && (DateTime.UtcNow - p.sent).TotalSeconds > Timeout)
                {
                    Close();
                    Raise("local_timeout", new JsonData());
                    return;
                }
            }
        }
    }
}
