/*
 * Loads two word-list assets at init and wraps the ToolGood text filter. The first asset's bytes
 * are handed to MemoryCache. The second asset's text is split on '|' and passed to
 * IllegalWordDetection. If an asset is missing, an error is logged and that part is not
 * initialised. Filter returns masked text, and IsPassFilter checks the risk level only.
 */
using System;
using ToolGood.TextFilter;
using ToolGood.TextFilter.App.Datas.Results;
using ToolGood.TextFilter.Application;
using ToolGood.TextFilter.Commons;
using UnityEngine;

public class FilterManager : Manager<FilterManager>
{
    protected override void OnInit()
    {
        base.OnInit();
        InitFilterWord();
    }

    protected override void OnDisConnect()
    {
    }

    protected override void OnDestroy()
    {
    }

    /// <summary>
    /// 初始化敏感词数据
    /// </summary>
    void InitFilterWord()
    {
        var file = ResourceManager.Instance.LoadAsset("assets/res/config/textfilterwords.bytes", typeof(TextAsset)) as TextAsset;
        if (file == null || file.bytes == null)
        {
            Log.Error("textfilter数据数据为空", false);
        }
        else
        {
            MemoryCache.DataFileBytes = file.bytes;
            MemoryCache.Init();
        }
        // The asset is released on both branches, after its bytes have been handed to MemoryCache.
        ResourceManager.Instance.DisposeAsset(file);

        var file1 = ResourceManager.Instance.LoadAsset("assets/res/config/badword.bytes", typeof(TextAsset)) as TextAsset;
        if (file1 == null || file1.text == null)
        {
            Log.Error("badword数据数据为空", false);
        }
        else
        {
            // StringSplitOptions.None keeps empty entries, so "a||b" yields "a", "", "b".
            IllegalWordDetection.Init(file1.text.Split('|', StringSplitOptions.None));
        }
        ResourceManager.Instance.DisposeAsset(file1);
    }

    /// <summary>
    /// 过滤
    /// </summary>
    /// <param name="message"></param>
    /// <returns>过滤后内容</returns>
    public string Filter(string message)
    {
        // Matches are replaced with '*'. On a Reject risk level, the method returns message as the
        // by-ref Replace call left it, instead of temp.Result.
        char ch = '*'; bool b = false, b1 = true, b2 = false;
        IllegalWordsReplaceResult temp = TextFilterApplication.Replace(ref message, ref ch, ref b, ref b1, ref b2);
        if (temp.RiskLevel == IllegalWordsRiskLevel.Reject)
        {
            return message;
        }
        message = temp.Result;
        return message;
    }

    /// <summary>
    /// 是否通过过滤
    /// </summary>
    /// <param name="message"></param>
    /// <returns>不通过返回True</returns>
    public bool IsPassFilter(string message)
    {
        // Same call as Filter, except the first flag is true, and only RiskLevel is read from the
        // result.
        char ch = '*'; bool b = true, b1 = true, b2 = false;
        IllegalWordsReplaceResult temp = TextFilterApplication.Replace(ref message, ref ch, ref b, ref b1, ref b2);
        return temp.RiskLevel == IllegalWordsRiskLevel.Reject;
    }
}
