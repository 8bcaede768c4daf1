/*
 * Binds the time-split prefab's single text element from a ReferenceCollector and releases it
 * again. The GameObject overload looks up the collector and does nothing when the object has none.
 */
using cfg.Common;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;

public class Com_FriendChatTimeSplit : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/friendpanel/com_friendchattimesplit.prefab";

    // @Component
    public ReferenceCollector collector;
    public TMPro.TextMeshProUGUI m_Txt_TimeSplit;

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
        var objs = collector.ReferenceMap;
        // Relies on the collector's reference order, with slot 0 holding the text. The as-cast
        // leaves the field null instead of throwing when that slot holds another type.
        m_Txt_TimeSplit = objs[0] as TMPro.TextMeshProUGUI;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_TimeSplit = null;
    }
}
