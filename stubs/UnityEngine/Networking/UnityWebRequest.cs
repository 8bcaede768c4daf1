// Stands in for UnityEngine.Networking: UnityWebRequest with its upload/download handlers. Requests to this machine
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
    }

    public class UploadHandler : IDisposable
    {
        internal byte[] m_Data;
        public byte[] data => m_Data;
        public string contentType { get; set; }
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
        public byte[] data => m_Data;
        public string text => m_Data == null ? null : Encoding.UTF8.GetString(m_Data);
        public void Dispose() { }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler { }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress = 0, Success = 1, ConnectionError = 2, ProtocolError = 3, DataProcessingError = 4 }

        public const string kHttpVerbGET = "GET", kHttpVerbPOST = "POST";

        static readonly HttpClient s_Http = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = Timeout.InfiniteTimeSpan };
        static readonly List<UnityWebRequest> s_Pending = new List<UnityWebRequest>();
        static bool s_Hooked;

        readonly Dictionary<string, string> m_RequestHeaders = new Dictionary<string, string>();
        UnityWebRequestAsyncOperation m_Op;
        CancellationTokenSource m_Cancel;
        Task<(long code, byte[] body, string error)> m_Task;
        volatile bool m_Aborted;

        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        { this.url = url; this.method = method; this.downloadHandler = downloadHandler; this.uploadHandler = uploadHandler; }

        public string url { get; set; }
        public string method { get; set; } = kHttpVerbGET;
        public int timeout { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public bool isDone { get; private set; }
        public Result result { get; private set; } = Result.InProgress;
        public string error { get; private set; }
        public long responseCode { get; private set; }

        public void SetRequestHeader(string name, string value) => m_RequestHeaders[name] = value;

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null);
        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            var upload = formData == null ? null : new UploadHandlerRaw(formData.data) { contentType = formData.headers["Content-Type"] };
            return new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), upload);
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            // A second call returns the same operation and starts nothing, while Unity throws
            // InvalidOperationException when a request that has already been sent is sent again.
            if (m_Op != null) return m_Op;
            m_Op = new UnityWebRequestAsyncOperation { webRequest = this };
            m_Cancel = new CancellationTokenSource();
            if (timeout > 0) m_Cancel.CancelAfter(TimeSpan.FromSeconds(timeout));
            m_Task = Run(m_Cancel.Token);
            lock (s_Pending) s_Pending.Add(this);
            if (!s_Hooked) { s_Hooked = true; EngineLoop.BeforeUpdate += Poll; }
            return m_Op;
        }

        public void Abort()
        {
            if (isDone || m_Cancel == null) return;
            m_Aborted = true;
            m_Cancel.Cancel();
        }

        static bool IsLocalHost(string host) => host == "127.0.0.1" || host == "localhost" || host == "::1" || host == "[::1]";

        async Task<(long, byte[], string)> Run(CancellationToken ct)
        {
            Uri u;
            try { u = new Uri(url); }
            catch (UriFormatException) { return (0, null, "Cannot resolve destination host"); }
            if (u.IsFile)
            {
                try { return (200, File.ReadAllBytes(u.LocalPath), null); }
                catch (IOException) { return (0, null, "Cannot connect to destination host"); }
            }
            if (!IsLocalHost(u.Host)) return (0, null, "Cannot connect to destination host");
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
                    return ((long)resp.StatusCode, await resp.Content.ReadAsByteArrayAsync(ct).ConfigureAwait(false), null);
            }
            catch (OperationCanceledException) { return (0, null, m_Aborted ? "Request aborted" : "Request timeout"); }
            catch (HttpRequestException) { return (0, null, "Cannot connect to destination host"); }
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

        void Complete((long code, byte[] body, string error) res)
        {
            responseCode = res.code;
            if (res.error != null) { error = res.error; result = Result.ConnectionError; }
            else
            {
                if (downloadHandler != null) { downloadHandler.m_Data = res.body; downloadHandler.isDone = true; }
                // The error text ends after the status number (for 404 it is "HTTP/1.1 404"),
                // whereas Unity appends the reason phrase, as in "HTTP/1.1 404 Not Found", so
                // comparisons against full Unity error strings do not match here.
                if (res.code >= 400) { error = "HTTP/1.1 " + res.code; result = Result.ProtocolError; }
                else result = Result.Success;
            }
            isDone = true;
            m_Op.Finish();
        }

        public void Dispose()
        {
            Abort();
            downloadHandler?.Dispose();
            uploadHandler?.Dispose();
        }
    }
}
