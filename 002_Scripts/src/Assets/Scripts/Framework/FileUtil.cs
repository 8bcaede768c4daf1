/*
 * Static file helpers: directory paths, reading that looks in the downloaded hotfix folder before
 * Resources, saving that creates missing folders, an MD5 hex string, and an HTTP coroutine.
 * WebRequestBytesEx sends through one shared HttpClient and polls the task once per frame, so the
 * caller must run it as a coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// 文件工具：路径、热更目录与Resources的读取、保存、md5、web请求
/// </summary>
public static class FileUtil
{
    /// <summary>
    /// One client shared by every request from this class.
    /// </summary>
    private static readonly HttpClient httpClient = new HttpClient();

    /// <summary>工程数据目录（以/结尾）</summary>
    public static string DataPath
    {
        get { return Application.dataPath + "/"; }
    }

    /// <summary>热更下载的资源目录（以/结尾）</summary>
    public static string AssetPath
    {
        get { return Application.persistentDataPath + "/assets/"; }
    }

    /// <summary>本地缓存文件目录（以/结尾）</summary>
    public static string TempPath
    {
        // The directory is created on every read, so the returned path always exists.
        get
        {
            string path = Application.persistentDataPath + "/temp/";
            Directory.CreateDirectory(path);
            return path;
        }
    }

    /// <summary>
    /// 先从热更目录读取，没有再从Resources读取（Resources里的路径不带扩展名）
    /// </summary>
    public static byte[] LoadBytesFromHotfixOrResources(string path)
    {
        string hotfixPath = AssetPath + path;
        if (File.Exists(hotfixPath))
        {
            return File.ReadAllBytes(hotfixPath);
        }
        string ext = Path.GetExtension(path);
        // Resources paths take no extension, so it is stripped, e.g. "cfg/a.bytes" loads "cfg/a";
        // null is returned when neither source has the file.
        string resPath = string.IsNullOrEmpty(ext) ? path : path.Substring(0, path.Length - ext.Length);
        TextAsset asset = Resources.Load<TextAsset>(resPath);
        return asset == null ? null : asset.bytes;
    }

    public static void SaveFile(string path, byte[] bytes)
    {
        string dir = Path.GetDirectoryName(path);
        // A bare file name has no directory part, so nothing is created for it; null bytes write
        // an empty file.
        if (!string.IsNullOrEmpty(dir))
        {
            Directory.CreateDirectory(dir);
        }
        File.WriteAllBytes(path, bytes ?? Array.Empty<byte>());
    }

    /// <summary>
    /// 读取文件头列表（filehead.bin），fmtv返回格式版本
    /// </summary>
    public static Dictionary<string, FileHead> ReadFileHead(byte[] bytes, ref ushort fmtv)
    {
        return FileHead.ReadAll(bytes, ref fmtv, false);
    }

    /// <summary>
    /// 字符串的md5（大写十六进制），is32为false时取中间16位
    /// </summary>
    public static string GetStrMd5(string str, bool is32)
    {
        byte[] hash;
        using (MD5 md5 = MD5.Create())
        {
            hash = md5.ComputeHash(Encoding.UTF8.GetBytes(str));
        }
        StringBuilder sb = new StringBuilder(32);
        for (int i = 0; i < hash.Length; i++)
        {
            sb.Append(hash[i].ToString("X2"));
        }
        string result = sb.ToString();
        // The short form is hex characters 8 to 23 of the 32, which are hash bytes 4 to 11.
        return is32 ? result : result.Substring(8, 16);
    }

    /// <summary>
    /// web请求：有上传数据（或表单）时POST，否则GET；结束后回调(是否成功, 返回数据)
    /// </summary>
    public static IEnumerator WebRequestBytesEx(string url, WWWForm form, byte[] upData, Action<bool, byte[]> completeCallBack)
    {
        // Form data wins over upData; any body makes the request a POST and no body makes it a
        // GET, and the form's headers go onto the content.
        byte[] body = form != null ? form.data : upData;
        ByteArrayContent content = body != null ? new ByteArrayContent(body) : null;
        if (form != null && content != null)
        {
            foreach (KeyValuePair<string, string> header in form.headers)
            {
                content.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }
        }
        Task<HttpResponseMessage> request = body != null
            ? httpClient.PostAsync(url, content)
            : httpClient.GetAsync(url);
        // Yields one frame at a time until the task ends, so the caller's thread never blocks.
        while (!request.IsCompleted)
        {
            yield return null;
        }
        // A faulted or cancelled task, or a status outside the 2xx range, reports (false, null)
        // and stops the coroutine.
        if (request.IsFaulted || request.IsCanceled || !request.Result.IsSuccessStatusCode)
        {
            completeCallBack?.Invoke(false, null);
            yield break;
        }
        Task<byte[]> read = request.Result.Content.ReadAsByteArrayAsync();
        while (!read.IsCompleted)
        {
            yield return null;
        }
        // Reading the body can fail on its own, and then the callback gets false with null data.
        bool ok = !read.IsFaulted && !read.IsCanceled;
        completeCallBack?.Invoke(ok, ok ? read.Result : null);
    }
}
