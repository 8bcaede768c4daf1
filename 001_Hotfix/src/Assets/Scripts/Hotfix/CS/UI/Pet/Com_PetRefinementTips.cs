/*
 * A popup of five slider bars (vital, Str, Tgh, Quick, Magic) that set the stop thresholds for
 * continuous refinement, loaded from the pet's ResetInfo *Auto values. The owner must call
 * OnUpdate every frame, after SetData has stored the pet info. A left click outside the popup
 * closes it. If any slider then differs from its stored threshold, one "设置连续" request carries all
 * five values to PetManager.
 */
using Newtonsoft.Json;
using Proto;
using System.Linq;
using UnityEngine;

public class Com_PetRefinementTips : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/com_petrefinementtips.prefab";
    public ReferenceCollector collector;
    public Com_SettingPetBar m_Com_SettingPetBar_Vital;
    public Com_SettingPetBar m_Com_SettingPetBar_Atk;
    public Com_SettingPetBar m_Com_SettingPetBar_Tgh;
    public Com_SettingPetBar m_Com_SettingPetBar_Quick;
    public Com_SettingPetBar m_Com_SettingPetBar_Magic;

    string m_Uid;
    Proto_PetInfo m_Info;

    private void OnInit()
    {
    }

    private void OnClear()
    {
        m_Info = null;
        m_Uid = "";
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector referenceCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (referenceCollector != null) { InitGeneralObjects(referenceCollector); }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // Slots 0 to 4 must be in the order vital, Str, Tgh, Quick, Magic, which OnUpdate and the
        // request rely on.
        Object[] mObjs = collector.ReferenceMap;
        m_Com_SettingPetBar_Vital = new Com_SettingPetBar();
        m_Com_SettingPetBar_Vital.InitGeneralObjects(mObjs[0] as ExportUI);
        m_Com_SettingPetBar_Atk = new Com_SettingPetBar();
        m_Com_SettingPetBar_Atk.InitGeneralObjects(mObjs[1] as ExportUI);
        m_Com_SettingPetBar_Tgh = new Com_SettingPetBar();
        m_Com_SettingPetBar_Tgh.InitGeneralObjects(mObjs[2] as ExportUI);
        m_Com_SettingPetBar_Quick = new Com_SettingPetBar();
        m_Com_SettingPetBar_Quick.InitGeneralObjects(mObjs[3] as ExportUI);
        m_Com_SettingPetBar_Magic = new Com_SettingPetBar();
        m_Com_SettingPetBar_Magic.InitGeneralObjects(mObjs[4] as ExportUI);
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Com_SettingPetBar_Vital.ClearGeneralObjects();
        m_Com_SettingPetBar_Vital = null;
        m_Com_SettingPetBar_Atk.ClearGeneralObjects();
        m_Com_SettingPetBar_Atk = null;
        m_Com_SettingPetBar_Tgh.ClearGeneralObjects();
        m_Com_SettingPetBar_Tgh = null;
        m_Com_SettingPetBar_Quick.ClearGeneralObjects();
        m_Com_SettingPetBar_Quick = null;
        m_Com_SettingPetBar_Magic.ClearGeneralObjects();
        m_Com_SettingPetBar_Magic = null;
    }

    public void SetData(string uid, Proto_PetInfo info)
    {
        m_Uid = uid;
        m_Info = info;
        m_Com_SettingPetBar_Vital.SetData(info.ResetInfo.VitalAuto, true);
        m_Com_SettingPetBar_Atk.SetData(info.ResetInfo.StrAuto, true);
        m_Com_SettingPetBar_Tgh.SetData(info.ResetInfo.TghAuto, true);
        m_Com_SettingPetBar_Quick.SetData(info.ResetInfo.QuickAuto, true);
        m_Com_SettingPetBar_Magic.SetData(info.ResetInfo.MagicAuto, true);
    }
    public void OnUpdate()
    {
        // Reacts only on the frame the left button goes down.
        if (Input.GetMouseButtonDown(0))
        {
            if (this.collector.gameObject.activeSelf)
            {
                // Clicks inside the popup's rect, tested with the UI camera, leave it open.
                if (!RectTransformUtility.RectangleContainsScreenPoint(this.collector.gameObject.GetComponent<RectTransform>(), Input.mousePosition, UIManager.UICamera))
                {
                    // The popup closes on any outside click, whether or not a value changed.
                    this.collector.gameObject.SetActive(false);
                    bool isSend = false;
                    // Slider values are cut down to int: 12.7 becomes 12.
                    int vital = (int)m_Com_SettingPetBar_Vital.m_USld_SettingBar.value;
                    int atk = (int)m_Com_SettingPetBar_Atk.m_USld_SettingBar.value;
                    int tgh = (int)m_Com_SettingPetBar_Tgh.m_USld_SettingBar.value;
                    int quick = (int)m_Com_SettingPetBar_Quick.m_USld_SettingBar.value;
                    int magic = (int)m_Com_SettingPetBar_Magic.m_USld_SettingBar.value;
                    // One difference is enough to send; the request always carries all five
                    // current values.
                    if (vital != m_Info.ResetInfo.VitalAuto)
                    {
                        isSend = true;
                    }
                    else if (atk != m_Info.ResetInfo.StrAuto)
                    {
                        isSend = true;
                    }
                    else if (tgh != m_Info.ResetInfo.TghAuto)
                    {
                        isSend = true;
                    }
                    else if (quick != m_Info.ResetInfo.QuickAuto)
                    {
                        isSend = true;
                    }
                    else if (magic != m_Info.ResetInfo.MagicAuto)
                    {
                        isSend = true;
                    }
                    if (isSend)
                        Manager<PetManager>.Instance.SendResetFile(m_Uid, "设置连续", m_Info.Index, false, false, false, false, false, vital, atk, tgh, quick, magic);
                }
            }
        }
    }
}
