/*
 * Converts values for storage. A string becomes its MD5 hex digest via FileUtil, with null treated
 * as an empty string. An object is written to a file as JSON, and write failures are logged
 * instead of thrown.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// 转换工具
/// </summary>
public static class ConvertUtils
{
    /// <summary>字符串（UTF8）的MD5，32位小写十六进制</summary>
    public static string Md5(string str)
    {
        return FileUtil.GetStrMd5(str ?? "", true).ToLowerInvariant();
    }

    /// <summary>对象以JSON写入文件（聊天记录入库）</summary>
    public static void ObjectToFile(string path, object obj)
    {
        try
        {
            File.WriteAllText(path, JsonConvert.SerializeObject(obj));
        }
        catch (Exception e)
        {
            Debug.LogError("ObjectToFile " + path + ": " + e.Message);
        }
    }
}
