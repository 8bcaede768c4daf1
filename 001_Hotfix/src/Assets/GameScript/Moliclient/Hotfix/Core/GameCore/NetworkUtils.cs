/*
 * Restores text fields from the server whose separators were escaped.
 */
using System.Text;

/// <summary>
/// 服务器文本协议的字符串还原：字段以'|'、','分隔，字段内的这些字符由服务器转义为'\'加一个字母
/// </summary>
public static class NetworkUtils
{
    /// <summary>
    /// 还原转义：\n换行、\c逗号、\z竖线、\y反斜杠；其余'\'后的字符原样保留
    /// </summary>
    public static string UnEscapeString(string str)
    {
        // The fast path returns the input itself, including null and empty, when it contains no
        // backslash.
        if (string.IsNullOrEmpty(str) || str.IndexOf('\\') < 0)
        {
            return str;
        }
        var sb = new StringBuilder(str.Length);
        for (int i = 0; i < str.Length; i++)
        {
            char c = str[i];
            // A backslash in the last position has no code letter after it, so it is kept as is.
            if (c != '\\' || i + 1 >= str.Length)
            {
                sb.Append(c);
                continue;
            }
            // The code letter is consumed by advancing i. For example, "a\cb\qz" becomes "a,bqz":
            // \c gives a comma and the unknown \q keeps just q.
            char code = str[++i];
            switch (code)
            {
                case 'n': sb.Append('\n'); break;
                case 'c': sb.Append(','); break;
                case 'z': sb.Append('|'); break;
                case 'y': sb.Append('\\'); break;
                default: sb.Append(code); break;
            }
        }
        return sb.ToString();
    }
}
