/*
 * Shows a pet's gear value as "N档" text and lights exactly one of four tier objects chosen by the
 * value's range. SetData also stores the gear and the rarity, and the collector's button reads
 * both when clicked. On a click, the rarity picks a damage config, and the gear picks an entry
 * from its rate lists. The entry's damage and defence rates open PetRarePanel at this component's
 * position. InitGeneralObjects must run before SetData or a click, because both use the bound
 * references.
 */
using cfg;
using cfg.Pet;
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class Com_PetAttrStatus : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_petattrstatus.prefab";
    public ReferenceCollector collector;
	public GameObject m_Obj_Full;
	public TextMeshProUGUI m_Txt_Full;
	public GameObject m_Obj_Zise;
	public TextMeshProUGUI m_Txt_Status1;
	public GameObject m_Obj_Lanse;
	public TextMeshProUGUI m_Txt_Status2;
	public GameObject m_Obj_Huise;
	public TextMeshProUGUI m_Txt_Status3;

   
    private void OnInit()
    {
        collector.GetComponent<CustomButton>().onClick.AddListener(OnPetRateClickCallback);
    }

    private void OnClear()
    {
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        // With no ReferenceCollector on the object nothing is bound, and later calls will hit null
        // fields.
        if (referenceCollector != null) { InitGeneralObjects(referenceCollector); }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        Object[] mObjs = collector.ReferenceMap;
        // Slot indices must match the order of the prefab's ReferenceCollector map; a wrong type
        // at a slot yields null through "as".
        m_Obj_Full = mObjs[0] as GameObject;
        m_Txt_Full = mObjs[1] as TextMeshProUGUI;
        m_Obj_Zise = mObjs[2] as GameObject;
        m_Txt_Status1 = mObjs[3] as TextMeshProUGUI;
        m_Obj_Lanse = mObjs[4] as GameObject;
        m_Txt_Status2 = mObjs[5] as TextMeshProUGUI;
        m_Obj_Huise = mObjs[6] as GameObject;
        m_Txt_Status3 = mObjs[7] as TextMeshProUGUI;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Obj_Full = null;
        m_Txt_Full = null;
        m_Obj_Zise = null;
        m_Txt_Status1 = null;
        m_Obj_Lanse = null;
        m_Txt_Status2 = null;
        m_Obj_Huise = null;
        m_Txt_Status3 = null;
    }

    /// <summary>
    /// Starts below the click threshold, so clicks before SetData do nothing.
    /// </summary>
    int m_gears = -20;
    int m_rare;

    public void SetData(int num, int rare)
    {
        m_Txt_Status1.text = string.Format("{0}档", num);
        m_Txt_Status2.text = string.Format("{0}档", num);
        m_Txt_Status3.text = string.Format("{0}档", num);
        // Ranges do not overlap: 0 and above shows Full, -5..-1 Zise, -10..-6 Lanse, below -10
        // Huise; for example -7 shows only Lanse.
        m_Obj_Full.SetActive(num >= 0);
        m_Obj_Zise.SetActive(num>= -5 && num < 0);
        m_Obj_Lanse.SetActive(num >= -10 && num < -5);
        m_Obj_Huise.SetActive(num<-10);
        m_rare = rare;
        m_gears = num;
    }


    private void OnPetRateClickCallback()
    {
        if (m_gears >= -4)
        {
            if (Manager<ConfigManager>.Instance.GetTbPetDamageConfig().DataMap.TryGetValue(m_rare, out var config))
            {
                // Gear counts back from the last list entry: with 5 entries, gear 0 gives index 4
                // and gear -2 gives index 2.
                int step = config.DamageRate.Count - 1 + m_gears;  //加上负号  对应档数只有 -4~0档 
                int Damage = config.DamageRate[step];
                int Defence = config.DefenceRate[step];
                // The popup opens only when at least one of the two rates is positive.
                if (Damage > 0 || Defence > 0)
                {
                    UIManager.GetUIPanel<PetRarePanel>().Open(Damage, Defence, collector.transform.position);
                }
            }
        }
    }
}
