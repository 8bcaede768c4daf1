// Stands in for UnityEngine.Networking: UnityWebRequest with upload/download handlers. Requests to this machine
// (127.0.0.1, localhost, ::1) go over HTTP for real and file:// addresses read the file; any other host fails
// cleanly with a connection error (no run reaches an outside address). Completion is seen on the frame loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation() : base(false) { }
        public UnityWebRequest webRequest { get; internal set; }
        public override float progress => isDone ? 1f : webRequest != null ? webRequest.downloadProgress * 0.99f : 0f;
    }

    public class UploadHandler : IDisposable
    {
        internal byte[] m_Data;
        public byte[] data => m_Data;
        public string contentType { get; set; }
        public float progress { get; internal set; }
        public void Dispose() { }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { m_Data = data; }
    }

    public class DownloadHandler : IDisposable
    {
        internal byte[] m_Data;
        public bool isDone { get; internal set; }
        public byte[] data => GetData();
        public string text => GetText();
        public string error { get; internal set; }
        protected virtual byte[] GetData() => m_Data;
        protected virtual string GetText() { var d = GetData(); return d == null ? null : Encoding.UTF8.GetString(d); }
        internal virtual void Receive(byte[] bytes) { m_Data = bytes; }
        public virtual void Dispose() { }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
        public static string GetContent(UnityWebRequest www) => www.downloadHandler?.text;
    }

    public sealed class DownloadHandlerFile : DownloadHandler
    {
        readonly string m_Path;
        public bool removeFileOnAbort { get; set; }
        public DownloadHandlerFile(string path) { m_Path = path; }
        public DownloadHandlerFile(string path, bool append) { m_Path = path; }
        internal override void Receive(byte[] bytes)
        {
            var dir = Path.GetDirectoryName(m_Path);
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            File.WriteAllBytes(m_Path, bytes);
        }
        protected override byte[] GetData() => throw new NotSupportedException("Raw data access is not supported");
    }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        Texture2D m_Texture;
        public DownloadHandlerTexture() { }
        public DownloadHandlerTexture(bool readable) { }
        public Texture2D texture => m_Texture;
        public static Texture2D GetContent(UnityWebRequest www) => (www.downloadHandler as DownloadHandlerTexture)?.texture;
        internal override void Receive(byte[] bytes)
        {
            base.Receive(bytes);
            var t = new Texture2D(2, 2);
            if (t.LoadImage(bytes)) m_Texture = t; else error = "Failed to decode image";
        }
    }

    public sealed class DownloadHandlerAssetBundle : DownloadHandler
    {
        AssetBundle m_Bundle;
        public DownloadHandlerAssetBundle(string url, uint crc) { }
        public DownloadHandlerAssetBundle(string url, uint version, uint crc) { }
        public DownloadHandlerAssetBundle(string url, Hash128 hash, uint crc) { }
        public AssetBundle assetBundle => m_Bundle;
        public static AssetBundle GetContent(UnityWebRequest www) => (www.downloadHandler as DownloadHandlerAssetBundle)?.assetBundle;
        internal override void Receive(byte[] bytes)
        {
            base.Receive(bytes);
            m_Bundle = AssetBundle.LoadFromMemory(bytes);
            if (m_Bundle == null) error = "Failed to decompress data for the AssetBundle";
        }
        protected override byte[] GetData() => throw new NotSupportedException("Raw data access is not supported for asset bundles");
    }

    public class CertificateHandler : IDisposable
    {
        protected internal virtual bool ValidateCertificate(byte[] certificateData) => false;
        public void Dispose() { }
    }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress = 0, Success = 1, ConnectionError = 2, ProtocolError = 3, DataProcessingError = 4 }

        public const string kHttpVerbGET = "GET", kHttpVerbHEAD = "HEAD", kHttpVerbPOST = "POST", kHttpVerbPUT = "PUT", kHttpVerbCREATE = "CREATE", kHttpVerbDELETE = "DELETE";

        static readonly HttpClient s_Http = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = Timeout.InfiniteTimeSpan };
        static readonly List<UnityWebRequest> s_Pending = new List<UnityWebRequest>();
        static bool s_Hooked;

        readonly Dictionary<string, string> m_RequestHeaders = new Dictionary<string, string>();
        Dictionary<string, string> m_ResponseHeaders;
        UnityWebRequestAsyncOperation m_Op;
        CancellationTokenSource m_Cancel;
        Task<(long code, byte[] body, Dictionary<string, string> headers, string error)> m_Task;
        bool m_Sent;
        volatile bool m_Aborted;

        public UnityWebRequest() { }
        public UnityWebRequest(string url) { this.url = url; }
        public UnityWebRequest(Uri uri) { this.uri = uri; }
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        { this.url = url; this.method = method; this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler; }

        public string url { get; set; }
        public Uri uri { get => string.IsNullOrEmpty(url) ? null : new Uri(url); set => url = value?.OriginalString; }
        public string method { get; set; } = kHttpVerbGET;
        public int timeout { get; set; }
        public int redirectLimit { get; set; } = 32;
        public bool chunkedTransfer { get; set; }
        public bool useHttpContinue { get; set; } = true;
        public bool disposeDownloadHandlerOnDispose { get; set; } = true;
        public bool disposeUploadHandlerOnDispose { get; set; } = true;
        public bool disposeCertificateHandlerOnDispose { get; set; } = true;
        public UploadHandler uploadHandler { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public CertificateHandler certificateHandler { get; set; }
        public bool isDone { get; private set; }
        public Result result { get; private set; } = Result.InProgress;
        public string error { get; private set; }
        public long responseCode { get; private set; }
        public bool isNetworkError => result == Result.ConnectionError;
        public bool isHttpError => result == Result.ProtocolError;
        public bool isModifiable => !m_Sent;
        public float downloadProgress => isDone ? 1f : m_Sent ? 0.5f : -1f;
        public float uploadProgress => isDone || m_Sent ? 1f : -1f;
        public ulong downloadedBytes => (ulong)(downloadHandler?.m_Data?.Length ?? 0);
        public ulong uploadedBytes => (ulong)(uploadHandler?.m_Data?.Length ?? 0);

        public void SetRequestHeader(string name, string value) => m_RequestHeaders[name] = value;
        public string GetRequestHeader(string name) => m_RequestHeaders.TryGetValue(name, out var v) ? v : null;
        public string GetResponseHeader(string name)
        {
            if (m_ResponseHeaders == null) return null;
            foreach (var kv in m_ResponseHeaders) if (string.Equals(kv.Key, name, StringComparison.OrdinalIgnoreCase)) return kv.Value;
            return null;
        }
        public Dictionary<string, string> GetResponseHeaders() => m_ResponseHeaders;

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);
        public static UnityWebRequest Get(Uri uri) => Get(uri.OriginalString);
        public static UnityWebRequest Head(string uri) => new UnityWebRequest(uri, kHttpVerbHEAD);
        public static UnityWebRequest Delete(string uri) => new UnityWebRequest(uri, kHttpVerbDELETE);
        public static UnityWebRequest Put(string uri, byte[] bodyData) => new UnityWebRequest(uri, kHttpVerbPUT, new DownloadHandlerBuffer(), new UploadHandlerRaw(bodyData));
        public static UnityWebRequest Put(string uri, string bodyData) => Put(uri, Encoding.UTF8.GetBytes(bodyData ?? ""));
        public static UnityWebRequest Post(string uri, string postData)
        {
            byte[] body = string.IsNullOrEmpty(postData) ? null : Encoding.UTF8.GetBytes(postData);
            return new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(body) { contentType = "application/x-www-form-urlencoded" });
        }
        public static UnityWebRequest Post(string uri, string postData, string contentType)
            => new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(Encoding.UTF8.GetBytes(postData ?? "")) { contentType = contentType });
        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            var r = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), null);
            if (formData != null)
            {
                r.uploadHandler = new UploadHandlerRaw(formData.data) { contentType = formData.headers["Content-Type"] };
            }
            return r;
        }
        public static UnityWebRequest Post(string uri, Dictionary<string, string> formFields)
        {
            var f = new WWWForm();
            foreach (var kv in formFields) f.AddField(kv.Key, kv.Value);
            return Post(uri, f);
        }
        public static string EscapeURL(string s) => s == null ? null : Uri.EscapeDataString(s).Replace("%20", "+");
        public static string EscapeURL(string s, Encoding e) => EscapeURL(s);
        public static string UnEscapeURL(string s) => s == null ? null : Uri.UnescapeDataString(s.Replace('+', ' '));
        public static string UnEscapeURL(string s, Encoding e) => UnEscapeURL(s);

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (m_Op != null) return m_Op;
            m_Sent = true;
            m_Op = new UnityWebRequestAsyncOperation { webRequest = this };
            m_Cancel = new CancellationTokenSource();
            if (timeout > 0) m_Cancel.CancelAfter(TimeSpan.FromSeconds(timeout));
            m_Task = Run(m_Cancel.Token);
            lock (s_Pending) s_Pending.Add(this);
            if (!s_Hooked) { s_Hooked = true; EngineLoop.BeforeUpdate += Poll; }
            return m_Op;
        }
        [Obsolete] public UnityWebRequestAsyncOperation Send() => SendWebRequest();

        public void Abort()
        {
            if (isDone || m_Cancel == null) return;
            m_Aborted = true;
            m_Cancel.Cancel();
        }

        static bool IsLocalHost(string host) => host == "127.0.0.1" || host == "localhost" || host == "::1" || host == "[::1]";

        async Task<(long, byte[], Dictionary<string, string>, string)> Run(CancellationToken ct)
        {
            Uri u;
            try { u = new Uri(url); }
            catch (Exception) { return (0, null, null, "Cannot resolve destination host"); }
            if (u.IsFile)
            {
                try { return (200, File.ReadAllBytes(u.LocalPath), new Dictionary<string, string>(), null); }
                catch (Exception) { return (0, null, null, "Cannot connect to destination host"); }
            }
            if (!IsLocalHost(u.Host)) return (0, null, null, "Cannot connect to destination host");
            try
            {
                var msg = new HttpRequestMessage(new HttpMethod(method), u);
                if (uploadHandler?.m_Data != null)
                {
                    msg.Content = new ByteArrayContent(uploadHandler.m_Data);
                    msg.Content.Headers.TryAddWithoutValidation("Content-Type", uploadHandler.contentType ?? "application/octet-stream");
                }
                foreach (var kv in m_RequestHeaders)
                    if (!msg.Headers.TryAddWithoutValidation(kv.Key, kv.Value) && msg.Content != null)
                    { msg.Content.Headers.Remove(kv.Key); msg.Content.Headers.TryAddWithoutValidation(kv.Key, kv.Value); }
                using (var resp = await s_Http.SendAsync(msg, ct).ConfigureAwait(false))
                {
                    var body = await resp.Content.ReadAsByteArrayAsync(ct).ConfigureAwait(false);
                    var headers = new Dictionary<string, string>();
                    foreach (var h in resp.Headers) headers[h.Key] = string.Join(", ", h.Value);
                    foreach (var h in resp.Content.Headers) headers[h.Key] = string.Join(", ", h.Value);
                    return ((long)resp.StatusCode, body, headers, null);
                }
            }
            catch (OperationCanceledException) { return (0, null, null, m_Aborted ? "Request aborted" : "Request timeout"); }
            catch (HttpRequestException) { return (0, null, null, "Cannot connect to destination host"); }
        }

        static void Poll()
        {
            UnityWebRequest[] pending;
            lock (s_Pending) pending = s_Pending.ToArray();
            foreach (var r in pending)
            {
                if (!r.m_Task.IsCompleted) continue;
                lock (s_Pending) s_Pending.Remove(r);
                r.Complete(r.m_Task.Result);
            }
        }

        void Complete((long code, byte[] body, Dictionary<string, string> headers, string error) res)
        {
            responseCode = res.code;
            m_ResponseHeaders = res.headers;
            if (res.error != null) { error = res.error; result = Result.ConnectionError; }
            else
            {
                if (downloadHandler != null && res.body != null)
                {
                    try { downloadHandler.Receive(res.body); }
                    catch (Exception e) { downloadHandler.error = e.Message; }
                    downloadHandler.isDone = true;
                }
                if (res.code >= 400) { error = "HTTP/1.1 " + res.code; result = Result.ProtocolError; }
                else if (downloadHandler?.error != null) { error = downloadHandler.error; result = Result.DataProcessingError; }
                else result = Result.Success;
            }
            isDone = true;
            m_Op.Finish();
        }

        public void Dispose()
        {
            Abort();
            if (disposeDownloadHandlerOnDispose) downloadHandler?.Dispose();
            if (disposeUploadHandlerOnDispose) uploadHandler?.Dispose();
            if (disposeCertificateHandlerOnDispose) certificateHandler?.Dispose();
        }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri) => new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerTexture(), null);
        public static UnityWebRequest GetTexture(string uri, bool nonReadable) => GetTexture(uri);
    }

    public static class UnityWebRequestAssetBundle
    {
        public static UnityWebRequest GetAssetBundle(string uri) => GetAssetBundle(uri, 0u);
        public static UnityWebRequest GetAssetBundle(string uri, uint crc) => new UnityWebRequest(uri, UnityWebRequest.kHttpVerbGET, new DownloadHandlerAssetBundle(uri, crc), null);
        public static UnityWebRequest GetAssetBundle(string uri, uint version, uint crc) => GetAssetBundle(uri, crc);
        public static UnityWebRequest GetAssetBundle(string uri, Hash128 hash, uint crc) => GetAssetBundle(uri, crc);
    }
}
