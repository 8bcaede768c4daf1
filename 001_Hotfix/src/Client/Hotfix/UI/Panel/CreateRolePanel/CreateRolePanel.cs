/*
 * Role-creation panel that checks the player's name and point allocation from its three child
 * components, then sends the new role to LoginManager. Open stores which account entry to use and
 * then shows the panel. OnShow wires the close and confirm buttons and listens for the enter-game
 * event; on success that event closes the loading view and the panel. Submitting sends at once
 * when the network is up, or first starts a connection with a loading timeout. CreateRoleCallback
 * is exposed on LoginManager while the panel lives and is cleared in OnDestroy.
 */
using Elravex;
using System;

public class CreateRolePanel : UIPanel, IUIGeneral
{
	public const string RESPATH = "assets/res/prefabs/ui/panels/createrolepanel/createrolepanel.prefab";

	public ReferenceCollector collector;

	public Com_CreateRoleHeads m_Com_CreateRoleHeads;

	public Com_CreateRoleMode m_Com_CreateRoleMode;

	public Com_CreateRoleInfo m_Com_CreateRoleInfo;

	public CustomButton m_Btn_Close;

	public CustomButton m_Btn_Confirm;

	private int m_Index;
	public string GetResPath() => RESPATH;

	public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
	{
		var c = collectorObj.GetComponent<ReferenceCollector>();
		if (c != null)
		{
			this.InitGeneralObjects(c);
		}
	}
	/// <summary>
	/// The child components and buttons come from ReferenceMap by position 0 to 4, and each child
	/// component binds its own ExportUI reference.
	/// </summary>
	public void InitGeneralObjects(ReferenceCollector collector)
	{
		this.collector = collector;
		var objs = collector.ReferenceMap;
		this.m_Com_CreateRoleHeads = new Com_CreateRoleHeads();
		this.m_Com_CreateRoleHeads.InitGeneralObjects(objs[0] as ExportUI);
		this.m_Com_CreateRoleMode = new Com_CreateRoleMode();
		this.m_Com_CreateRoleMode.InitGeneralObjects(objs[1] as ExportUI);
		this.m_Com_CreateRoleInfo = new Com_CreateRoleInfo();
		this.m_Com_CreateRoleInfo.InitGeneralObjects(objs[2] as ExportUI);
		this.m_Btn_Close = objs[3] as CustomButton;
		this.m_Btn_Confirm = objs[4] as CustomButton;
	}
	public void ClearGeneralObjects()
	{
		this.collector = null;
		this.m_Com_CreateRoleHeads.ClearGeneralObjects();
		this.m_Com_CreateRoleHeads = null;
		this.m_Com_CreateRoleMode.ClearGeneralObjects();
		this.m_Com_CreateRoleMode = null;
		this.m_Com_CreateRoleInfo.ClearGeneralObjects();
		this.m_Com_CreateRoleInfo = null;
		this.m_Btn_Close = null;
		this.m_Btn_Confirm = null;
	}

	public CreateRolePanel() : base(EUILayer.Normal, EUIRepelType.None, ~EUIRepelType.None)
	{
		customRepelGroupId = (int)EUIRepelGroup.ALL;
	}

	/// <summary>
	/// m_Index selects the entry in DataCenterHotfix.Instance.Account that AddNewAccount reads, so
	/// it is set before base.Open shows the panel.
	/// </summary>
	public void Open(int index)
	{
		m_Index = index;
		base.Open();
	}
	protected override void OnShow()
	{
		Manager<LoginManager>.Instance.CreateRoleCallback = CreateRoleCallback;
		m_Btn_Close.onClick.AddListener(base.Close);
		TrustEventHandle(SingletonExt<EventCenter>.Instance.EnrerGame.Add(OnEnrerGameEvent));
		m_Btn_Confirm.onClick.AddListener(OnClickSubmit);
	}

	protected override void OnDestroy()
	{
		Manager<LoginManager>.Instance.CreateRoleCallback = null;
	}

	private void OnEnrerGameEvent(ENRER_GAME_TYPE type)
	{
		if (type == ENRER_GAME_TYPE.ENRER_GAME_SUCCESS)
		{
			Manager<LoginManager>.Instance.CloseLoading();
			Close();
		}
	}

	/// <summary>
	/// Checks run in this order and stop at the first failure, each showing a tip and playing the
	/// same sound: empty name, then any whitespace character ("a b" fails at index 1), then unspent
	/// property points, then unspent element points.
	/// </summary>
	private void OnClickSubmit()
	{
		if (string.IsNullOrEmpty(m_Com_CreateRoleMode.m_ITxt_Name.text))
		{
			Manager<NotifyManager>.Instance.Tip("没有输入名字！");
			AudioUtil.Instance.PlaySE(220);
			return;
		}

		string _t = m_Com_CreateRoleMode.m_ITxt_Name.text;
		for (int i = 0; i < _t.Length; i++)
		{
			if (char.IsWhiteSpace(_t[i]))
			{
				Manager<NotifyManager>.Instance.Tip("名字里面不可以有空格！");
				AudioUtil.Instance.PlaySE(220);
				return;
			}
		}

		if (m_Com_CreateRoleInfo.PropertyPoint > 0)
		{
			Manager<NotifyManager>.Instance.Tip("请将属性分配完！");
			AudioUtil.Instance.PlaySE(220);
			return;
		}

		if (m_Com_CreateRoleInfo.ElementsPoint > 0)
		{
			Manager<NotifyManager>.Instance.Tip("请将元素分配完！");
			AudioUtil.Instance.PlaySE(220);
			return;
		}
		AddNewAccount();
	}

	private void AddNewAccount()
	{
		var acc = DataCenterHotfix.Instance.Account[m_Index];
		PlayerDataHolder.accountId = acc.cdkey;
		PlayerDataHolder.accountPwd = acc.pass;

		// With a live connection the role is sent right away. Otherwise the non-reconnect flag, a
		// 5 second loading view and the cleared reconnect flag prepare a fresh connection before
		// Connect is called.
		if (NetworkManager.isAvaliable)
		{
			CreateRoleCallback();
			return;
		}

		Manager<LoginManager>.Instance.CreateNewFlag = true;//标记为非重连
		Manager<LoginManager>.Instance.OpenLoading(5.0f, "服务器连接超时", null);

		Manager<NetManager>.Instance.ClearReConnectFlag();//跳过检查重连
		Manager<NetManager>.Instance.Connect(null, 0, true);
	}

	/// <summary>
	/// Points must hold at least five entries and Elements at least four; each is cast to uint and
	/// passed in index order after the name and the animation id.
	/// </summary>
	private void CreateRoleCallback()
	{
		Manager<LoginManager>.Instance.SendCreateSuccess(
			m_Com_CreateRoleMode.m_ITxt_Name.text,
			(uint)m_Com_CreateRoleMode.CurrentAnimationId,
			(uint)m_Com_CreateRoleInfo.Points[0],
			(uint)m_Com_CreateRoleInfo.Points[1],
			(uint)m_Com_CreateRoleInfo.Points[2],
			(uint)m_Com_CreateRoleInfo.Points[3],
			(uint)m_Com_CreateRoleInfo.Points[4],
			(uint)m_Com_CreateRoleInfo.Elements[0],
			(uint)m_Com_CreateRoleInfo.Elements[1],
			(uint)m_Com_CreateRoleInfo.Elements[2],
			(uint)m_Com_CreateRoleInfo.Elements[3]);
	}
}
