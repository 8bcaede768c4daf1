using System;
using System.Text;

/// <summary>
/// 系统工具：平台名、随机校验码
/// </summary>
public static class SystemUtils
{
    private const string CheckCodeChars = "0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
    private static readonly System.Random s_Random = new System.Random();

    public static string GetPlatform()
    {
#if UNITY_ANDROID
        return "android";
#elif UNITY_IOS
        return "ios";
#else
        return "pc";
#endif
    }

    public static string GenerateCheckCode(int length)
    {
        var sb = new StringBuilder(length);
        lock (s_Random)
        {
            for (int i = 0; i < length; i++)
                sb.Append(CheckCodeChars[s_Random.Next(CheckCodeChars.Length)]);
        }
        return sb.ToString();
    }
}
