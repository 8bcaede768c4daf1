/*
 * Controls one emoji cell in a picker. It shows a sprite and, on click, hands a rich-text face tag
 * for its index to the callback given in SetData. The Image and Button are taken from the
 * collector's own object rather than from ReferenceMap. The two-argument SetData produces chatface
 * tags; the TMP_SpriteAsset form sets the old-emoji flag, which only OnClear resets, so clicks
 * then produce sprite tags.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_Emoji : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/chatpanel/com_emoji.prefab";
    public ReferenceCollector collector;
    private Image m_Image;
    private Button m_Button;
    private int m_Index;
    private Action<string> m_Action;
    private bool m_IsOldEmoj = false;

    private void OnInit()
    {
        m_Image = collector.GetComponent<Image>();
        m_Button = collector.GetComponent<Button>();
        m_Button.onClick.AddListener(OnClickEmoji);
    }

    private void OnClear()
    {
        m_Image = null;
        // Removing the listener stops a reused cell from calling OnClickEmoji twice after the next
        // OnInit.
        m_Button.onClick.RemoveListener(OnClickEmoji);
        m_Button = null;
        m_Action = null;
        m_IsOldEmoj = false;
    }


    public string GetResPath()
        => RESPATH;

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var uiBind = collector.ReferenceMap;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
    }

    private void OnClickEmoji()
    {
        string faceStr = "";
        if (!m_IsOldEmoj)
        {
            // For example, index 3 yields <chatface=3>, or <sprite=3> once the old-emoji flag is
            // set.
            faceStr = $"<chatface={m_Index}>";
        }
        else
        {
            faceStr = $"<sprite={m_Index}>";
        }
        m_Action?.Invoke(faceStr);
    }

    public void SetData(int index, Action<string> action)
    {
        m_Action = action;
        m_Index = index;
        m_Image.sprite = Manager<ChatManager>.Instance.GetEmojiSprite(index);
    }

    public void SetData(int index, Action<string> action,TMP_SpriteAsset asset)
    {
        m_Action = action;
        m_Index = index;
        //处理旧表情
        m_IsOldEmoj = true;
        Texture tex = asset.spriteSheet;
        TMP_SpriteGlyph glyph = asset.spriteGlyphTable[index];

        UnityEngine.TextCore.GlyphRect glyphRect = glyph.glyphRect;
        Rect rect = new Rect(glyphRect.x, glyphRect.y, glyphRect.width, glyphRect.height);

        // Pixels-per-unit is the sheet width over the glyph width; for example, a 512-pixel sheet
        // and a 32-pixel glyph give 16. The glyph rectangle is cut from the sheet around a centred
        // pivot.
        Sprite sprite = Sprite.Create(tex as Texture2D, rect, new Vector2(0.5f, 0.5f), asset.spriteSheet.width / glyph.metrics.width);
        m_Image.sprite = sprite;
    }
}
