// Stand-in for Unity (not Unity itself): UnityWebRequest doing a real HTTP GET in the background.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; internal set; }
    }

    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient Client = new HttpClient();
        readonly string _url;
        Task<string> _task;

        UnityWebRequest(string url) { _url = url; }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri); }

        public AsyncOperation Send()
        {
            _task = Client.GetStringAsync(_url);
            return new AsyncOperation(_task);
        }

        public bool isError { get { return _task.IsFaulted; } }
        public string error { get { return _task.IsFaulted ? _task.Exception.InnerException.Message : null; } }
        public DownloadHandler downloadHandler { get { return new DownloadHandler { text = _task.IsCompletedSuccessfully ? _task.Result : "" }; } }

        public void Dispose() { }
    }
}
