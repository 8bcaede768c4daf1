/*
 * Shows a currency or item icon with an amount, coloured to show whether the holder has enough.
 * SetData and SetNormalData store the uid, currency type, amount and a mode flag. When
 * PlayerDataHolder raises a gold change for that uid, OnGoldChanged redraws through the matching
 * path. OnInit subscribes to that event and OnClear removes the subscription. Both SetItem
 * overloads turn comparison off, so change events leave their text alone. IsFlag exposes the last
 * enough-or-not result to callers.
 */
using NumType = System.Int32;
using System;
using UnityEngine;
using cfg.Currency;
using TMPro;
using static Util;

public class Com_Money : IUIGeneral
{
    #region Template

    private string m_Uid;
    public PROTO_CURRENCY m_Type;
    public NumType m_Num;
    private bool m_isCompare;
    /// <summary>
    /// Set to true when the held amount is at least m_Num, and reset to false at the start of
    /// Refresh and SetNormalData. Only the comparing paths set it to true.
    /// </summary>
    public bool IsFlag;
    private string greenColor;
    private string redColor;
    private Color32 m_NormalColor;
    /// <summary>
    /// Picks the redraw path for change events: true replays SetNormalData with the component
    /// colour, false calls Refresh with rich-text colour tags.
    /// </summary>
    private bool m_isNormal;
    public UnityEngine.UI.Image m_Bg;
    public const string RESPATH = "assets/res/prefabs/ui/common/com_money.prefab";
    public ReferenceCollector collector;
    public UnityEngine.UI.Image m_Img_MoneyIcon;
    public TMPro.TextMeshProUGUI m_Txt_Money;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector rc = collectorObj.GetComponent<ReferenceCollector>();
        if (rc != null)
        {
            InitGeneralObjects(rc);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;

        m_Img_MoneyIcon = objs[0] as UnityEngine.UI.Image;
        m_Txt_Money = objs[1] as TMPro.TextMeshProUGUI;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;

        m_Img_MoneyIcon = null;
        m_Txt_Money = null;
    }

    #endregion
    private void OnGoldChanged(string uid)
    {
        // Only events for the stored uid are handled, and only in compare mode. Non-comparing text
        // does not depend on current holdings.
        if (uid == m_Uid && m_isCompare)
        {
            if (m_isNormal)
            {
                SetNormalData(m_Uid, m_Type, m_Num, m_NormalColor, m_isCompare);
            }
            else
            {
                Refresh();
            }
        }
    }
    public void SetData(string uid, PROTO_CURRENCY type, NumType num, bool isCompare = true, string green = "#77C200", string red = "#FF7E56")
    {
        m_Uid = uid;
        m_Type = type;
        m_Num = num;
        m_isCompare = isCompare;
        // Returns to rich-text colour mode, so later change events go to Refresh.
        m_isNormal = false;
        greenColor = green;
        redColor = red;
        m_Img_MoneyIcon.LoadSpriteFromProject(Manager<RoleManager>.Instance.GetCurrenyRes(type));
        Refresh();
    }
    public void SetStoreItemData(string uid, PROTO_CURRENCY type, NumType num)
    {
        m_Uid = uid;
        m_Type = type;
        m_Num = num;
        m_Img_MoneyIcon.LoadSpriteFromProject(Manager<RoleManager>.Instance.GetCurrenyRes(type));
        string str = "";
        IsFlag = false;
        NumType num1 = Manager<RoleManager>.Instance.GetCurrenyNum(m_Uid, m_Type);
        // The store layout uses fixed green and red tags and ignores any colours set earlier.
        IsFlag = num1 >= m_Num;
        if (IsFlag)
        {
            // "N0" adds group separators and drops decimals, so 12345 shows as "12,345" under a
            // culture that uses commas.
            str = "<color=#5BA028>" + m_Num.ToString("N0") + "</color>";
        }
        else
        {
            str = "<color=#FF7E56>" + m_Num.ToString("N0") + "</color>";
        }
        m_Txt_Money.text = str;
    }

    public void SetItem(int grano, NumType needNum, NumType haveNum, string green = "#5BA028")
    {
        m_isCompare = false;
        ExternalAbManager.LoadSpriteAsync(m_Img_MoneyIcon, (uint)grano);
        greenColor = green;
        string str = "";
        if (haveNum >= needNum)
        {
            // The needed amount is written raw, without N0 grouping.
            str = $"<color={greenColor}>{needNum}</color>";
        }
        else
        {
            str = $"<color=#FF7E56>{needNum}</color>";
        }
        m_Txt_Money.text = str;
    }

