// Stand-in for UnityEngine.WWW: a GET handed on to HttpClient; yielded until it is done; Dispose stops it.
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW : YieldInstruction, IDisposable
    {
        static readonly HttpClient client = new HttpClient();
        readonly CancellationTokenSource cancel = new CancellationTokenSource();
        readonly Task<string> request;

        public WWW(string url)
        {
            request = client.GetStringAsync(url, cancel.Token);
        }

        public void Dispose()
        {
            cancel.Cancel();
        }

        public bool isDone
        {
            get { return request.IsCompleted; }
        }

        public string text
        {
            get { return request.IsCompletedSuccessfully ? request.Result : null; }
        }

        public string error
        {
            get { return request.IsFaulted ? request.Exception.InnerException.Message : null; }
        }

        internal override bool Ready()
        {
            return isDone;
        }
    }
}
