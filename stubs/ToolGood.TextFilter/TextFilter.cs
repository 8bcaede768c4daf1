// Stand-in for ToolGood.TextFilter (the sensitive-word filter): the word lists given to MemoryCache and
// IllegalWordDetection, and TextFilterApplication.Replace, which masks each listed word found in a text
// and rates the text Reject when it holds one. The stand-in reads MemoryCache.DataFileBytes as UTF-8
// words separated by '|' or line breaks (the maker's compiled word file is not rebuilt); it has no
// "review" words, so the three option flags of Replace change nothing.
using System;
using System.Collections.Generic;
using System.Text;
using ToolGood.TextFilter.App.Datas.Results;

namespace ToolGood.TextFilter
{
    public static class IllegalWordDetection
    {
        internal static readonly HashSet<string> Words = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public static void Init(string[] words)
        {
            if (words == null) return;
            foreach (var w in words)
                if (!string.IsNullOrWhiteSpace(w)) Words.Add(w.Trim());
        }
    }
}

namespace ToolGood.TextFilter.Commons
{
    public static class MemoryCache
    {
        public static byte[] DataFileBytes;

        public static void Init()
        {
            if (DataFileBytes == null) return;
            IllegalWordDetection.Init(Encoding.UTF8.GetString(DataFileBytes).Split(new[] { '|', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}

namespace ToolGood.TextFilter.App.Datas.Results
{
    public enum IllegalWordsRiskLevel { Pass, Review, Reject }

    public class IllegalWordsReplaceResult
    {
        public IllegalWordsRiskLevel RiskLevel;
        public string Result;
    }
}

namespace ToolGood.TextFilter.Application
{
    public static class TextFilterApplication
    {
        /// <summary>Masks every listed word in the text (and in <paramref name="text"/>, which the caller sends on Reject) with <paramref name="replaceChar"/>; Reject when one is found.</summary>
        public static IllegalWordsReplaceResult Replace(ref string text, ref char replaceChar, ref bool option1, ref bool option2, ref bool option3)
        {
            var result = new IllegalWordsReplaceResult { RiskLevel = IllegalWordsRiskLevel.Pass, Result = text };
            if (string.IsNullOrEmpty(text)) return result;
            var masked = new StringBuilder(text);
            foreach (var word in IllegalWordDetection.Words)
            {
                for (int i = text.IndexOf(word, StringComparison.OrdinalIgnoreCase); i >= 0;
                     i = text.IndexOf(word, i + 1, StringComparison.OrdinalIgnoreCase))
                {
                    for (int k = 0; k < word.Length; k++) masked[i + k] = replaceChar;
                    result.RiskLevel = IllegalWordsRiskLevel.Reject;
                }
            }
            text = result.Result = masked.ToString();
            return result;
        }
    }
}