    public void SetItem(int itemId, NumType needNum, string green = "#5BA028", string red = "#FF7E56", bool compare = false, string uid = "")
    {
        m_isCompare = false;
        // The icon comes from the item's Imagenumber in ItemManager's ItemDic.
        Manager<ItemManager>.Instance.LoadSprite(m_Img_MoneyIcon, (uint)Manager<ItemManager>.Instance.ItemDic[itemId].Imagenumber);
        greenColor = green;
        redColor = red;
        string str = "";
        // Without compare, the text is always green and IsFlag keeps its previous value.
        if (compare)
        {
            if (Manager<ItemManager>.Instance.GetItemNumByUid(uid, itemId) >= needNum)
            {
                str = $"<color={greenColor}>{needNum}</color>";
                IsFlag = true;
            }
            else
            {
                str = $"<color={redColor}>{needNum}</color>";
                IsFlag = false;
            }
        }
        else
        {
            str = $"<color={greenColor}>{needNum}</color>";
        }
        m_Txt_Money.text = str;
    }

    private void Refresh()
    {
        string str = "";
        IsFlag = false;
        if (m_isCompare)
        {
            NumType num = Manager<RoleManager>.Instance.GetCurrenyNum(m_Uid, m_Type);
            IsFlag = num >= m_Num;
            if (IsFlag)
            {
                str = "<color=" + greenColor + ">" + m_Num.ToString("N0") + "</color>";
            }
            else
            {
                str = "<color=" + redColor + ">" + m_Num.ToString("N0") + "</color>";
            }
        }
        else
        {
            // In this mode m_Num counts seconds, and seconds are dropped from the display. For
            // example, 93784 shows as "1天 02:03" (1 day, 2 hours, 3 minutes) and 3700 shows as
            // "01:01".
            if (m_Type == PROTO_CURRENCY.PROTO_CURRENCY_AREA_TIME)
            {
                TimeSpan timeSpan = new TimeSpan(0, 0, m_Num);
                if (timeSpan.Days > 0)
                {
                    str = string.Format("<color={0}>{1}天 {2:D2}:{3:D2}</color>", greenColor, timeSpan.Days, timeSpan.Hours, timeSpan.Minutes);
                }
                else
                {
                    str = string.Format("<color={0}>{1:D2}:{2:D2}</color>", greenColor, timeSpan.Hours, timeSpan.Minutes);
                }
            }
            else
            {
                str = "<color=" + greenColor + ">" + m_Num.ToString("N0") + "</color>";
            }
        }
        m_Txt_Money.text = str;
    }

    public void SetNormalData(string uid, PROTO_CURRENCY type, NumType num, Color32 color, bool isCompare = true)
    {
        m_Uid = uid;
        m_Type = type;
        m_Num = num;
        m_isCompare = isCompare;
        m_NormalColor = color;
        m_isNormal = true;
        m_Img_MoneyIcon.LoadSpriteFromProject(Manager<RoleManager>.Instance.GetCurrenyRes(type));
        IsFlag = false;
        if (m_isCompare)
        {
            NumType num1 = Manager<RoleManager>.Instance.GetCurrenyNum(m_Uid, m_Type);
            IsFlag = num1 >= m_Num;
            if (IsFlag)
            {
                m_Txt_Money.color = m_NormalColor;
            }
            else
            {
                // Colour goes through the component's color rather than tags, because this path
                // writes plain text.
                m_Txt_Money.color = new Color32(255, 126, 86, 255);
            }
        }
        else
        {
            m_Txt_Money.color = m_NormalColor;
        }
        m_Txt_Money.text = m_Num.ToString("N0");
    }
  
    private void OnInit()
    {
        PlayerDataHolder.OnGoldChanged += OnGoldChanged;
        // m_Bg is the Image on the collector's own object and is null if there is none.
        m_Bg = collector.gameObject.GetComponent<UnityEngine.UI.Image>();
    }

    private void OnClear()
    {
        // Removing the handler stops a cleared component from reacting to later gold events.
        PlayerDataHolder.OnGoldChanged -= OnGoldChanged;
    }
}
