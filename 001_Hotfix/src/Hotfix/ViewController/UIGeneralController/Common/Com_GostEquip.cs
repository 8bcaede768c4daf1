/*
 * Shows one equipment slot of a pet and lets the player fill or empty it. SetData records the
 * owner uid and pet index and draws either the empty state or the configured item. A click on the
 * root button opens the item chooser for an empty slot, or asks whether to unequip the current
 * item.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


public class Com_GostEquip : IUIGeneral
{
    private CustomButton m_Button;
    private string m_Kuid;
    private int m_PetIndex;
    private cfg.Item.ItemConfig m_EquipConfig;
    public ReferenceCollector collector = null; public const string RESPATH = "assets/res/prefabs/ui/common/com_gostequip.prefab";
    
    public UnityEngine.GameObject m_Obj_Empty; public UnityEngine.UI.Image m_Img_Equip; public TMPro.TextMeshProUGUI m_Txt_Name; 
    private void OnClickEquip()
    {
        if (m_EquipConfig == null)
        {
            Manager<ItemManager>.Instance.OpenChoseItem("筛选道具", 3, m_Kuid, m_PetIndex);
            return;
        }
        // On confirmation, PetManager is sent -1 as the equipment together with the stored pet
        // index and uid, read when the dialog is confirmed.
        Manager<NotifyManager>.Instance.ShowMessageBox("是否要卸下" + m_EquipConfig.Secretname + "?", "", () => { Manager<PetManager>.Instance.SendPetEquip("卸下装备", -1, m_PetIndex, m_Kuid); });
    }

    /// <summary>
    /// An equipId below 1 means an empty slot. An id with no ItemConfig entry shows the image
    /// without loading a sprite, leaves the name text unchanged and keeps m_EquipConfig null, so a
    /// click opens the chooser.
    /// </summary>
    public void SetData(int equipId, string uid, int petIndex)
    {
        m_Kuid = uid;
        m_PetIndex = petIndex;
        if (equipId < 1)
        {
            m_EquipConfig = null;
            m_Obj_Empty.SetActive(true);
            m_Img_Equip.gameObject.SetActive(false);
            m_Txt_Name.text = "未配置";
        }
        else
        {
            m_Obj_Empty.SetActive(false);
            m_Img_Equip.gameObject.SetActive(true);
            m_EquipConfig = Manager<cfg.ConfigManager>.Instance.GetTbItemConfig().GetOrDefault(equipId);
            if (m_EquipConfig != null)
            {
                Manager<ItemManager>.Instance.LoadSprite(m_Img_Equip, (uint)m_EquipConfig.Imagenumber);
                m_Txt_Name.text = m_EquipConfig.Secretname;
            }
        }
    }

    void OnInit()
    {
        // The click target is the CustomButton on the collector's own object, not a ReferenceMap
        // entry.
        m_Button = collector.GetComponent<CustomButton>();
        m_Button.onClick.AddListener(OnClickEquip);
    }

    void OnClear()
    {
        m_Button = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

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
        var col_objs = collector.ReferenceMap;
        m_Obj_Empty = col_objs[0] as UnityEngine.GameObject;
        m_Img_Equip = col_objs[1] as UnityEngine.UI.Image;
        m_Txt_Name = col_objs[2] as TMPro.TextMeshProUGUI;
        
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        
        m_Obj_Empty = null;m_Img_Equip = null;m_Txt_Name = null;
    }
}
