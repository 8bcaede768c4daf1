/*
 * Shows a one-line chat input aimed at one object. Open records the target object index and a
 * preset message, and OnShow puts the message in the input and wires the buttons. SendMessage
 * hands the typed text and index to ChatManager, clears the field and closes, while tapping the
 * background closes without sending.
 */
using DG.Tweening;
using Hotfix.Core;
using UnityEngine;
using UnityEngine.UI;

public class NPCChatPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/npcchatpanel.prefab";

    public ReferenceCollector collector;
    public Button m_Btn_Background;
    public GameObject m_Obj_Input;
    public TMPro.TMP_InputField m_ITxt_Message;
    public CustomButton m_Btn_Send;

	public void InitGeneralObjects(GameObject collectorObj)
	{
		ReferenceCollector ui_collector = collectorObj.GetComponent<ReferenceCollector>();
		if (ui_collector != null)
		{
			InitGeneralObjects(ui_collector);
		}
	}

	/// <summary>
	/// Binds fields by position in the collector's ReferenceMap, so slots 0 to 3 must keep the
	/// prefab's order; an entry of another type becomes null through the as cast.
	/// </summary>
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		var objs = collector.ReferenceMap;
		m_Btn_Background = objs[0] as Button;
		m_Obj_Input = objs[1] as GameObject;
		m_ITxt_Message = objs[2] as TMPro.TMP_InputField;
		m_Btn_Send = objs[3] as CustomButton;
	}

	public void ClearGeneralObjects()
	{
		collector = null;
		m_Btn_Background = null;
		m_Obj_Input = null;
		m_ITxt_Message = null;
		m_Btn_Send = null;
	}

    public NPCChatPanel() : base(EUILayer.Top, EUIRepelType.None, EUIRepelType.None, 0)
    {
    }

    /// <summary>
    /// Sets msg and m_ObjIndex before Open, because OnShow reads msg and SendMessage reads the
    /// index.
    /// </summary>
    public void Open(int objindex, string msg = "")
    {
        this.msg = msg;
        m_ObjIndex = objindex;
        Open();
    }
    private int m_ObjIndex;
    private string msg;

    public string GetResPath()
    {
        return RESPATH;
    }

    protected override void OnShow()
    {
        m_ITxt_Message.text = msg;
        m_Btn_Send.onClick.AddListener(SendMessage);
        m_Btn_Background.onClick.AddListener(Close);
    }

    protected override void OnDestroy()
    {
        m_ObjIndex = -1;
    }

    public void SendMessage()
    {
        Manager<ChatManager>.Instance.SendTalk(m_ITxt_Message.text, m_ObjIndex);
        m_ITxt_Message.text = "";
        Close();
    }
}
