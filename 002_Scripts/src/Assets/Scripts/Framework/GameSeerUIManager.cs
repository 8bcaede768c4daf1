/*
 * Builds a minimal message box out of plain GameObjects for use before the hotfix UI exists.
 * ShowMessageBox replaces any current box with a new root that is kept across scene loads. It adds
 * title and message texts plus an OK and a Cancel button, then logs the text with the button
 * paths. The helpers attach to the current root, so that root must exist first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 主工程的界面：Hotfix加载前也能用的消息框
/// </summary>
public static class GameSeerUIManager
{
    public const string MessageBoxName = "MessageBox";

    private static GameObject messageBox;

    /// <summary>
    /// 显示消息框，点确定或取消后关闭并回调；已有消息框时先关掉旧的
    /// </summary>
    public static void ShowMessageBox(string msg, Action onOk, Action onCancel, string okText, string cancelText, string title)
    {
        CloseMessageBox();
        messageBox = new GameObject(MessageBoxName);
        UnityEngine.Object.DontDestroyOnLoad(messageBox);
        createText("m_Txt_Title", title);
        createText("m_Txt_Msg", msg);
        createButton("m_Btn_Ok", okText, onOk);
        createButton("m_Btn_Cancel", cancelText, onCancel);
        Debug.Log(string.Format("[{0}] {1}  ({2}: click {3}/m_Btn_Ok, {4}: click {3}/m_Btn_Cancel)", title, msg, okText, MessageBoxName, cancelText));
    }

    public static void CloseMessageBox()
    {
        if (messageBox != null)
        {
            UnityEngine.Object.Destroy(messageBox);
            // Nulling now matters because Destroy only takes effect at frame end; a new box can be
            // built at once.
            messageBox = null;
        }
    }

    private static Text createText(string name, string content)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(messageBox.transform, false);
        Text text = go.AddComponent<Text>();
        text.text = content;
        return text;
    }

    private static void createButton(string name, string label, Action onClick)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(messageBox.transform, false);
        Button button = go.AddComponent<Button>();
        Text text = new GameObject("Text").AddComponent<Text>();
        text.transform.SetParent(go.transform, false);
        text.text = label;
        button.onClick.AddListener(() =>
        {
            // Closing comes before the callback, so a callback that shows another box keeps that
            // new box.
            CloseMessageBox();
            onClick?.Invoke();
        });
    }
}
