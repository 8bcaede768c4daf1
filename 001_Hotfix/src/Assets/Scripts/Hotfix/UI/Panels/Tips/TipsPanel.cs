/*
 * Shows a title and message looked up by id in the WindowsTipsConfig table. Open(id) stores the
 * id. OnShow hides the panel, looks up the row and reveals the panel only when a row exists; with
 * no row it posts a tip naming the missing id and stays hidden. Clicking the background closes it.
 */
using UnityEngine;
using cfg.Message;

public class TipsPanel : UIPanel,IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/tipspanel.prefab";
	public ReferenceCollector collector;
	public CustomButton m_Btn_Bg;
	public TMPro.TextMeshProUGUI m_Txt_Title;
	public Com_Line1 m_Com_Line1;
	public TMPro.TextMeshProUGUI m_Txt_Content;
	public string GetResPath() { return RESPATH; }
	public void InitGeneralObjects(GameObject collectorObj)
	{
		ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
		if (collector != null)
		{
			this.InitGeneralObjects(collector);
		}
	}
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		UnityEngine.Object[] objs = collector.ReferenceMap;
		m_Btn_Bg = objs[0] as CustomButton;
		m_Txt_Title = objs[1] as TMPro.TextMeshProUGUI;
		m_Com_Line1 = new Com_Line1();
		m_Com_Line1.InitGeneralObjects(objs[2] as ExportUI);
		m_Txt_Content = objs[3] as TMPro.TextMeshProUGUI;
	}
	public void ClearGeneralObjects()
	{
		this.collector = null;
		m_Btn_Bg = null;
		m_Txt_Title = null;
		m_Com_Line1.ClearGeneralObjects();
		m_Com_Line1 = null;
		m_Txt_Content = null;
	}
	public TipsPanel() : base(EUILayer.PopUp)
	{
	}

	private int m_Id;
    public void Open(int id)
    {
        m_Id = id;
        this.Open();
    }
	protected override void OnShow()
	{
        // Kept hidden until the content is filled, so a missing config never shows an empty
        // window.
        SetHide(true);
        m_Btn_Bg.onClick.AddListener(Close);
        WindowsTipsConfig data = Manager<cfg.ConfigManager>.Instance.GetTbWindowsTipsConfig().GetOrDefault(m_Id);
        if(data == null)
        {
            Manager<NotifyManager>.Instance.Tip(string.Format("{0}配置尚未设置,请策划跟进", m_Id));
            return;
        }
        m_Txt_Title.text = data.Title;
        m_Txt_Content.text = data.Msg;
        SetHide(false);
    }

	protected override void OnDestroy()
	{
        m_Id = 0;
    }
}
