// Plain stand-in for the Unity engine's web access: WWW, WWWForm and UnityEngine.Networking.UnityWebRequest over real
// HTTP. Hosts are mapped through env STANDIN_HOSTS ("name=127.0.0.1:port,..."; a mapped https URL is asked over
// plain http). Requests run in the background; their results are handed over on the main thread between frames.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    internal static class WebCall
    {
        static readonly HttpClient client = new HttpClient(new SocketsHttpHandler { UseProxy = false }) { Timeout = System.Threading.Timeout.InfiniteTimeSpan };

        internal static Uri Map(string url)
        {
            var u = new Uri(url.Contains("://") ? url : "http://" + url);
            foreach (var e in (Environment.GetEnvironmentVariable("STANDIN_HOSTS") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                var kv = e.Split('=', 2);
                if (kv.Length < 2 || !string.Equals(kv[0].Trim(), u.Host, StringComparison.OrdinalIgnoreCase)) continue;
                var hp = kv[1].Trim().Split(':');
                return new UriBuilder(u) { Scheme = "http", Host = hp[0], Port = hp.Length > 1 ? int.Parse(hp[1]) : 80 }.Uri;
            }
            return u;
        }

        // done(status code, body, HTTP reason, network error) runs on the main thread.
        internal static void Start(string url, HttpMethod method, HttpContent body, Action<long, byte[], string, string> done)
        {
            Task.Run(async () =>
            {
                long code = 0; byte[] data = new byte[0]; string reason = null, error = null;
                try
                {
                    using (var resp = await client.SendAsync(new HttpRequestMessage(method, Map(url)) { Content = body }))
                    {
                        code = (long)resp.StatusCode; reason = resp.ReasonPhrase;
                        data = await resp.Content.ReadAsByteArrayAsync();
                    }
                }
                catch (HttpRequestException e)
                {
                    error = e.HttpRequestError == HttpRequestError.NameResolutionError ? "Cannot resolve destination host" : "Cannot connect to destination host";
                }
                catch (Exception e) { error = e is UriFormatException ? "Malformed URL" : e.Message; }
                PlayerLoop.Post(() => done(code, data, reason, error));
            });
        }
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        byte[] data = new byte[0];
        public bool isDone { get; private set; }
        // Null on success; the network error, or "<code> <reason>" for an HTTP error status.
        public string error { get; private set; }
        public float progress { get { return isDone ? 1 : 0; } }
        public string url { get; private set; }

        public WWW(string url) : this(url, HttpMethod.Get, null) { }
        public WWW(string url, WWWForm form) : this(url, HttpMethod.Post, new FormUrlEncodedContent(form.fields)) { }
        WWW(string url, HttpMethod method, HttpContent body)
        {
            this.url = url;
            WebCall.Start(url, method, body, (code, bytes, reason, err) =>
            {
                data = bytes;
                error = err ?? (code >= 400 ? code + " " + reason : null);
                isDone = true;
            });
        }
        // No cache in the stand-in: the download is made each time.
        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }

        public override bool keepWaiting { get { return !isDone; } }
        public byte[] bytes { get { return data; } }
        public string text { get { return Encoding.UTF8.GetString(data); } }
        public Texture2D texture { get { var t = new Texture2D(2, 2); t.LoadImage(data); return t; } }
        public void LoadImageIntoTexture(Texture2D tex) { tex.LoadImage(data); }
        public void Dispose() { }
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class DownloadHandler
    {
        public byte[] data { get; internal set; } = new byte[0];
        public string text { get { return Encoding.UTF8.GetString(data); } }
    }

    public class DownloadHandlerBuffer : DownloadHandler { }

    public class UnityWebRequest : IDisposable
    {
        HttpContent body;
        public string url { get; set; }
        public string method { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public bool isDone { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get { return responseCode >= 400; } }
        public long responseCode { get; private set; }
        public string error { get; private set; }

        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, "GET") { downloadHandler = new DownloadHandlerBuffer() };
        }
        public static UnityWebRequest Post(string uri, Dictionary<string, string> formFields)
        {
            return new UnityWebRequest(uri, "POST") { downloadHandler = new DownloadHandlerBuffer(), body = new FormUrlEncodedContent(formFields) };
        }

        public UnityWebRequestAsyncOperation Send() { return SendWebRequest(); }
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation { webRequest = this };
            WebCall.Start(url, new HttpMethod(method), body, (code, bytes, reason, err) =>
            {
                responseCode = code;
                isNetworkError = err != null;
                error = err ?? (code >= 400 ? "HTTP/1.1 " + code + " " + reason : null);
                if (downloadHandler != null) downloadHandler.data = bytes;
                isDone = true;
                op.Complete();
            });
            return op;
        }
        /// <summary>
        /// Dispose does nothing in this stub; Unity's UnityWebRequest.Dispose releases the
        /// request's resources and aborts it if it is still running.
        /// </summary>
        public void Dispose() { }
    }
}
