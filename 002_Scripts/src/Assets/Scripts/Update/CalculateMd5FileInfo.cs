/*
 * Checks a downloaded file against its expected MD5. StartTask hashes the whole file to hex and
 * sets isFullFile when the hash matches md5Code, ignoring letter case. A missing file gives
 * isFullFile false and leaves fileMd5 null, and signStr takes no part in the check.
 */
using System;
using System.IO;
using System.Security.Cryptography;

/// <summary>
/// 校验文件的md5是否与文件头一致
/// </summary>
public class CalculateMd5FileInfo
{
    public readonly string filePath;
    public readonly string signStr;
    public readonly string md5Code;
    public string fileMd5 { get; private set; }
    public bool isFullFile { get; private set; }

    public CalculateMd5FileInfo(string filePath, string signStr, string md5Code)
    {
        this.filePath = filePath;
        this.signStr = signStr;
        this.md5Code = md5Code;
    }

    public void StartTask()
    {
        if (!File.Exists(filePath))
        {
            isFullFile = false;
            return;
        }
        using (MD5 md5 = MD5.Create())
        using (FileStream stream = File.OpenRead(filePath))
        {
            fileMd5 = Convert.ToHexString(md5.ComputeHash(stream));
        }
        isFullFile = string.Equals(fileMd5, md5Code, StringComparison.OrdinalIgnoreCase);
    }
}
