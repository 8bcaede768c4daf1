/// <summary>
/// Binds a small icon-and-value widget loaded from the prefab at RESPATH. InitGeneralObjects takes
/// the icon Image from slot 0 and the value text from slot 1 of the collector's ReferenceMap. A
/// GameObject without a ReferenceCollector leaves both fields untouched, and ClearGeneralObjects
/// drops all three references.
/// </summary>
public class Com_Buff : IUIGeneral {
    public const string RESPATH = "assets/res/prefabs/ui/panels/playersidebarpanel/com_buff.prefab";
    public ReferenceCollector collector;
    public UnityEngine.UI.Image m_Img_Icon;
    public TMPro.TextMeshProUGUI m_Txt_Value;

    public string GetResPath() {
        return RESPATH;
    }

    public void InitGeneralObjects(UnityEngine.GameObject collectorObj) {
        ReferenceCollector c = collectorObj.GetComponent<ReferenceCollector>();
        if (c != null) {
            InitGeneralObjects(c);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector) {
        this.collector = collector;
        UnityEngine.Object[] objs = collector.ReferenceMap;
        this.m_Img_Icon = objs[0] as UnityEngine.UI.Image;
        this.m_Txt_Value = objs[1] as TMPro.TextMeshProUGUI;
    }

    public void ClearGeneralObjects() {
        this.collector = null;
        this.m_Img_Icon = null;
        this.m_Txt_Value = null;
    }
}
