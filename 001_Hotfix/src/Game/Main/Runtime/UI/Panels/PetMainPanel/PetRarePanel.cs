/*
 * Shows a small popup with a damage bonus and a damage reduction value at a position given by the
 * caller. Open stores the two raw rates and the position, then calls the base Open. OnShow hooks a
 * close click onto the popup object, clamps the position into a fixed box, moves the background
 * there and writes both percentages.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using ColorUtility = UnityEngine.ColorUtility;
using UnityEngine.EventSystems;
using TMPro;

public class PetRarePanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/petrarepanel.prefab";

    #region UI

    public ReferenceCollector collector;
    public GameObject m_Obj_Rare;
    public RectTransform m_Tran_RareBg;
    public TextMeshProUGUI m_Txt_RareAttack;
    public TextMeshProUGUI m_Txt_RareDefense;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var comp = collectorObj.GetComponent<ReferenceCollector>();
        if (comp != null)
        {
            InitGeneralObjects(comp);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        // The ReferenceCollector entries are read by position, so indices 0 to 3 must match the
        // prefab's order; an entry of another type becomes null through the as cast.
        m_Obj_Rare = objs[0] as GameObject;
        m_Tran_RareBg = objs[1] as RectTransform;
        m_Txt_RareAttack = objs[2] as TextMeshProUGUI;
        m_Txt_RareDefense = objs[3] as TextMeshProUGUI;

    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Obj_Rare = null;
        m_Tran_RareBg = null;
        m_Txt_RareAttack = null;
        m_Txt_RareDefense = null;

    }


    public PetRarePanel() : base(EUILayer.Bottom)
    {

    }

    #endregion

    private int m_damageRate;
    private int m_defenceRate;
    /// <summary>
    /// The caller's position is kept here and clamped in OnShow, not in Open.
    /// </summary>
    private Vector3 m_Pos;
    public void Open(int damageRate, int defenceRate, Vector3 Pos)
    {
        m_damageRate = damageRate;
        m_defenceRate = defenceRate;
        m_Pos = Pos;
        Open();
    }
    protected override void OnShow()
    {
        m_Obj_Rare.GetComponent<Button>().onClick.AddListener(Close);

        // x is kept within [-3004.75, -2994.76] and y within [-3, 3]; e.g. (-2990, 5) becomes
        // (-2994.76, 3) before it is applied to the background.
        if (m_Pos.x > -2994.76f)
        {
            m_Pos.x = -2994.76f;
        }
        if (m_Pos.x < -3004.75f)
        {
            m_Pos.x = -3004.75f;
        }
        if (m_Pos.y > 3f)
        {
            m_Pos.y = 3f;
        }
        if (m_Pos.y < -3f)
        {
            m_Pos.y = -3f;
        }
        m_Tran_RareBg.position = m_Pos;
        // The rates are divided by 100 with integer division, so 1550 shows as 15% and any value
        // below 100 shows as 0%.
        m_Txt_RareAttack.text = string.Format("伤害加成增加   {0}%", m_damageRate / 100);
        m_Txt_RareDefense.text = string.Format("受到伤害减少   {0}%", m_defenceRate / 100);
    }

    protected override void OnDestroy()
    {
    }
}
