// Stand-in for the BestHTTP plug-in's HTTPRequest and HTTPResponse: a GET handed on to HttpClient,
// its callback run on the frame loop, with a null response when the request fails.
using System;
using System.Collections.Concurrent;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

namespace BestHTTP
{
    public class HTTPRequest
    {
        static readonly HttpClient client = new HttpClient();
        static readonly ConcurrentQueue<Action> finished = new ConcurrentQueue<Action>();
        static Runner runner;
        readonly Uri uri;
        readonly Action<HTTPRequest, HTTPResponse> callback;

        class Runner : MonoBehaviour
        {
            void Update()
            {
                Action done;
                while (finished.TryDequeue(out done))
                    done();
            }
        }

        public HTTPRequest(Uri uri, Action<HTTPRequest, HTTPResponse> callback)
        {
            this.uri = uri;
            this.callback = callback;
        }

        public HTTPRequest Send()
        {
            if (runner == null)
            {
                GameObject go = new GameObject("BestHTTP");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<Runner>();
            }
            client.GetStringAsync(uri).ContinueWith(t => finished.Enqueue(() =>
                callback(this, t.Status == TaskStatus.RanToCompletion ? new HTTPResponse(t.Result) : null)));
            return this;
        }
    }

    public class HTTPResponse
    {
        public string DataAsText { get; private set; }

        internal HTTPResponse(string text)
        {
            DataAsText = text;
        }
    }
}
