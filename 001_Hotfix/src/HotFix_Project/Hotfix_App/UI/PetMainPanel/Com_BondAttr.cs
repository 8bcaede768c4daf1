/*
 * Fills a bond-bonus block with a level line, a state line and one row per attribute entry. Each
 * row is cloned from a template Com_Attr under m_Tran_AttrRoot. InitGeneralObjects binds the
 * prefab references by index and then runs OnInit, which creates the row pool and the table of
 * percent keys. SetData and SetBaseData first hide every pooled row and then show one row per
 * attribute, so rows are reused across calls and only created when the data is longer than the
 * pool. ClearGeneralObjects expects init to have run, because OnClear walks the pool.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;

public class Com_BondAttr : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_bondattr.prefab";
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Lv;
    public TextMeshProUGUI m_Txt_State;
    public RectTransform m_Tran_AttrRoot;
    public Com_Attr m_Com_Attr;

    /// <summary>
    /// Pool of cloned rows. The i-th entry of data.Attr always uses list[i]. Rows beyond the
    /// current entry count stay hidden but are kept for the next call.
    /// </summary>
    List<Com_Attr> list;
    /// <summary>
    /// Attribute keys whose values are shown with a trailing percent sign. Lookup is an exact,
    /// case-sensitive Linq Contains over this array.
    /// </summary>
    private string[] spacialAttr;
    private void OnInit()
    {
        list = new List<Com_Attr>();
        spacialAttr = new string[]
        {
            //百分比属性
            "rdmginc",    //增加所受伤害（p）
            "rdmgdec",    //降低所受伤害（p）
            "rpdmginc",   //提高物理伤害（p）
            "rpmgdec",
            "rexpinc",
            "rcouter",    //几率使用反击（p）
            "raPoison",   //中毒抗性（p）
            "raSleep",
            "raStone",
            "raDrunk",
            "raConfusion",
            "raAmnesia",
            "raCritDmgInc",//增加爆击伤害（p）
            "rCritDmgInc", //增加自身所受爆击伤害（p）
            "rMaxHp",      //增加体力上限(p)
            "rMaxMp",      //增加精神力上限(p)
            "rAttackPower", //攻击力（p）
            "rDefencePower",  //防御力（p）
            "rAgility",  //敏捷（p）
            "rMagicPower",  //魔力（p）
            "rRecovery"    //恢复力（p）
        };
    }
    /// <summary>
    /// Releases the bindings of every cloned row and drops the pool and the key table. Any later
    /// SetData call would hit a null list.
    /// </summary>
    private void OnClear()
    {
        // Each row was initialised in SetData or SetBaseData, so each one owns references that
        // must be cleared.
        foreach (var com in list)
        {
            com.ClearGeneralObjects();
        }
        list.Clear();
        list = null;
        spacialAttr = null;
    }
    public string GetResPath() { return RESPATH; }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var com = collectorObj.GetComponent<ReferenceCollector>();
        if (com != null)
        {
            InitGeneralObjects(com);
        }
    }
    /// <summary>
    /// Indices 0–3 must follow the order of the prefab's ReferenceCollector. An entry of the wrong
    /// type becomes null through `as` instead of throwing. OnInit runs last, so the pool exists
    /// before any SetData call.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        object[] objs = collector.ReferenceMap;
        m_Txt_Lv = objs[(0)] as TextMeshProUGUI;
        m_Txt_State = objs[(1)] as TextMeshProUGUI;
        m_Tran_AttrRoot = objs[(2)] as RectTransform;
        m_Com_Attr = new Com_Attr();
        // The template row stays bound as a field; it is only the source for clones and never
        // shows data itself.
        m_Com_Attr.InitGeneralObjects(objs[(3)] as ExportUI);
        OnInit();
    }
    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Txt_Lv = null;
        m_Txt_State = null;
        m_Tran_AttrRoot = null;
        // The template row is cleared after the pool, which OnClear has already emptied.
        m_Com_Attr.ClearGeneralObjects();
        m_Com_Attr = null;
    }
    /// <summary>
    /// Level and activation text come straight from the arguments. For example, with 3 pooled rows
    /// and data holding 2 attributes, all 3 rows are hidden, the first 2 are refilled and shown,
    /// and the third stays hidden. With 5 attributes, 2 new clones are appended.
    /// </summary>
    public void SetData(PetBondSubData data, bool isActivate)
    {
        m_Txt_Lv.text = string.Format("{0}级加成", data.Level);
        m_Txt_State.text = isActivate ? "已激活" : "未激活";
        foreach (var com in list)
        {
            // Hiding first keeps rows left over from a longer earlier data set off screen.
            com.collector.gameObject.SetActive(false);
        }
        var i = 0;
        foreach (var attr in data.Attr)
        {
            Com_Attr com;
            if (list.Count > i)
            {
                com = list[i];
            }
            else
            {
                com = new Com_Attr();
                // The clone is parented under the attribute root, so its layout follows that
                // container.
                var obj = GameObject.Instantiate(m_Com_Attr.collector.gameObject, m_Tran_AttrRoot);
                com.InitGeneralObjects(obj);
                list.Add(com);
            }
            com.collector.gameObject.SetActive(true);
            // The attribute name is written to the TextMeshProUGUI on the row's root object, not
            // to a named child field.
            com.collector.GetComponent<TextMeshProUGUI>().text = Manager<PlayerManager>.Instance.GetAttrName(attr.Key);
            // A key in spacialAttr with value 5 shows "+5%"; any other key shows "+5".
            if (spacialAttr.Contains(attr.Key))
            {
                com.m_Txt_AttrNum1.text = string.Format("+{0}%", attr.Value);
            }
            else
            {
                com.m_Txt_AttrNum1.text = string.Format("+{0}", attr.Value);
            }
            i++;
        }
    }
    /// <summary>
    /// The row handling matches SetData; only the state line differs. NeedPoint 0 gives "满档", while
    /// NeedPoint 3 gives "-3档以上" after the fixed prefix.
    /// </summary>
    public void SetBaseData(PetBondSubData data)
    {
        m_Txt_Lv.text = string.Format("{0}级加成", data.Level);
        var s = data.NeedPoint == 0 ? "满档" : string.Format("-{0}档以上", data.NeedPoint);
        m_Txt_State.text = "羁绊宠物达到" + s;
        foreach (var com in list)
        {
            com.collector.gameObject.SetActive(false);
        }
        var i = 0;
        foreach (var attr in data.Attr)
        {
            Com_Attr com;
            if (list.Count > i)
            {
                com = list[i];
            }
            else
            {
                com = new Com_Attr();
                var obj = GameObject.Instantiate(m_Com_Attr.collector.gameObject, m_Tran_AttrRoot);
                com.InitGeneralObjects(obj);
                list.Add(com);
            }
            com.collector.gameObject.SetActive(true);
            com.collector.GetComponent<TextMeshProUGUI>().text = Manager<PlayerManager>.Instance.GetAttrName(attr.Key);
            if (spacialAttr.Contains(attr.Key))
            {
                com.m_Txt_AttrNum1.text = string.Format("+{0}%", attr.Value);
            }
            else
            {
                com.m_Txt_AttrNum1.text = string.Format("+{0}", attr.Value);
            }

            i++;
        }
    }
}
