// Stand-in for the BestHTTP plug-in's HTTPRequest and HTTPResponse: a GET, or a POST of its form
// fields, handed on to HttpClient, its callback run on the frame loop, with a null response when the
// request fails.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

namespace BestHTTP
{
    public enum HTTPMethods
    {
        Get,
        Post
    }

    public class HTTPRequest
    {
        static readonly HttpClient client = new HttpClient();
        static readonly ConcurrentQueue<Action> finished = new ConcurrentQueue<Action>();
        static Runner runner;
        readonly Uri uri;
        readonly HTTPMethods method;
        readonly Action<HTTPRequest, HTTPResponse> callback;
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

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
            : this(uri, HTTPMethods.Get, callback)
        {
        }

        public HTTPRequest(Uri uri, HTTPMethods methodType, Action<HTTPRequest, HTTPResponse> callback)
        {
            this.uri = uri;
            method = methodType;
            this.callback = callback;
        }

        /// <summary>A field of the form that a POST sends in its body.</summary>
        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }

        public HTTPRequest Send()
        {
            if (runner == null)
            {
                GameObject go = new GameObject("BestHTTP");
                UnityEngine.Object.DontDestroyOnLoad(go);
                runner = go.AddComponent<Runner>();
            }
            (method == HTTPMethods.Post ? Post() : client.GetStringAsync(uri)).ContinueWith(t => finished.Enqueue(() =>
                callback(this, t.Status == TaskStatus.RanToCompletion ? new HTTPResponse(t.Result) : null)));
            return this;
        }

        /// <summary>
        /// Any status outside 2xx throws here, as GetStringAsync does for a GET, so the callback
        /// gets a null response; BestHTTP itself hands over a response that carries the status code
        /// and body.
        /// </summary>
        async Task<string> Post()
        {
            HttpResponseMessage res = await client.PostAsync(uri, new FormUrlEncodedContent(fields));
            return await res.EnsureSuccessStatusCode().Content.ReadAsStringAsync();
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
