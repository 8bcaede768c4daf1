using System.Security.Cryptography;
using System.Text;

/// <summary>
/// 转换工具
/// </summary>
public static class ConvertUtils
{
    /// <summary>字符串（UTF8）的MD5，32位小写十六进制</summary>
    public static string Md5(string str)
    {
        using (var md5 = MD5.Create())
        {
            byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(str ?? ""));
            var sb = new StringBuilder(32);
            foreach (byte b in hash)
                sb.Append(b.ToString("x2"));
            return sb.ToString();
        }
    }
}
