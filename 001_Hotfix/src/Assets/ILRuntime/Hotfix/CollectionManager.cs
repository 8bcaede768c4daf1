/*
 * Keeps the client's copy of collection-area data. At init it registers a handler for the area
 * protocol and groups the collection config ids by level into ItemConfigs. Each reply either opens
 * CollectionPanel or is sent on to OnEvent listeners, and it is then cached by KUid. SendArea
 * builds and sends the requests, and Open sends the first data request only when the player's
 * level is high enough.
 */
using System;
using System.Collections.Generic;
using cfg;
using cfg.Collection;
using cfg.Other;
using Hotfix.Core;
using Cscmsg;

public class CollectionManager : Manager<CollectionManager>
{
	public bool IsPutInBag = true;
	public MEvent<object> OnEvent;
	/// <summary>
	/// Holds the latest area message for each KUid. A later message for the same KUid replaces the
	/// earlier one.
	/// </summary>
	public Dictionary<string, Proto_SC_AREA> AreaInfos = new Dictionary<string, Proto_SC_AREA>();
	/// <summary>
	/// Maps a level to the collection config ids at that level, in config list order. It is null
	/// before OnInit and after OnDestroy.
	/// </summary>
	public Dictionary<int, List<int>> ItemConfigs;

	protected override void OnInit()
	{
		base.OnInit();
		OnEvent = MEvent<object>.Create();
		Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_AREA_FUNC, OnAreaCallback);
		InitConfigs();
	}

	protected override void OnDisConnect()
	{
	}

	protected override void OnDestroy()
	{
		Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_AREA_FUNC);
		OnEvent.Destroy();
		OnEvent = null;
		ItemConfigs.Clear();
		ItemConfigs = null;
		AreaInfos.Clear();
	}

	private void InitConfigs()
	{
		ItemConfigs = new Dictionary<int, List<int>>();
		var allItemDic = Manager<ConfigManager>.Instance.GetTbCollectionConfig().DataList;
		for (var i = 0; i < allItemDic.Count; i++)
		{
			var skillData = allItemDic[i];
			if (!ItemConfigs.ContainsKey(skillData.Level))
				ItemConfigs.Add(skillData.Level, new List<int>());

			ItemConfigs[skillData.Level].Add(skillData.Id);
		}
	}

	private void OnAreaCallback(byte[] data)
	{
		var msg = NetManager.ReadMsg<Proto_SC_AREA>(data);
		var panel = UIManager.GetUIPanel<CollectionPanel>();
		// A "获取数据" reply opens the panel only while the panel is destroyed. Any other type except
		// "上线更新" goes to OnEvent, so a data reply that arrives while the panel is open is
		// dispatched instead of reopening it.
		if (msg.Type == "获取数据" && panel.eUIState == EUIState.Destroy)
			panel.Open(msg.KUid, msg);
		else if (msg.Type != "上线更新")
			OnEvent.Dispatch(msg);

		if (!AreaInfos.ContainsKey(msg.KUid))
		{
			AreaInfos.Add(msg.KUid, msg);
		}
		else
		{
			AreaInfos[msg.KUid] = msg;
		}

		MissionDataHolder.RefreshData(msg.KUid);
	}

	public void SendArea(string title, string uid, int id = 0, int num = 0, int haveitemindex = -1, int flg = 0)
	{
		var send = new Proto_CS_Area();
		send.Type = title;
		send.Id = id;
		send.Num = num;
		send.Haveitemindex = haveitemindex;
		send.Flg = flg;
		send.KUid = uid;
		Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_AREA_FUNC, send);
	}

	public void Open(string uid)
	{
		var playerData = PlayerDataHolder.playerData;
		var areaConfig = Manager<ConfigManager>.Instance.GetTbAreaBaseConfig();
		if (playerData.level < areaConfig.OpenLevel)
		{
			Manager<NotifyManager>.Instance.Tip($"{areaConfig.OpenLevel}级开启采集功能");
			return;
		}

		// The data request is sent only while the panel is closed. The reply, handled in
		// OnAreaCallback, is what opens the panel.
		if (UIManager.GetUIPanel<CollectionPanel>().eUIState == EUIState.Destroy)
			SendArea("获取数据", uid, 0);
	}
}
