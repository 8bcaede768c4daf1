/*
 * Lets the player pick one of two zones before login. Each button saves a zone id under
 * PlayerPrefs "ZoneId", sets AppManager.IsAdvancedVerSion, opens LoginPanel and closes this panel.
 * Widgets are bound from the ReferenceCollector by fixed index.
 */
using cfg;
using DG.Tweening;
using Hotfix;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ChoseVersionPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/loginpanel/choseversionpanel.prefab";
    public ReferenceCollector collector;
    public RectTransform m_Tran_Window;
    public TextMeshProUGUI m_Txt_Version;
    public GameObject m_Obj_ChoseVersion;
    public CustomButton m_Btn_Ver37;
    public CustomButton m_Btn_Ver60;

    public string GetResPath() { return RESPATH; }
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
        var objs = collector.ReferenceMap;
        m_Tran_Window = objs[0] as RectTransform;
        m_Txt_Version = objs[1] as TextMeshProUGUI;
        m_Obj_ChoseVersion = objs[2] as GameObject;
        m_Btn_Ver37 = objs[3] as CustomButton;
        m_Btn_Ver60 = objs[4] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Tran_Window = null;
        m_Txt_Version = null;
        m_Obj_ChoseVersion = null;
        m_Btn_Ver37 = null;
        m_Btn_Ver60 = null;
    }

    public ChoseVersionPanel() : base(EUILayer.Normal) { }
    protected override void OnShow()
    {
        // The Ver37 button selects zone "1" and the Ver60 button selects zone "2".
        m_Btn_Ver37.onClick.AddListener(() => { OnClickZone("1"); });
        m_Btn_Ver60.onClick.AddListener(() => { OnClickZone("2"); });
    }

    protected override void OnDestroy() { }

    private void OnClickZone(string type)
    {
        // The config manager and audio singletons are destroyed before the new zone id is saved
        // and the login panel opens.
        Manager<cfg.ConfigManager>.Instance.DestroySingleton();
        Singleton<AudioUtil>.Instance.Destroy();
        PlayerPrefs.SetString("ZoneId", type);
        // Only zone "2" sets the advanced flag; any other value clears it.
        AppManager.IsAdvancedVerSion = type == "2";
        // The login panel is opened before this panel closes itself.
        UIManager.GetUIPanel<LoginPanel>().Open();
        Close();
    }
}
