/*
 * Chat text that handles pointer clicks on its link tags. It hit-tests the click against the
 * text's links and passes the hit link's info to every listener in onLinkClicked, in list order.
 * After that it raises onHrefAfterClick. Clicks that miss all links raise nothing.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 聊天消息文字：点击文字中的 &lt;link&gt; 时通知 onLinkClicked 的每个监听，之后发出 onHrefAfterClick
/// </summary>
public class TMP_MessageText : TextMeshProUGUI, IPointerClickHandler
{
    /// <summary>
    /// 链接被点击（参数为被点中的链接）
    /// </summary>
    public readonly List<Action<TMP_LinkInfo>> onLinkClicked = new List<Action<TMP_LinkInfo>>();

    /// <summary>
    /// 链接点击处理完之后
    /// </summary>
    public event Action onHrefAfterClick;

    public void OnPointerClick(PointerEventData eventData)
    {
        // Returns a negative index when the click hits no link.
        int linkIndex = TMP_TextUtilities.FindIntersectingLink(this, eventData.position, eventData.pressEventCamera);
        if (linkIndex < 0)
        {
            return;
        }
        TMP_LinkInfo linkInfo = textInfo.linkInfo[linkIndex];
        // Iterates over a copy, so listeners can add or remove entries during dispatch without
        // breaking the loop.
        foreach (var listener in onLinkClicked.ToArray())
        {
            listener?.Invoke(linkInfo);
        }
        onHrefAfterClick?.Invoke();
    }
}
