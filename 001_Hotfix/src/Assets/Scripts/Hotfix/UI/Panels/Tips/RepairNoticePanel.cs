/*
 * Confirms a repair before sending it. Open(data) keeps the server's price reply, and OnShow fills
 * in the title and a message quoting the per-attempt price. Confirming sends either a single-item
 * or an all-items repair through MakeManager, depending on the reply's Type string. A toggle
 * writes MakeManager.IsNoticeThisTime as the inverse of its own state.
 */
using UnityEngine;
using TMPro;
using System;
using UnityEngine.UI;

public class RepairNoticePanel : UIPanel,IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/tips/repairnoticepanel.prefab";
	public ReferenceCollector collector;
	public TextMeshProUGUI m_Txt_Title;
	public CustomButton m_Btn_Close;
	public TextMeshProUGUI m_Txt_NoticeMessage;
	public CustomToggle m_UTog_NotShowToday;
	public CustomButton m_Btn_NoticeCancel;
	public CustomButton m_Btn_NoticeSubmit;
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
		m_Txt_Title = objs[0] as TextMeshProUGUI;
		m_Btn_Close = objs[1] as CustomButton;
		m_Txt_NoticeMessage = objs[2] as TextMeshProUGUI;
		m_UTog_NotShowToday = objs[3] as CustomToggle;
		m_Btn_NoticeCancel = objs[4] as CustomButton;
		m_Btn_NoticeSubmit = objs[5] as CustomButton;
	}
	public void ClearGeneralObjects()
	{
		this.collector = null;
		m_Txt_Title = null;
		m_Btn_Close = null;
		m_Txt_NoticeMessage = null;
		m_UTog_NotShowToday = null;
		m_Btn_NoticeCancel = null;
		m_Btn_NoticeSubmit = null;
	}
	public RepairNoticePanel() : base(EUILayer.PopUp)
	{
	}

    private Proto_SC_DurRepaire m_Data;
    public void Open(Proto_SC_DurRepaire data)
    {
        m_Data = data;
        Open();
    }
	protected override void OnShow()
	{
        // The flag is the inverse of the toggle: checked sets IsNoticeThisTime to false, unchecked
        // sets it to true.
        m_UTog_NotShowToday.onValueChanged.AddListener((ison) =>
        {
            if(ison)
            {
                Manager<MakeManager>.Instance.IsNoticeThisTime = false;
            }
            else
            {
                Manager<MakeManager>.Instance.IsNoticeThisTime = true;
            }
        });

        m_Btn_Close.onClick.AddListener(Close);

        m_Btn_NoticeSubmit.onClick.AddListener(OnClickNoticeSubmit);
        m_Btn_NoticeCancel.onClick.AddListener(OnClickNoticeCancel);

        // The toggle starts checked on every showing.
        m_UTog_NotShowToday.IsOn = true;
        m_Txt_Title.text = "确定修理";
        m_Txt_NoticeMessage.text = string.Format("每次修理需支付魔币{0}，可能不会一次成功。请携带足魔币，系统将自动尝试直至修理完成", m_Data.Price);
    }

	protected override void OnDestroy()
	{
        m_Data = null;
    }

    private void OnClickNoticeSubmit()
    {
        // Type is matched by exact string. A single repair passes the grid slot, and the all-items
        // repair passes -1 in its place. Any other Type sends nothing but still closes the panel.
        if (m_Data.Type == "单个修理价格")
        {
            Manager<MakeManager>.Instance.SendRepair("单个修理", m_Data.KUid, m_Data.Gird);
        }
        else if (m_Data.Type == "一键修理价格")
        {
            Manager<MakeManager>.Instance.SendRepair("一键修理", m_Data.KUid, -1);
        }
        Close();
    }

    private void OnClickNoticeCancel()
    {
        Close();
    }
}
