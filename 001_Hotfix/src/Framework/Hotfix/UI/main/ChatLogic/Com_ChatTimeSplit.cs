/*
 * Binds the single time-divider label of a chat row: InitGeneralObjects reads slot 0 of the
 * collector's ReferenceMap as the text, and ClearGeneralObjects drops both references; no
 * listeners are added, so clearing has nothing to unhook.
 */
using TMPro;
using UnityEngine;

public class Com_ChatTimeSplit : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/chatpanel/com_chattimesplit.prefab";
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_TimeSplit;

    public string GetResPath() => RESPATH;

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
        m_Txt_TimeSplit = uiBind[0] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_TimeSplit = null;
    }
}
