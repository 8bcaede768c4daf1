/*
 * Styles one barrage line. OnInit caches the root Image and HorizontalLayoutGroup and records the
 * starting anchored position. ResetData then applies the background sprite, text, colour and
 * padding stored at one index of the barrage config.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Com_Bullet : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/battlepanel/com_bullet.prefab";

    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_BulletText;

    /// 背景图片
    private Image m_BgImage;

    /// 初始位置
    public Vector2 m_InitPosition;

    HorizontalLayoutGroup m_LayOut;
    void OnInit()
    {
        // Keeps an image already cached; OnClear nulls it so the next init fetches it again.
        if (m_BgImage == null)
            m_BgImage = collector.GetComponent<Image>();
        m_LayOut = collector.GetComponent < HorizontalLayoutGroup>();
        m_InitPosition = collector.rectTransform().anchoredPosition;
    }

    void OnClear()
    {
        m_BgImage = null;
        m_LayOut = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector reference = collectorObj.GetComponent<ReferenceCollector>();
        if (reference != null)
        {
            InitGeneralObjects(reference);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;

        UnityEngine.Object[] objArray = collector.ReferenceMap;
        m_Txt_BulletText = objArray[0] as TextMeshProUGUI;

        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();

        collector = null;
        m_Txt_BulletText = null;
    }

    public void ResetData( int index ,string msg)
    {
        var config = Manager<BattleWatchManager>.Instance.m_BarrageConfig.barrageAssets;

        // An index outside bgSprites returns early and keeps the previous look. contentColors and
        // padding are read at the same index.
        if (index < 0 || index >= config.bgSprites.Length)
            return;
        m_BgImage.sprite = config.bgSprites[index];
        m_Txt_BulletText.text = msg;
        m_Txt_BulletText.color = config.contentColors[index];
        // The Vector4 maps x, y, z and w to left, right, top and bottom, truncated to int. For
        // example, (10.7, 12, 4, 6) gives left 10, right 12, top 4 and bottom 6.
        Vector4 edge = config.padding[index];
        m_LayOut.padding.left = (int)edge.x;
        m_LayOut.padding.right = (int)edge.y;
        m_LayOut.padding.top = (int)edge.z;
        m_LayOut.padding.bottom = (int)edge.w;

    }
}
