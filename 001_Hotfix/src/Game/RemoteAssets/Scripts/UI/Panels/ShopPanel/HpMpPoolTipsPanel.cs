using cfg;
using cfg.Item;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class HpMpPoolTipsPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/hpmppanel/hpmppooltipspanel.prefab";
    public ReferenceCollector collector;
    public Button m_Btn_Bg;
    public GameObject m_Obj_PetTip;
    public TextMeshProUGUI m_Txt_Text;
    public Button m_Btn_OpenBuff;



    #region [Interface] - Auto-generated method. DO NOT EDIT.
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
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
        m_Btn_Bg = objs[0] as Button;
        m_Obj_PetTip = objs[1] as GameObject;
        m_Txt_Text = objs[2] as TextMeshProUGUI;
        m_Btn_OpenBuff = objs[3] as Button;
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Btn_Bg = null;
        this.m_Obj_PetTip = null;
        this.m_Txt_Text = null;
        this.m_Btn_OpenBuff = null;
    }
    #endregion [Interface] - Auto-generated method. DO NOT EDIT.
    private string m_string;

    public HpMpPoolTipsPanel() : base(EUILayer.PopUp, EUIRepelType.None, EUIRepelType.None) {}

    public void Open(string text)
    {
        m_string = text;
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_OpenBuff.onClick.AddListener(OnClickOpenBuffCallback);
        m_Txt_Text.text = m_string;
        if (AppManager.NeedsMainUIScale())
        {
            m_Obj_PetTip.transform.localScale = AppManager.ScaleUI;
            m_Obj_PetTip.transform.rectTransform().anchoredPosition = new UnityEngine.Vector2(-100, -105);
        }
    }

    protected override void OnDestroy()
    {
        m_string = null;
    }

    private void OnClickOpenBuffCallback()
    {
        UIManager.GetUIPanel<PlayerBuffPanel>().Open(5);
        Close();
    }
}
