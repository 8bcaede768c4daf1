/*
 * Masks sensitive words in a message using the shared s_filters list, matching each word's
 * characters in order with a case-insensitive search while allowing up to filter_deep other
 * characters between neighbours. Each entry is searched repeatedly until it no longer matches, and
 * every hit is replaced by one replace_str per covered character. With check_only the call returns
 * on the first hit instead of masking.
 */
using System;

public abstract class WordFilter
{
    /// <summary>
    /// Shared by every call; while it is null, filter returns the message (trimmed if asked) and
    /// false without searching.
    /// </summary>
    public static string[] s_filters; // 敏感词列表

    // ==============敏感词过滤===========

    /// <summary>
    /// 过滤消息中的敏感词
    /// </summary>
    /// <param name="content">消息</param>
    /// <param name="result_str">处理后的消息</param>
    /// <param name="filter_deep">敏感词相邻两个字符之间允许间隔的最大字符数</param>
    /// <param name="check_only">仅用于检查是否含有屏蔽词，不作别的处理</param>
    /// <param name="bTrim">是否去掉前后的空格</param>
    /// <param name="replace_str">替换成什么字符串</param>
    /// <returns>true == 屏蔽词 false == 不存在屏蔽词</returns>
    public static bool filter(string content, out string result_str, int filter_deep = 1, bool check_only = false,
        bool bTrim = false, string replace_str = "*")
    {
        string tem_content = content;
        if (bTrim && tem_content != null)
        {
            tem_content = tem_content.Trim();
        }

        // Assigned before the early returns so the out parameter is set on every path.
        result_str = tem_content;

        if (content == "" || content == null)
        {
            return false;
        }

        if (s_filters == null)
        {
            return false;
        }

        bool ret = false;
        foreach (var filter in s_filters)
        {
            // Wildcard text is stripped from the entry, so "a*b" with replace_str "*" searches for
            // "ab"; an entry made only of wildcards is skipped.
            string real_filter = filter.Replace(replace_str, "");
            if (real_filter.Length == 0)
            {
                continue;
            }
            bool bFind = true;
            // Stays -1 after a successful replacement, so the next pass rescans the already-masked
            // text from its start.
            int start_pos = -1;
            while (bFind)
            {
                //全匹配开始的下标
                int last_pos = -1;
                //单个字符匹配结束的下标
                int cur_pos = start_pos;
                for (int i = 0; i < real_filter.Length; i++)
                {
                    string char_filter = real_filter.Substring(i, 1);
                    //排除通配符
                    if (char_filter == replace_str) continue;

                    //当一整个串匹配结束却还要继续匹配的时候，结束(匹配的记录等于字符串的长度或超出字符串的索引)
                    if (cur_pos + 1 >= tem_content.Length)
                    {
                        bFind = false;
                        break;
                    }

                    // Ordinal, case-insensitive search starting just after the previously matched
                    // character.
                    int index = tem_content.IndexOf(char_filter, cur_pos + 1, StringComparison.OrdinalIgnoreCase);
                    //没找到单个字符
                    if (index == -1)
                    {
                        bFind = false;
                        break;
                    }

                    //如果之前匹配的字符，与现在匹配的字符隔太远，即超出过滤深度，从本次起点之后重新匹配
                    if (i > 0 && index - cur_pos > filter_deep + 1)
                    {
                        start_pos = last_pos;
                        last_pos = -1;
                        break;
                    }

                    cur_pos = index;
                    if (last_pos == -1)
                    {
                        last_pos = index;
                    }
                }

                if (bFind && last_pos != -1)
                {
                    // Returns before masking, so result_str keeps the trimmed but unmasked text.
                    if (check_only) return true;
                    ret = true;
                    string pre = tem_content.Substring(0, last_pos);
                    string middle = "";
                    // Masks the whole span from the first to the last matched character, gap
                    // characters included, so "axb" becomes "***".
                    for (int k = last_pos; k <= cur_pos; k++)
                    {
                        middle += replace_str;
                    }

                    string post = tem_content.Substring(cur_pos + 1);
                    tem_content = pre + middle + post;
                }
            }
        }

        result_str = tem_content;
        return ret;
    }
}
