// Stand-in for UnityEngine.Networking: UnityWebRequest sends http(s) through HttpClient; a path
// without a scheme is read from disk (the game reads StreamingAssets files that way). The request
// runs in the background; the coroutine that yields SendWebRequest() holds its frame until the
// answer is in (10 seconds at most), so a run does not depend on how fast the frames go.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string name, string value) => fields.Add(new KeyValuePair<string, string>(name, value));
    }
}

namespace UnityEngine.Networking
{
    public class UploadHandler { internal byte[] data; }
    public class UploadHandlerRaw : UploadHandler { public UploadHandlerRaw(byte[] data) { this.data = data; } }
    public class DownloadHandler { public string text { get; internal set; } = ""; }
    public class DownloadHandlerBuffer : DownloadHandler { }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal Task task;
        /// <summary>
        /// Progress reads only 0 or 1, where Unity reports values in between.
        /// </summary>
        public override float progress => isDone ? 1 : 0;
        /// <summary>
        /// Reading isDone blocks the calling thread for up to 11 seconds, where Unity's isDone
        /// returns at once.
        /// </summary>
        public override bool isDone { get { task.Wait(TimeSpan.FromSeconds(11)); return task.IsCompleted; } }
    }

    public class UnityWebRequest
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly string url, method;
        readonly Dictionary<string, string> headers = new Dictionary<string, string>();
        HttpContent form;
        public UploadHandler uploadHandler;
        public DownloadHandler downloadHandler = new DownloadHandlerBuffer();
        public bool isHttpError { get; private set; }
        public bool isNetworkError { get; private set; }
        public string error { get; private set; }

        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public static UnityWebRequest Get(string url) => new UnityWebRequest(url, "GET");
        public static UnityWebRequest Post(string url, WWWForm f) => new UnityWebRequest(url, "POST") { form = new FormUrlEncodedContent(f.fields) };
        /// <summary>
        /// Headers are stored but only Content-Type is ever sent, and only with a raw upload, while
        /// Unity sends every header set here.
        /// </summary>
        public void SetRequestHeader(string name, string value) => headers[name] = value;

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation();
            op.task = Task.Run(Send);
            return op;
        }

        async Task Send()
        {
            try
            {
                if (!url.Contains("://"))
                {
                    downloadHandler.text = File.ReadAllText(url);
                    return;
                }
                var req = new HttpRequestMessage(new HttpMethod(method), url);
                if (form != null) req.Content = form;
                else if (uploadHandler != null)
                {
                    req.Content = new ByteArrayContent(uploadHandler.data);
                    if (headers.TryGetValue("Content-Type", out var ct)) req.Content.Headers.TryAddWithoutValidation("Content-Type", ct);
                }
                var res = await client.SendAsync(req);
                downloadHandler.text = await res.Content.ReadAsStringAsync();
                if (!res.IsSuccessStatusCode) { isHttpError = true; error = "HTTP/1.1 " + (int)res.StatusCode; }
            }
            catch (Exception e)
            {
                isNetworkError = true;
                error = e.Message;
            }
        }
    }
}
