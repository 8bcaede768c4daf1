/*
 * Displays one currency entry in a message box choice: an icon, an amount and a background chosen
 * by the currency's quality. SetData with a Proto_MessageBox stores the box info and the entry's
 * index. It shows the needed amount and colours it by whether Nums covers Need. A click on the
 * CustomButton on the collector's object passes the stored info and index to the callback set
 * through SetOnClickCallback. The two currency overloads differ only in whether they format a
 * number or show the given text.
 */
using System;
using cfg.Currency;
using UnityEngine;
public class Com_Money1 : IUIGeneral
{
    #region Template

    private string m_Uid;
    public CustomButton Button;
    /// <summary>
    /// Set through SetOnClickCallback. While it is null, a click does nothing.
    /// </summary>
    private Action<Proto_MessageBox, int> m_Callback;
    public Proto_MessageBox m_info;
    private int m_Index;
    private UnityEngine.UI.Image m_Bg;
    public const string RESPATH = "assets/res/prefabs/ui/common/com_money1.prefab";
    public ReferenceCollector collector;
    public UnityEngine.UI.Image m_Img_Select;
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

        m_Img_Select = objs[0] as UnityEngine.UI.Image;
        m_Img_MoneyIcon = objs[1] as UnityEngine.UI.Image;
        m_Txt_Money = objs[2] as TMPro.TextMeshProUGUI;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;

        m_Img_Select = null;
        m_Img_MoneyIcon = null;
        m_Txt_Money = null;
    }

    #endregion
    public void SetData(string uid, Proto_MessageBox rInfo, int rIndex)
    {
        m_Uid = uid;
        m_info = rInfo;
        m_Index = rIndex;

        var score = m_info.Nums;
        var need = m_info.Need;
        // The needed amount, not the held amount, is what gets drawn.
        SetData((PROTO_CURRENCY)rInfo.MoneyType, need);
        // Dark brown when Nums is at least Need, red otherwise. It is set after the overload, so
        // it replaces any earlier colour.
        m_Txt_Money.color = score >= need ? new Color32(74, 23, 5, 255) : Color.red;
    }

    public void SetOnClickCallback(Action<Proto_MessageBox, int> clickCallback)
    {
        m_Callback = clickCallback;
    }

    private void OnClikCallback()
    {
        // Passes the info and index from the most recent SetData call.
        m_Callback?.Invoke(m_info, m_Index);
    }
    public void SetData(PROTO_CURRENCY curr, Int32 num)
    {
        m_Img_MoneyIcon.LoadSpriteFromProject(Manager<RoleManager>.Instance.GetCurrenyRes(curr), null, true);

        // Below 100000 the plain number is shown. From 100000 to 999999 it is shown in units of 万
        // (ten thousand) with two decimals, so 123456 becomes "12.35万". From 1000000 up one
        // decimal is used, so 2500000 becomes "250.0万".
        if (num < 100000)
        {
            m_Txt_Money.text = num.ToString();
        }
        else if (num < 1000000)
        {
            m_Txt_Money.text = string.Format("{0:F2}万", num / 10000f);

        }
        else
        {
            m_Txt_Money.text = string.Format("{0:F1}万", num / 10000f);
        }
        // Quality 1, 2 or 3 picks a background sprite. Any other quality, or a missing config,
        // leaves the current background in place.
        CurrencyTypeConfig cfg = Manager<cfg.ConfigManager>.Instance.GetTbCurrencyTypeConfig().GetOrDefault((int)curr);
        if (cfg != null)
        {
            if (cfg.Quality == 1)
            {
                m_Bg.LoadSpriteFromProject("assets/res/art/ui/atlastex/CommonResource/dj_d_pt.png");
            }
            else if (cfg.Quality == 2)
            {
                m_Bg.LoadSpriteFromProject("assets/res/art/ui/atlastex/CommonResource/tb_d_yin.png");
            }
            else if (cfg.Quality == 3)
            {
                m_Bg.LoadSpriteFromProject("assets/res/art/ui/atlastex/CommonResource/dj_d_jin.png");
            }
        }
    }
    public void SetData(PROTO_CURRENCY curr, String text)
    {
        m_Img_MoneyIcon.LoadSpriteFromProject(Manager<RoleManager>.Instance.GetCurrenyRes(curr), null, true);
        // The caller's text is shown exactly as given.
        m_Txt_Money.text = text;
        CurrencyTypeConfig cfg = Manager<cfg.ConfigManager>.Instance.GetTbCurrencyTypeConfig().GetOrDefault((int)curr);
        if (cfg != null)
        {
            if (cfg.Quality == 1)
            {
                m_Bg.LoadSpriteFromProject("assets/res/art/ui/atlastex/CommonResource/dj_d_pt.png");
            }
            else if (cfg.Quality == 2)
            {
                m_Bg.LoadSpriteFromProject("assets/res/art/ui/atlastex/CommonResource/tb_d_yin.png");
            }
            else if (cfg.Quality == 3)
            {
                m_Bg.LoadSpriteFromProject("assets/res/art/ui/atlastex/CommonResource/dj_d_jin.png");
            }
        }
    }
    private void OnInit()
    {
        Button = collector.GetComponent<CustomButton>();
        if (Button != null)
        {
            Button.onClick.AddListener(OnClikCallback);
        }
        // The background image is the Image on the collector's own object, which the quality
        // sprites are loaded into.
        m_Bg = collector.GetComponent<UnityEngine.UI.Image>();
    }

    private void OnClear()
    {
        // Only the stored info is dropped, so a later click passes null info with the old index.
        m_info = null;
    }
}
