/*
 * Keeps the client's copy of a player's activity state and routes activity traffic between the
 * server and the UI. OnInit creates the per-uid caches and registers one network callback per
 * activity protocol, and OnDestroy unregisters them before it clears and nulls the same caches.
 * Each callback decodes its reply, updates the matching per-uid cache (the key is the reply's
 * KUid), then either dispatches an ACTIVITY_TYPE_EVENT through OnEvent to an open panel or opens
 * that panel with the reply. The Send methods fill a request proto and send it on the matching
 * protocol. Read-only config tables are loaded lazily the first time a property reads them.
 */
using cfg;
using cfg.Active;
using Google.Protobuf.Collections;
using Hotfix.Core;
using System;
using System.Collections.Generic;
using Proto;

public class ActivityManager : Manager<ActivityManager>
{
	/// <summary>
	/// Event channel that the callbacks use to push decoded replies to open panels. It is created
	/// in OnInit and destroyed and set to null in OnDestroy, so nothing may dispatch or subscribe
	/// after teardown.
	/// </summary>
	public MEvent<ACTIVITY_TYPE_EVENT, object> OnEvent;

	/// <summary>
	/// Chest warehouse per uid, mapping slot index to item; RefreshChestBagData writes replies
	/// whose ActivityId is 9 here.
	/// </summary>
	public Dictionary<string, Dictionary<int, Proto_ItemData>> BrightChestDataDict;

	/// <summary>
	/// Same layout as BrightChestDataDict, but fed by chest replies whose ActivityId is 8.
	/// </summary>
	public Dictionary<string, Dictionary<int, Proto_ItemData>> CrystalChestDataDict;

	public Dictionary<int, Proto_LotteryBox> ChestInfo;

	private Dictionary<int, New7DayDayTaskInfoConfig> m_dayTaskInfo;

	/// <summary>
	/// Latest seven-day reply per uid; each new reply replaces the old one whole, with no merging.
	/// </summary>
	private Dictionary<string, Proto_SC_Activity> m_sevendayData;

	private List<New7DayScoreAwardConfig> m_scoreAwardInfo;

	/// <summary>
	/// Cached activity-list reply. A list reply is only taken into this branch while the field is
	/// null, and the final panel-open step in OnActivityCallback needs it to be non-null.
	/// </summary>
	public Proto_SC_Activity activeListInfo;

	/// <summary>
	/// Latest layer-box reply per uid, replaced whole on each reply.
	/// </summary>
	private Dictionary<string, Proto_SC_LayerBox> m_LayerBoxState;

	private Dictionary<int, LayerBoxLayerConfig> m_layerBoxInfo;

	/// <summary>
	/// Easter-egg state per uid, built from login replies and patched field by field by later
	/// replies.
	/// </summary>
	private Dictionary<string, EasterEggStruct> m_easterEggInfo;

	private List<EasterEggLayerConfig> m_easterEggLayerInfo;

	private List<FruityBoxLayoutConfig> m_fruityBoxLayoutInfo;

	/// <summary>
	/// Fruity-box state per uid; the result fields winScore and icons survive a later full data
	/// reply.
	/// </summary>
	private Dictionary<string, FruityBoxStruct> m_fruityBoxInfo;

	private List<FruityBoxFruityConfig> m_fruityBoxFruityInfo;

	private bool isOpenWorldBossPanel;

	/// <summary>
	/// Shop purchase counts per uid for the type-"巅峰争霸赛" activity, copied from the reply's Shop
	/// map.
	/// </summary>
	private Dictionary<string, Dictionary<int, int>> m_PVPSkyShopBuyInfo;

	/// <summary>
	/// Shop purchase counts per uid for the type-"全民争霸赛" activity; a "兑换商品" reply refreshes both
	/// this map and the one above.
	/// </summary>
	private Dictionary<string, Dictionary<int, int>> m_CiviShopBuyInfo;

	/// <summary>
	/// ActivityId of the latest reply that refreshed the PVPSky shop map.
	/// </summary>
	public int PVPSkyActivityID;

	/// <summary>
	/// ActivityId of the latest reply that refreshed the Civi shop map.
	/// </summary>
	public int CiviActivityID;

	/// <summary>
	/// Cached open level; zero or below means not yet read from config.
	/// </summary>
	private int m_pvPSkyActivityLevel;

	/// <summary>
	/// Activity the caller asked to open; -1 means none, in which case the list reply opens its
	/// first title.
	/// </summary>
	public int OpenActivityId = -1;

	/// <summary>
	/// Flattened blind-box warehouse per uid, mapping slot index to item, rebuilt from all cached
	/// pages.
	/// </summary>
	public Dictionary<string, Dictionary<int, Proto_ItemData>> BlindboxChestDataDic;

	/// <summary>
	/// Blind-box warehouse pages per uid: page number to the bag list last received for that page.
	/// </summary>
	private Dictionary<string, Dictionary<int, List<Proto_BlindBoxBag>>> m_pageBlindboxInfo;

	/// <summary>
	/// Daily-task reply per uid; later partial replies are merged into the stored object.
	/// </summary>
	private Dictionary<string, Proto_SC_DailyActivityEx> m_DailyTaskDatas;

	public int UpgradeShowtime = 0;

	/// <summary>
	/// Config map read on first access and reused afterwards; OnDestroy clears and nulls it, so the
	/// next read reloads it.
	/// </summary>
	public Dictionary<int, New7DayDayTaskInfoConfig> DayTaskInfo
	{
		get
		{
			if (m_dayTaskInfo == null)
			{
				m_dayTaskInfo = Manager<ConfigManager>.Instance.GetTbNew7DayDayTaskInfoConfig().DataMap;
			}
			return m_dayTaskInfo;
		}
	}

	/// <summary>
	/// Returns null, not an empty proto, when no seven-day reply has arrived for the uid.
	/// </summary>
	public Proto_SC_Activity GetSevendayDataByUid(string uid)
	{
		if (m_sevendayData.ContainsKey(uid))
		{
			return m_sevendayData[uid];
		}
		return null;
	}

	/// <summary>
	/// Score-award list, loaded once from config and cached the same way as DayTaskInfo.
	/// </summary>
	public List<New7DayScoreAwardConfig> ScoreAwardInfo
	{
		get
		{
			if (m_scoreAwardInfo == null)
			{
				m_scoreAwardInfo = Manager<ConfigManager>.Instance.GetTbNew7DayScoreAwardConfig().DataList;
			}
			return m_scoreAwardInfo;
		}
	}

	/// <summary>
	/// Returns null until a layer-box reply for the uid has been received.
	/// </summary>
	public Proto_SC_LayerBox GetLayerStateByUid(string uid)
	{
		if (m_LayerBoxState.ContainsKey(uid))
		{
			return m_LayerBoxState[uid];
		}
		return null;
	}

	/// <summary>
	/// Layer config map, loaded on first access and cached.
	/// </summary>
	public Dictionary<int, LayerBoxLayerConfig> LayerBoxInfo
	{
		get
		{
			if (m_layerBoxInfo == null)
			{
				m_layerBoxInfo = Manager<ConfigManager>.Instance.GetTbLayerBoxLayerConfig().DataMap;
			}
			return m_layerBoxInfo;
		}
	}

	/// <summary>
	/// For an unknown uid this returns default(EasterEggStruct), so callers cannot tell "no data"
	/// from a zeroed record by the return value alone.
	/// </summary>
	public EasterEggStruct GetEasterEggByUid(string uid)
	{
		if (m_easterEggInfo.ContainsKey(uid))
		{
			return m_easterEggInfo[uid];
		}
		return default(EasterEggStruct);
	}

	/// <summary>
	/// Easter-egg layer list, loaded from config on first access.
	/// </summary>
	public List<EasterEggLayerConfig> EasterEggLayerInfo
	{
		get
		{
			if (m_easterEggLayerInfo == null)
			{
				m_easterEggLayerInfo = Manager<ConfigManager>.Instance.GetTbEasterEggLayerConfig().DataList;
			}
			return m_easterEggLayerInfo;
		}
	}

	/// <summary>
	/// Fruity-box layout list, loaded from config on first access.
	/// </summary>
	public List<FruityBoxLayoutConfig> FruityBoxLayoutInfo
	{
		get
		{
			if (m_fruityBoxLayoutInfo == null)
			{
				m_fruityBoxLayoutInfo = Manager<ConfigManager>.Instance.GetTbFruityBoxLayoutConfig().DataList;
			}
			return m_fruityBoxLayoutInfo;
		}
	}

	/// <summary>
	/// Returns default(FruityBoxStruct) when the uid has no entry.
	/// </summary>
	public FruityBoxStruct GetFruityBoxByUid(string uid)
	{
		if (m_fruityBoxInfo.ContainsKey(uid))
		{
			return m_fruityBoxInfo[uid];
		}
		return default(FruityBoxStruct);
	}

	/// <summary>
	/// Fruity list, loaded from config on first access.
	/// </summary>
	public List<FruityBoxFruityConfig> FruityBoxFruityInfo
	{
		get
		{
			if (m_fruityBoxFruityInfo == null)
			{
				m_fruityBoxFruityInfo = Manager<ConfigManager>.Instance.GetTbFruityBoxFruityConfig().DataList;
			}
			return m_fruityBoxFruityInfo;
		}
	}

	/// <summary>
	/// On a miss this returns a fresh empty dictionary that is not stored, so writes to it do not
	/// reach the cache.
	/// </summary>
	public Dictionary<int, int> GetPVPSkyShopBuyByUid(string uid)
	{
		if (m_PVPSkyShopBuyInfo.ContainsKey(uid))
		{
			return m_PVPSkyShopBuyInfo[uid];
		}
		return new Dictionary<int, int>();
	}

	/// <summary>
	/// Same contract as GetPVPSkyShopBuyByUid: a detached empty map on a miss.
	/// </summary>
	public Dictionary<int, int> GetCiviShopBuyByUid(string uid)
	{
		if (m_CiviShopBuyInfo.ContainsKey(uid))
		{
			return m_CiviShopBuyInfo[uid];
		}
		return new Dictionary<int, int>();
	}

	/// <summary>
	/// Re-reads config on every access while the cached value is zero or negative; for example, if
	/// the config gives 30, the first read caches 30 and later reads skip config.
	/// </summary>
	public int ShowPVPSkyLevel
	{
		get
		{
			if (m_pvPSkyActivityLevel <= 0)
			{
				m_pvPSkyActivityLevel = Manager<ConfigManager>.Instance.GetTbApexBaseConfig().OpenLevel;
			}
			return m_pvPSkyActivityLevel;
		}
	}

	public List<CollectActivityCardAwardConfig> m_CollectCardAward;

	public List<CollectActivityCardOtherAwardConfig> m_CollectCardOtherAward;

	/// <summary>
	/// Every cache must exist before any handler can run, so the dictionaries are created before
	/// the Register calls; each handler looks up its cache without a null check.
	/// </summary>
	protected override void OnInit()
	{
		base.OnInit();
		BrightChestDataDict = new Dictionary<string, Dictionary<int, Proto_ItemData>>();
		CrystalChestDataDict = new Dictionary<string, Dictionary<int, Proto_ItemData>>();
		m_sevendayData = new Dictionary<string, Proto_SC_Activity>();
		m_LayerBoxState = new Dictionary<string, Proto_SC_LayerBox>();
		ChestInfo = new Dictionary<int, Proto_LotteryBox>();
		m_easterEggInfo = new Dictionary<string, EasterEggStruct>();
		m_fruityBoxInfo = new Dictionary<string, FruityBoxStruct>();
		m_PVPSkyShopBuyInfo = new Dictionary<string, Dictionary<int, int>>();
		m_CiviShopBuyInfo = new Dictionary<string, Dictionary<int, int>>();
		m_DailyTaskDatas = new Dictionary<string, Proto_SC_DailyActivityEx>();
		BlindboxChestDataDic = new Dictionary<string, Dictionary<int, Proto_ItemData>>();
		m_pageBlindboxInfo = new Dictionary<string, Dictionary<int, List<Proto_BlindBoxBag>>>();
		// The event channel is created before registration because handlers dispatch on it right
		// after decoding.
		OnEvent = MEvent<ACTIVITY_TYPE_EVENT, object>.Create();
		m_CollectCardAward = Manager<ConfigManager>.Instance.GetTbCollectActivityCardAwardConfig().DataList;
		m_CollectCardOtherAward = Manager<ConfigManager>.Instance.GetTbCollectActivityCardOtherAwardConfig().DataList;
		Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_DAILY_EXPAND_FUNC, OnDailyExpandCallback);
		Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, OnActivityCallback);
		Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_MONSTER_BREED_FUNC, OnMonsterBreedCallback);
		Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_NEWCOMER_7DAY, OnSevenDayCallBack);
		Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_LAYERBOX_FUNC, OnLayerBoxCallBack);
		Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_EASTEREGG_FUNC, OnEasterEggCallback);
		Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_PET_SACRIFICE, OnMonsterSacrificeCallback);
		Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_BOX_FRUITY, OnFtuityBoxCallback);
		Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_FLASHSALE_FUNC, OnSuperSellCallback);
		Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_SELECT_BOSS_BOX, OnSelectBossCallback);
		Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_FLASHLIMIT_FUNC, OnSuperSellSingleCallback);
		Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_FIVE_CHAR_DRAW_FUNC, OnFiveBlessingCallback);
		Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_LEGACYOFTHELOST, OnMagicalRuinsCallback);
		Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_LUCK_ROCKETS, OnSpaceCallback);
		Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_DAILY_ACTIVITY_EX_FUNC, OnDailyTaskCallback);
		Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_BLINDBOX_FUNC, OnBlindboxDrawCallback);
	}

	/// <summary>
	/// Nothing is reset on disconnect; cached per-uid data stays until OnDestroy.
	/// </summary>
	protected override void OnDisConnect()
	{
	}

	/// <summary>
	/// Unregistering first stops further replies from reaching handlers while the caches below are
	/// being cleared and set to null.
	/// </summary>
	protected override void OnDestroy()
	{
		Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_DAILY_EXPAND_FUNC);
		Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_ACTIVITY_FUNC);
		Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_MONSTER_BREED_FUNC);
		Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_NEWCOMER_7DAY);
		Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_LAYERBOX_FUNC);
		Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_EASTEREGG_FUNC);
		Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_PET_SACRIFICE);
		Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_BOX_FRUITY);
		Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_FLASHSALE_FUNC);
		Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_SELECT_BOSS_BOX);
		Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_FLASHLIMIT_FUNC);
		Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_FIVE_CHAR_DRAW_FUNC);
		Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_LEGACYOFTHELOST);
		Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_LUCK_ROCKETS);
		Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_DAILY_ACTIVITY_EX_FUNC);
		Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_BLINDBOX_FUNC);
		OnEvent.Destroy();
		OnEvent = null;
		// Inner per-uid dictionaries are cleared before the outer map so that no references are
		// left in any inner map that is still held elsewhere.
		foreach (KeyValuePair<string, Dictionary<int, Proto_ItemData>> item in BrightChestDataDict)
		{
			item.Value.Clear();
		}
		BrightChestDataDict.Clear();
		BrightChestDataDict = null;
		foreach (KeyValuePair<string, Dictionary<int, Proto_ItemData>> item2 in CrystalChestDataDict)
		{
			item2.Value.Clear();
		}
		CrystalChestDataDict.Clear();
		CrystalChestDataDict = null;
		ChestInfo.Clear();
		ChestInfo = null;
		// Lazy config caches may never have been loaded, hence the null checks before clearing.
		if (m_dayTaskInfo != null)
		{
			m_dayTaskInfo.Clear();
			m_dayTaskInfo = null;
		}
		if (m_scoreAwardInfo != null)
		{
			m_scoreAwardInfo.Clear();
			m_scoreAwardInfo = null;
		}
		activeListInfo = null;
		m_sevendayData.Clear();
		m_sevendayData = null;
		if (m_layerBoxInfo != null)
		{
			m_layerBoxInfo.Clear();
			m_layerBoxInfo = null;
		}
		m_LayerBoxState.Clear();
		m_LayerBoxState = null;
		if (m_easterEggInfo != null)
		{
			m_easterEggInfo.Clear();
			m_easterEggInfo = null;
		}
		if (m_fruityBoxLayoutInfo != null)
		{
			m_fruityBoxLayoutInfo.Clear();
			m_fruityBoxLayoutInfo = null;
		}
		if (m_fruityBoxInfo != null)
		{
			m_fruityBoxInfo.Clear();
			m_fruityBoxInfo = null;
		}
		if (m_fruityBoxFruityInfo != null)
		{
			m_fruityBoxFruityInfo.Clear();
			m_fruityBoxFruityInfo = null;
		}
		if (m_PVPSkyShopBuyInfo != null)
		{
			m_PVPSkyShopBuyInfo.Clear();
			m_PVPSkyShopBuyInfo = null;
		}
		// Resets the pending open request to the "none" marker.
		OpenActivityId = -1;
		if (m_CiviShopBuyInfo != null)
		{
			m_CiviShopBuyInfo.Clear();
			m_CiviShopBuyInfo = null;
		}
		if (m_DailyTaskDatas != null)
		{
			m_DailyTaskDatas.Clear();
			m_DailyTaskDatas = null;
		}
		BlindboxChestDataDic.Clear();
		BlindboxChestDataDic = null;
		m_pageBlindboxInfo.Clear();
		m_pageBlindboxInfo = null;
		m_CollectCardAward.Clear();
		m_CollectCardAward = null;
		m_CollectCardOtherAward.Clear();
		m_CollectCardOtherAward = null;
	}

	/// <summary>
	/// With the daily panel open, the reply is sent as an event; otherwise the panel is opened with
	/// the reply as its argument.
	/// </summary>
	private void OnDailyExpandCallback(byte[] data)
	{
		Proto_SC_DailyExpand proto_SC_DailyExpand = NetManager.ReadMsg<Proto_SC_DailyExpand>(data);
		DailyPanel uIPanel = UIManager.GetUIPanel<DailyPanel>();
		if (uIPanel.eUIState == EUIState.Open)
		{
			OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.DAILY_EXPAND, proto_SC_DailyExpand);
		}
		else
		{
			uIPanel.Open(proto_SC_DailyExpand);
		}
	}

	/// <summary>
	/// Stores or replaces the reply under its KUid, then notifies listeners with the same object.
	/// </summary>
	private void OnSevenDayCallBack(byte[] data)
	{
		Proto_SC_Activity proto_SC_Activity = NetManager.ReadMsg<Proto_SC_Activity>(data);
		if (m_sevendayData.ContainsKey(proto_SC_Activity.KUid))
		{
			m_sevendayData[proto_SC_Activity.KUid] = proto_SC_Activity;
		}
		else
		{
			m_sevendayData.Add(proto_SC_Activity.KUid, proto_SC_Activity);
		}
		OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.CHEST_SEVENDAY, proto_SC_Activity);
	}

	/// <summary>
	/// Same store-then-dispatch pattern as the seven-day handler, for layer-box replies.
	/// </summary>
	private void OnLayerBoxCallBack(byte[] data)
	{
		Proto_SC_LayerBox proto_SC_LayerBox = NetManager.ReadMsg<Proto_SC_LayerBox>(data);
		if (m_LayerBoxState.ContainsKey(proto_SC_LayerBox.KUid))
		{
			m_LayerBoxState[proto_SC_LayerBox.KUid] = proto_SC_LayerBox;
		}
		else
		{
			m_LayerBoxState.Add(proto_SC_LayerBox.KUid, proto_SC_LayerBox);
		}
		OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.LAYER_BOX, proto_SC_LayerBox);
	}

	/// <summary>
	/// The reply's Type string picks how much of the cached record is rewritten. Any other Type
	/// changes nothing, but the event is still dispatched.
	/// </summary>
	private void OnEasterEggCallback(byte[] data)
	{
		Proto_SC_EasterEgg proto_SC_EasterEgg = NetManager.ReadMsg<Proto_SC_EasterEgg>(data);
		string type = proto_SC_EasterEgg.Type;
		EasterEggStruct value;
		switch (type)
		{
		// Login reply: builds a full record, including endTime and a copied shop map, and inserts
		// or replaces it.
		case "玩家上线":
		{
			EasterEggStruct value2 = default(EasterEggStruct);
			value2.layer = proto_SC_EasterEgg.Layer;
			value2.endTime = proto_SC_EasterEgg.EndTime;
			value2.draw = proto_SC_EasterEgg.Draw;
			value2.init = proto_SC_EasterEgg.Init;
			value2.shop = new Dictionary<int, int>(proto_SC_EasterEgg.Shop);
			value2.retLayer = proto_SC_EasterEgg.RetLayer;
			if (m_easterEggInfo.ContainsKey(proto_SC_EasterEgg.KUid))
			{
				m_easterEggInfo[proto_SC_EasterEgg.KUid] = value2;
			}
			else
			{
				m_easterEggInfo.Add(proto_SC_EasterEgg.KUid, value2);
			}
			break;
		}
		// Sync reply updates only layer, draw, init and retLayer, leaving endTime and shop as
		// before; an unknown uid is ignored.
		case "数据同步":
			// TryGetValue yields the stored value, and writing it back under the same key keeps
			// the change even if EasterEggStruct is a value type.
			if (m_easterEggInfo.TryGetValue(proto_SC_EasterEgg.KUid, out value))
			{
				value.layer = proto_SC_EasterEgg.Layer;
				value.draw = proto_SC_EasterEgg.Draw;
				value.init = proto_SC_EasterEgg.Init;
				value.retLayer = proto_SC_EasterEgg.RetLayer;
				m_easterEggInfo[proto_SC_EasterEgg.KUid] = value;
			}
			break;
		// Exchange reply replaces only the shop map, with a new copy of the reply's Shop.
		case "兑换奖励":
			if (m_easterEggInfo.TryGetValue(proto_SC_EasterEgg.KUid, out value))
			{
				value.shop = new Dictionary<int, int>(proto_SC_EasterEgg.Shop);
				m_easterEggInfo[proto_SC_EasterEgg.KUid] = value;
			}
			break;
		}
		OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.EASTER_EGG, proto_SC_EasterEgg);
	}

	/// <summary>
	/// Routes one activity reply by its Type string, with the branches tested in order. A
	/// type-"卡仓信息" reply is dropped without any action. Any type not matched by an earlier branch,
	/// including a "活动列表" reply that arrives while activeListInfo is already set, falls to the
	/// final branch that updates the shop maps and feeds ActivityPanel.
	/// </summary>
	private void OnActivityCallback(byte[] data)
	{
		Proto_SC_Activity proto_SC_Activity = NetManager.ReadMsg<Proto_SC_Activity>(data);
		if (!(proto_SC_Activity.Type == "卡仓信息"))
		{
			if (proto_SC_Activity.Type == "批量取出" || proto_SC_Activity.Type == "水晶宝箱抽奖" || proto_SC_Activity.Type == "璀璨宝箱抽奖")
			{
				// Chest replies go to the warehouse chosen by ActivityId: 8 updates
				// CrystalChestDataDict and 9 updates BrightChestDataDict. Any other id updates
				// neither, but the refresh event is still sent. fullData is false, so existing
				// slots are patched and never cleared.
				if (proto_SC_Activity.ActivityId == 8)
				{
					RefreshChestBagData(CrystalChestDataDict, proto_SC_Activity, fullData: false);
				}
				else if (proto_SC_Activity.ActivityId == 9)
				{
					RefreshChestBagData(BrightChestDataDict, proto_SC_Activity, fullData: false);
				}
				OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.CHEST_WAREHOUSE_DATA_REFRESH, proto_SC_Activity);
			}
			else if (proto_SC_Activity.Type == "开服冲级活动信息")
			{
				// Like the daily handler: dispatch if the panel is already open, otherwise open it
				// with the reply.
				UpgradeActivityPanel uIPanel = UIManager.GetUIPanel<UpgradeActivityPanel>();
				if (uIPanel.eUIState == EUIState.Open)
				{
					OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.UpgradeActivity, proto_SC_Activity);
				}
				else
				{
					uIPanel.Open(proto_SC_Activity);
				}
			}
			else if (proto_SC_Activity.Type == "开服冲级活动时间")
			{
				OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.UpgradeActivityTime, proto_SC_Activity);
			}
			else if (proto_SC_Activity.Type == "分享排行榜")
			{
				ShareScoreRankPanel uIPanel2 = UIManager.GetUIPanel<ShareScoreRankPanel>();
				// Opens the rank panel only when it is closed; a reply that arrives while the
				// panel is open is dropped.
				if (uIPanel2.eUIState != EUIState.Open)
				{
					uIPanel2.Open(proto_SC_Activity);
				}
			}
			else if (proto_SC_Activity.Type == "领取每日奖励")
			{
				// Only an open month-card child panel is updated; with the panel closed the reply
				// has no effect.
				MonthCardChildPanel childPanel = UIManager.GetChildPanel<MonthCardChildPanel>();
				if (childPanel.eUIState == EUIState.Open)
				{
					childPanel.ResetGetBtn(proto_SC_Activity.TqkbDay, proto_SC_Activity.KUid);
				}
			}
			else if (proto_SC_Activity.Type == "活动列表" && activeListInfo == null)
			{
				activeListInfo = proto_SC_Activity;
				// With no specific request, the first title is fetched. An empty title list resets
				// the cache so that a later list reply can be accepted again.
				if (OpenActivityId == -1)
				{
					if (proto_SC_Activity.Titles.Count > 0)
					{
						SendActivity("活动信息", proto_SC_Activity.KUid, proto_SC_Activity.Titles[0].Id);
					}
					else
					{
						activeListInfo = null;
					}
					return;
				}
				// Linear search for OpenActivityId among the titles; for example, ids [3, 7] with
				// OpenActivityId 7 sets flag and requests details for 7.
				bool flag = false;
				RepeatedField<Proto_ActivityTitleData> titles = activeListInfo.Titles;
				for (int i = 0; i < titles.Count; i++)
				{
					if (titles[i].Id == OpenActivityId)
					{
						flag = true;
						break;
					}
				}
				if (!flag)
				{
					// Requested id not in the list: show a tip and clear the cache so the list is
					// taken again next time.
					Manager<NotifyManager>.Instance.Tip("该活动尚未开启");
					activeListInfo = null;
				}
				else
				{
					SendActivity("活动信息", proto_SC_Activity.KUid, OpenActivityId);
				}
			}
			else
			{
				if (proto_SC_Activity.Type == "巅峰争霸赛" || proto_SC_Activity.Type == "兑换商品")
				{
					// Purchase counts are copied from the reply's Shop map into a new dictionary,
					// so the cache does not share the proto's map.
					Dictionary<int, int> dictionary = new Dictionary<int, int>(proto_SC_Activity.Shop);
					if (m_PVPSkyShopBuyInfo.ContainsKey(proto_SC_Activity.KUid))
					{
						m_PVPSkyShopBuyInfo[proto_SC_Activity.KUid] = dictionary;
					}
					else
					{
						m_PVPSkyShopBuyInfo.Add(proto_SC_Activity.KUid, dictionary);
					}
					PVPSkyActivityID = proto_SC_Activity.ActivityId;
				}
				if (proto_SC_Activity.Type == "全民争霸赛" || proto_SC_Activity.Type == "兑换商品")
				{
					Dictionary<int, int> dictionary2 = new Dictionary<int, int>(proto_SC_Activity.Shop);
					if (m_CiviShopBuyInfo.ContainsKey(proto_SC_Activity.KUid))
					{
						m_CiviShopBuyInfo[proto_SC_Activity.KUid] = dictionary2;
					}
					else
					{
						m_CiviShopBuyInfo.Add(proto_SC_Activity.KUid, dictionary2);
					}
					CiviActivityID = proto_SC_Activity.ActivityId;
				}
				// The panel is opened only after a list was cached, so a details reply without a
				// prior list reply is dispatched only when the panel is already open.
				ActivityPanel uIPanel3 = UIManager.GetUIPanel<ActivityPanel>();
				if (uIPanel3.eUIState == EUIState.Open)
				{
					OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.ACTIVITY, proto_SC_Activity);
				}
				else if (activeListInfo != null)
				{
					uIPanel3.Open(proto_SC_Activity);
				}
			}
		}
	}

	/// <summary>
	/// Data-fetch replies are not forwarded; any other Type is dispatched as MONSTER_SACRIFICE.
	/// </summary>
	private void OnMonsterSacrificeCallback(byte[] data)
	{
		Proto_SC_PetSacrifice proto_SC_PetSacrifice = NetManager.ReadMsg<Proto_SC_PetSacrifice>(data);
		if (!(proto_SC_PetSacrifice.Type == "获取数据"))
		{
			OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.MONSTER_SACRIFICE, proto_SC_PetSacrifice);
		}
	}

	/// <summary>
	/// Updates the per-uid fruity-box record according to Type, then always dispatches FRUITY_BOX,
	/// even when no record was changed.
	/// </summary>
	private void OnFtuityBoxCallback(byte[] data)
	{
		Proto_SC_FruityBox proto_SC_FruityBox = NetManager.ReadMsg<Proto_SC_FruityBox>(data);
		// Full data reply: score, coin, shop, endTime and KUid come from the reply, while winScore
		// and icons are carried over from any existing record.
		if (proto_SC_FruityBox.Type == "获取数据")
		{
			FruityBoxStruct value = default(FruityBoxStruct);
			value.score = proto_SC_FruityBox.Score;
			value.coin = proto_SC_FruityBox.Coin;
			value.shop = new Dictionary<int, int>(proto_SC_FruityBox.Shop);
			value.endTime = proto_SC_FruityBox.EndTime;
			value.KUid = proto_SC_FruityBox.KUid;
			if (m_fruityBoxInfo.ContainsKey(proto_SC_FruityBox.KUid))
			{
				value.winScore = m_fruityBoxInfo[proto_SC_FruityBox.KUid].winScore;
				value.icons = m_fruityBoxInfo[proto_SC_FruityBox.KUid].icons;
				m_fruityBoxInfo[proto_SC_FruityBox.KUid] = value;
			}
			else
			{
				m_fruityBoxInfo.Add(proto_SC_FruityBox.KUid, value);
			}
			m_fruityBoxInfo[proto_SC_FruityBox.KUid] = value;
		}
		else if (proto_SC_FruityBox.Type == "魔币兑分")
		{
			if (m_fruityBoxInfo.TryGetValue(proto_SC_FruityBox.KUid, out FruityBoxStruct value2))
			{
				value2.coin = proto_SC_FruityBox.Coin;
				m_fruityBoxInfo[proto_SC_FruityBox.KUid] = value2;
			}
		}
		else if (proto_SC_FruityBox.Type == "游戏结果")
		{
			if (m_fruityBoxInfo.TryGetValue(proto_SC_FruityBox.KUid, out FruityBoxStruct value3))
			{
				value3.score = proto_SC_FruityBox.Score;
				value3.coin = proto_SC_FruityBox.Coin;
				value3.winScore = proto_SC_FruityBox.WinScore;
				value3.icons = new List<int>(proto_SC_FruityBox.Icons);
				m_fruityBoxInfo[proto_SC_FruityBox.KUid] = value3;
			}
		}
		else if (proto_SC_FruityBox.Type == "兑换商品" && m_fruityBoxInfo.TryGetValue(proto_SC_FruityBox.KUid, out FruityBoxStruct value4))
		{
			value4.shop = new Dictionary<int, int>(proto_SC_FruityBox.Shop);
			value4.coin = proto_SC_FruityBox.Coin;
			value4.score = proto_SC_FruityBox.Score;
			m_fruityBoxInfo[proto_SC_FruityBox.KUid] = value4;
		}
		OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.FRUITY_BOX, proto_SC_FruityBox);
	}

	private void OnSuperSellCallback(byte[] data)
	{
	}

	private void OnSuperSellSingleCallback(byte[] data)
	{
	}

	/// <summary>
	/// A type-"活动信息" reply with IsCode false asks for account verification first. The entered code
	/// is sent back as "手机验证" for SelectPlayerUid, while the dialog itself is keyed by
	/// MainPlayerUid.
	/// </summary>
	private void OnFiveBlessingCallback(byte[] data)
	{
		Proto_SC_FiveCharDraw proto_SC_FiveCharDraw = NetManager.ReadMsg<Proto_SC_FiveCharDraw>(data);
		if (proto_SC_FiveCharDraw.Type == "活动信息" && !proto_SC_FiveCharDraw.IsCode)
		{
			Manager<NotifyManager>.Instance.ShowVerificationMessage(MessageCode.FKYZ, PlayerDataHolder.MainPlayerUid, "参与此活动前，请先进行账号验证", "温馨提示", "确 定", "取 消", delegate(string code)
			{
				SendFiveBlessing("手机验证", PlayerDataHolder.SelectPlayerUid, 0, code);
			});
		}
		else if (!(proto_SC_FiveCharDraw.Type != "活动状态"))
		{
			OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.FIVE_BLESSING_STATE, proto_SC_FiveCharDraw.EndTime);
		}
	}

	/// <summary>
	/// A "你有箱子" reply only sets isOpenWorldBossPanel; a "箱子结果" reply is dispatched to listeners.
	/// </summary>
	private void OnSelectBossCallback(byte[] data)
	{
		Proto_SC_SelectBossBox proto_SC_SelectBossBox = NetManager.ReadMsg<Proto_SC_SelectBossBox>(data);
		if (proto_SC_SelectBossBox.Type == "你有箱子")
		{
			isOpenWorldBossPanel = true;
		}
		else if (proto_SC_SelectBossBox.Type == "箱子结果")
		{
			OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.WORLD_BOSS, proto_SC_SelectBossBox);
		}
	}

	public void OpenWorldBOSSPanel()
	{
	}

	/// <summary>
	/// Index defaults to -1 when the request targets no particular entry.
	/// </summary>
	public void SendSuperSellMsg(string type, string uid, int index = -1)
	{
		Proto_CS_FlashSale proto_CS_FlashSale = new Proto_CS_FlashSale();
		proto_CS_FlashSale.Type = type;
		proto_CS_FlashSale.KUid = uid;
		proto_CS_FlashSale.Index = index;
		Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_FLASHSALE_FUNC, proto_CS_FlashSale);
	}

	public void SendSuperSellSingle(string type, string uid, int index = -1)
	{
		Proto_CS_FlashSale proto_CS_FlashSale = new Proto_CS_FlashSale();
		proto_CS_FlashSale.Type = type;
		proto_CS_FlashSale.KUid = uid;
		proto_CS_FlashSale.Index = index;
		Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_FLASHLIMIT_FUNC, proto_CS_FlashSale);
	}

	/// <summary>
	/// Bets are copied entry by entry into the request's map field; a null bets argument sends an
	/// empty map.
	/// </summary>
	public void SendFruityBox(string type, string uid, int coinCount = 0, int exchangeCount = 0, int exchangeId = 0, MapField<string, int> bets = null)
	{
		Proto_CS_FruityBox proto_CS_FruityBox = new Proto_CS_FruityBox();
		proto_CS_FruityBox.Type = type;
		proto_CS_FruityBox.KUid = uid;
		proto_CS_FruityBox.Coin = coinCount;
		proto_CS_FruityBox.Count = exchangeCount;
		proto_CS_FruityBox.Id = exchangeId;
		if (bets != null)
		{
			foreach (KeyValuePair<string, int> item in bets)
			{
				proto_CS_FruityBox.Bets.Add(item.Key, item.Value);
			}
		}
		Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_BOX_FRUITY, proto_CS_FruityBox);
	}

	/// <summary>
	/// Both indexes default to -1 when the request does not target a point or a pet.
	/// </summary>
	public void SendMonsterSacrifice(string type, string uid, int pointIndex = -1, int petIndex = -1)
	{
		Proto_CS_PetSacrifice proto_CS_PetSacrifice = new Proto_CS_PetSacrifice();
		proto_CS_PetSacrifice.Type = type;
		proto_CS_PetSacrifice.Index1 = pointIndex;
		proto_CS_PetSacrifice.Index2 = petIndex;
		proto_CS_PetSacrifice.KUid = uid;
		Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_PET_SACRIFICE, proto_CS_PetSacrifice);
	}

	public void SendDaily(string type, int id = 0)
	{
		Proto_CS_DailyExpand proto_CS_DailyExpand = new Proto_CS_DailyExpand();
		proto_CS_DailyExpand.Type = type;
		proto_CS_DailyExpand.Id = id;
		Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_DAILY_EXPAND_FUNC, proto_CS_DailyExpand);
	}

	/// <summary>
	/// Requests the list; the reply goes through OnDailyExpandCallback, which opens DailyPanel if
	/// it is closed.
	/// </summary>
	public void OpenDaily()
	{
		SendDaily("列表信息");
	}

	/// <summary>
	/// General request on the activity protocol; unused parameters keep their defaults (0 or empty
	/// code).
	/// </summary>
	public void SendActivity(string type, string KUid, int id = 0, int activityId = 0, string code = "", int index = 0)
	{
		Proto_CS_Activity proto_CS_Activity = new Proto_CS_Activity();
		proto_CS_Activity.Type = type;
		proto_CS_Activity.Id = id;
		proto_CS_Activity.ActivityId = activityId;
		proto_CS_Activity.Code = code;
		proto_CS_Activity.Index = index;
		proto_CS_Activity.KUid = KUid;
		Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, proto_CS_Activity);
	}

	/// <summary>
	/// Same protocol as SendActivity, but with ActivityId fixed at 19 and target coordinates filled
	/// in.
	/// </summary>
	public void SendActivityXY(string type, string kuid, int targetX, int targetY)
	{
		Proto_CS_Activity proto_CS_Activity = new Proto_CS_Activity();
		proto_CS_Activity.Type = type;
		proto_CS_Activity.ActivityId = 19;
		proto_CS_Activity.KUid = kuid;
		proto_CS_Activity.TargetX = targetX;
		proto_CS_Activity.TargetY = targetY;
		Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, proto_CS_Activity);
	}

	/// <summary>
	/// Uses the activity request proto but sends it on the seven-day protocol, so the reply arrives
	/// in OnSevenDayCallBack.
	/// </summary>
	public void SendSevenDay(string type, string kUid, int id)
	{
		Proto_CS_Activity proto_CS_Activity = new Proto_CS_Activity();
		proto_CS_Activity.Type = type;
		proto_CS_Activity.Id = id;
		proto_CS_Activity.KUid = kUid;
		Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_NEWCOMER_7DAY, proto_CS_Activity);
	}

	/// <summary>
	/// Starts the open flow: record the wanted id, then request the list for the selected player;
	/// OnActivityCallback continues from the reply.
	/// </summary>
	public void OpenActivity(int activeId = -1)
	{
		OpenActivityId = activeId;
		SendActivity("活动列表", PlayerDataHolder.SelectPlayerUid);
	}

	/// <summary>
	/// For chest draws, boxId goes into ActivityId and the draw count into Id, the fields the chest
	/// reply branch later reads back as ActivityId.
	/// </summary>
	public void SendOpenChest(string uid, string type, int boxId, int times)
	{
		Proto_CS_Activity proto_CS_Activity = new Proto_CS_Activity();
		proto_CS_Activity.Type = type;
		proto_CS_Activity.ActivityId = boxId;
		proto_CS_Activity.Id = times;
		proto_CS_Activity.KUid = uid;
		Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, proto_CS_Activity);
	}

	public void SendMonsterBreedMsg(string type, string uid, int itemId = -1)
	{
		Proto_CS_MonsterBreed proto_CS_MonsterBreed = new Proto_CS_MonsterBreed();
		proto_CS_MonsterBreed.Type = type;
		proto_CS_MonsterBreed.KUid = uid;
		proto_CS_MonsterBreed.ItemId = itemId;
		Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_MONSTER_BREED_FUNC, proto_CS_MonsterBreed);
	}

	public void SendSpaceMsg(string type, string uid, int num = 0)
	{
		Proto_CS_LuckyRockets proto_CS_LuckyRockets = new Proto_CS_LuckyRockets();
		proto_CS_LuckyRockets.Type = type;
		proto_CS_LuckyRockets.KUid = uid;
		proto_CS_LuckyRockets.Count = num;
		Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_LUCK_ROCKETS, proto_CS_LuckyRockets);
	}

	private void OnMonsterBreedCallback(byte[] data)
	{
	}

	/// <summary>
	/// Applies bag slots from a reply to the uid's slot map, creating the map on first use. With
	/// Status 1 and fullData true the existing map is cleared first, so a full snapshot replaces
	/// it; otherwise slots are patched one by one.
	/// </summary>
	private void RefreshChestBagData(Dictionary<string, Dictionary<int, Proto_ItemData>> dict, Proto_SC_Activity info, bool fullData)
	{
		Dictionary<int, Proto_ItemData> dictionary;
		if (dict.ContainsKey(info.KUid))
		{
			dictionary = dict[info.KUid];
			if (info.Status == 1 && fullData)
			{
				dictionary.Clear();
			}
		}
		else
		{
			dictionary = new Dictionary<int, Proto_ItemData>();
			dict.Add(info.KUid, dictionary);
		}
		for (int i = 0; i < info.BagInfo.Count; i++)
		{
			Proto_LotteryBag proto_LotteryBag = info.BagInfo[i];
			// A null Item removes a slot that exists; in every other case the slot is set to the
			// incoming Item. For example, bags {2: null, 5: X} on a map holding {2: A} leave {5:
			// X}.
			if (proto_LotteryBag.Item == null && dictionary.ContainsKey(proto_LotteryBag.Index))
			{
				dictionary.Remove(proto_LotteryBag.Index);
			}
			else
			{
				dictionary[proto_LotteryBag.Index] = proto_LotteryBag.Item;
			}
		}
	}

	/// <summary>
	/// Sends every index in one "批量取出" request; the reply refreshes the warehouse through
	/// RefreshChestBagData.
	/// </summary>
	public void ChestMultiTakeOut(string KUid, int activityId, List<int> indexList)
	{
		Proto_CS_Activity proto_CS_Activity = new Proto_CS_Activity();
		proto_CS_Activity.KUid = KUid;
		proto_CS_Activity.ActivityId = activityId;
		proto_CS_Activity.Type = "批量取出";
		for (int i = 0; i < indexList.Count; i++)
		{
			proto_CS_Activity.BoxIndexs.Add(indexList[i]);
		}
		Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, proto_CS_Activity);
	}

	/// <summary>
	/// Single-slot form of ChestMultiTakeOut, with the same Type and a one-element index list.
	/// </summary>
	public void ChestTakeOut(string KUid, int activityId, int index)
	{
		Proto_CS_Activity proto_CS_Activity = new Proto_CS_Activity();
		proto_CS_Activity.KUid = KUid;
		proto_CS_Activity.ActivityId = activityId;
		proto_CS_Activity.Type = "批量取出";
		proto_CS_Activity.BoxIndexs.Add(index);
		Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, proto_CS_Activity);
	}

	public void SendLayerBox(string kuid, int single)
	{
		Proto_CS_LayerBox proto_CS_LayerBox = new Proto_CS_LayerBox();
		proto_CS_LayerBox.Type = "开启宝匣";
		proto_CS_LayerBox.Single = single;
		proto_CS_LayerBox.KUid = kuid;
		Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_LAYERBOX_FUNC, proto_CS_LayerBox);
	}

	public void SendEasterEgg(string kuid, string type, int index, int nums)
	{
		Proto_CS_EasterEgg proto_CS_EasterEgg = new Proto_CS_EasterEgg();
		proto_CS_EasterEgg.Type = type;
		proto_CS_EasterEgg.Index = index;
		proto_CS_EasterEgg.Nums = nums;
		proto_CS_EasterEgg.KUid = kuid;
		Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_EASTEREGG_FUNC, proto_CS_EasterEgg);
	}

	/// <summary>
	/// No uid is sent; the boss box choice is only an index.
	/// </summary>
	public void SendWorldBoss(int index)
	{
		Proto_CS_SelectBossBox proto_CS_SelectBossBox = new Proto_CS_SelectBossBox();
		proto_CS_SelectBossBox.Type = "选择宝箱";
		proto_CS_SelectBossBox.Index = index;
		Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_SELECT_BOSS_BOX, proto_CS_SelectBossBox);
	}

	/// <summary>
	/// The team name, shop id and purchase count share one request, so unused fields keep their
	/// defaults.
	/// </summary>
	public void SendPVPSkyLadder(string type, int activityId, string kuid, string teamName = "", int num = 0, int id = 0)
	{
		Proto_CS_Activity proto_CS_Activity = new Proto_CS_Activity();
		proto_CS_Activity.Type = type;
		proto_CS_Activity.ActivityId = activityId;
		proto_CS_Activity.TeamName = teamName;
		proto_CS_Activity.Shopid = id;
		proto_CS_Activity.PVPShopNum = num;
		proto_CS_Activity.KUid = kuid;
		Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, proto_CS_Activity);
	}

	public void SendTreasureHunt(string type, int activityId, string kuid)
	{
		Proto_CS_Activity proto_CS_Activity = new Proto_CS_Activity();
		proto_CS_Activity.Type = type;
		proto_CS_Activity.ActivityId = activityId;
		proto_CS_Activity.KUid = kuid;
		Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, proto_CS_Activity);
	}

	public void SendTreasureHuntWish(string type, int activityId, string kuid, int wishId)
	{
		Proto_CS_Activity proto_CS_Activity = new Proto_CS_Activity();
		proto_CS_Activity.Type = type;
		proto_CS_Activity.ActivityId = activityId;
		proto_CS_Activity.KUid = kuid;
		proto_CS_Activity.Id = wishId;
		Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, proto_CS_Activity);
	}

	public void SendTreasureHuntExchage(string type, int activityId, string kuid, int exchangeId)
	{
		Proto_CS_Activity proto_CS_Activity = new Proto_CS_Activity();
		proto_CS_Activity.Type = type;
		proto_CS_Activity.ActivityId = activityId;
		proto_CS_Activity.KUid = kuid;
		proto_CS_Activity.Id = exchangeId;
		Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_ACTIVITY_FUNC, proto_CS_Activity);
	}

	public void SendFiveBlessing(string type, string uid, int wishId = 0, string code = "")
	{
		Proto_CS_FiveCharDraw proto_CS_FiveCharDraw = new Proto_CS_FiveCharDraw();
		proto_CS_FiveCharDraw.Type = type;
		proto_CS_FiveCharDraw.Id = wishId;
		proto_CS_FiveCharDraw.Code = code;
		proto_CS_FiveCharDraw.KUid = uid;
		Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_FIVE_CHAR_DRAW_FUNC, proto_CS_FiveCharDraw);
	}

	private void OnMagicalRuinsCallback(byte[] data)
	{
		Proto_SC_LegacyOfTheLost proto_SC_LegacyOfTheLost = NetManager.ReadMsg<Proto_SC_LegacyOfTheLost>(data);
		if (proto_SC_LegacyOfTheLost.Type == "活动时间")
		{
			OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.MagicalRuinsTime, proto_SC_LegacyOfTheLost.Time);
		}
	}

	private void OnSpaceCallback(byte[] data)
	{
	}

	public void SendMagicalRuins(string kuid, string type, int minRank = 0, int maxRank = 0)
	{
		Proto_CS_LegacyOfTheLost proto_CS_LegacyOfTheLost = new Proto_CS_LegacyOfTheLost();
		proto_CS_LegacyOfTheLost.Type = type;
		proto_CS_LegacyOfTheLost.MinRank = minRank;
		proto_CS_LegacyOfTheLost.MaxRank = maxRank;
		proto_CS_LegacyOfTheLost.KUid = kuid;
		Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_LEGACYOFTHELOST, proto_CS_LegacyOfTheLost);
	}

	/// <summary>
	/// Merges a daily-task reply into the stored record by Type. Type 0 replaces it whole, 1
	/// patches points, award flag and matching tasks, and 2 patches only the award flag. The lookup
	/// creates an empty record for a new uid, so Types 1 and 2 work even before a Type 0 reply.
	/// </summary>
	private void OnDailyTaskCallback(byte[] data)
	{
		Proto_SC_DailyActivityEx proto_SC_DailyActivityEx = NetManager.ReadMsg<Proto_SC_DailyActivityEx>(data);
		Proto_SC_DailyActivityEx dailyTashData = GetDailyTashData(proto_SC_DailyActivityEx.KUid);
		if (proto_SC_DailyActivityEx.Type == 0)
		{
			m_DailyTaskDatas[proto_SC_DailyActivityEx.KUid] = proto_SC_DailyActivityEx;
			dailyTashData = proto_SC_DailyActivityEx;
		}
		else if (proto_SC_DailyActivityEx.Type == 1)
		{
			dailyTashData.AwardFlag = proto_SC_DailyActivityEx.AwardFlag;
			dailyTashData.DayActivePoint = proto_SC_DailyActivityEx.DayActivePoint;
			dailyTashData.WeekActivePoint = proto_SC_DailyActivityEx.WeekActivePoint;
			if (dailyTashData.TaskInfo != null)
			{
				// Each incoming task replaces the stored task with the same Id; incoming tasks
				// with no stored match are not appended.
				for (int i = 0; i < proto_SC_DailyActivityEx.TaskInfo.Count; i++)
				{
					Proto_DailyTaskInfo proto_DailyTaskInfo = proto_SC_DailyActivityEx.TaskInfo[i];
					for (int j = 0; j < dailyTashData.TaskInfo.Count; j++)
					{
						if (dailyTashData.TaskInfo[j].Id == proto_DailyTaskInfo.Id)
						{
							dailyTashData.TaskInfo[j] = proto_DailyTaskInfo;
							break;
						}
					}
				}
			}
		}
		else if (proto_SC_DailyActivityEx.Type == 2)
		{
			dailyTashData.AwardFlag = proto_SC_DailyActivityEx.AwardFlag;
		}
		// Data is stored whether or not the panel is open, but listeners are only told while it is
		// open.
		if (UIManager.GetUIPanel<DailyActivityTaskPanel>().eUIState == EUIState.Open)
		{
			OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.DailyActivityTask, dailyTashData);
		}
	}

	/// <summary>
	/// Lookup that creates an empty record on a miss, so it never returns null and adds an entry as
	/// a side effect.
	/// </summary>
	public Proto_SC_DailyActivityEx GetDailyTashData(string uid)
	{
		if (!m_DailyTaskDatas.ContainsKey(uid))
		{
			m_DailyTaskDatas[uid] = new Proto_SC_DailyActivityEx();
		}
		return m_DailyTaskDatas[uid];
	}

	public void SendDailyTaskMsg(string uid, int awardId)
	{
		Proto_CS_DailyActivityEx proto_CS_DailyActivityEx = new Proto_CS_DailyActivityEx();
		proto_CS_DailyActivityEx.AwardId = awardId;
		proto_CS_DailyActivityEx.KUid = uid;
		Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_DAILY_ACTIVITY_EX_FUNC, proto_CS_DailyActivityEx);
	}

	/// <summary>
	/// Handles blind-box replies by Type: data and draw replies drive the panel, while warehouse,
	/// result and take-out replies keep the per-uid warehouse maps in step and announce a refresh
	/// with the uid.
	/// </summary>
	private void OnBlindboxDrawCallback(byte[] data)
	{
		Proto_SC_BlindBox proto_SC_BlindBox = NetManager.ReadMsg<Proto_SC_BlindBox>(data);
		BlindboxDrawPanel uIPanel = UIManager.GetUIPanel<BlindboxDrawPanel>();
		if (proto_SC_BlindBox.Type == "获取数据" || proto_SC_BlindBox.Type == "开始抽奖")
		{
			if (uIPanel.eUIState == EUIState.Open)
			{
				OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.BlindboxDraw, proto_SC_BlindBox);
			}
			else
			{
				uIPanel.Open(proto_SC_BlindBox);
			}
		}
		else if (proto_SC_BlindBox.Type == "卡仓数据")
		{
			Dictionary<int, Proto_ItemData> dictionary = new Dictionary<int, Proto_ItemData>();
			List<Proto_BlindBoxBag> list = new List<Proto_BlindBoxBag>(proto_SC_BlindBox.BagInfo);
			if (m_pageBlindboxInfo.ContainsKey(proto_SC_BlindBox.KUid))
			{
				if (m_pageBlindboxInfo[proto_SC_BlindBox.KUid].ContainsKey(proto_SC_BlindBox.Page))
				{
					m_pageBlindboxInfo[proto_SC_BlindBox.KUid][proto_SC_BlindBox.Page] = list;
				}
				else
				{
					m_pageBlindboxInfo[proto_SC_BlindBox.KUid].Add(proto_SC_BlindBox.Page, list);
				}
			}
			else
			{
				Dictionary<int, List<Proto_BlindBoxBag>> dictionary2 = new Dictionary<int, List<Proto_BlindBoxBag>>();
				dictionary2.Add(proto_SC_BlindBox.Page, list);
				Dictionary<int, List<Proto_BlindBoxBag>> value = dictionary2;
				m_pageBlindboxInfo.Add(proto_SC_BlindBox.KUid, value);
			}
			foreach (KeyValuePair<int, List<Proto_BlindBoxBag>> item in m_pageBlindboxInfo[proto_SC_BlindBox.KUid])
			{
				foreach (Proto_BlindBoxBag item2 in item.Value)
				{
					dictionary.Add(item2.Index, item2.Item);
				}
			}
			if (BlindboxChestDataDic.ContainsKey(proto_SC_BlindBox.KUid))
			{
				BlindboxChestDataDic[proto_SC_BlindBox.KUid] = dictionary;
			}
			else
			{
				BlindboxChestDataDic.Add(proto_SC_BlindBox.KUid, dictionary);
			}
			OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.BlindboxDraw_WAREHOUSE_DATA_REFRESH, proto_SC_BlindBox.KUid);
		}
		else if (proto_SC_BlindBox.Type == "盲盒抽奖结果")
		{
			if (BlindboxChestDataDic.TryGetValue(proto_SC_BlindBox.KUid, out Dictionary<int, Proto_ItemData> value2))
			{
				foreach (Proto_BlindBoxBag item3 in proto_SC_BlindBox.BagInfo)
				{
					if (value2.ContainsKey(item3.Index))
					{
						value2[item3.Index] = item3.Item;
					}
					else
					{
						value2.Add(item3.Index, item3.Item);
					}
				}
				BlindboxChestDataDic[proto_SC_BlindBox.KUid] = value2;
			}
			OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.BlindboxDraw_WAREHOUSE_DATA_REFRESH, proto_SC_BlindBox.KUid);
		}
		else if (proto_SC_BlindBox.Type == "批量取出")
		{
			if (BlindboxChestDataDic.TryGetValue(proto_SC_BlindBox.KUid, out Dictionary<int, Proto_ItemData> value3))
			{
				foreach (Proto_BlindBoxBag item4 in proto_SC_BlindBox.BagInfo)
				{
					value3.Remove(item4.Index);
				}
				BlindboxChestDataDic[proto_SC_BlindBox.KUid] = value3;
			}
			OnEvent.Dispatch(ACTIVITY_TYPE_EVENT.BlindboxDraw_WAREHOUSE_DATA_REFRESH, proto_SC_BlindBox.KUid);
		}
	}

	/// <summary>
	/// Both index lists are optional; each non-null one is copied element by element into its
	/// repeated field.
	/// </summary>
	public void SendBlindboxDraw(string type, string uid, List<int> ints = null, List<int> boxIndexs = null)
	{
		Proto_CS_BlindBox proto_CS_BlindBox = new Proto_CS_BlindBox();
		proto_CS_BlindBox.Type = type;
		proto_CS_BlindBox.KUid = uid;
		if (ints != null)
		{
			for (int i = 0; i < ints.Count; i++)
			{
				proto_CS_BlindBox.ClientIndice.Add(ints[i]);
			}
		}
		if (boxIndexs != null)
		{
			for (int j = 0; j < boxIndexs.Count; j++)
			{
				proto_CS_BlindBox.BoxIndexs.Add(boxIndexs[j]);
			}
		}
		Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_BLINDBOX_FUNC, proto_CS_BlindBox);
	}

	/// <summary>
	/// Shows a month-card prompt chosen by type: 1 and 2 offer a location button or card purchase,
	/// and 3 offers purchase only; any other type shows nothing. Every button runs
	/// gotoSourceCallback after its navigation.
	/// </summary>
	public void ShowActiveMonthCard(int type, string msg, Action gotoSourceCallback)
	{
		if (type == 1)
		{
			Manager<NotifyManager>.Instance.ShowTowChoicePanel("前往银行", "开通月卡", msg, delegate
			{
				Manager<ItemManager>.Instance.GoToSource(177);
				gotoSourceCallback?.Invoke();
			}, delegate
			{
				GotoBuyMonthCard();
				gotoSourceCallback?.Invoke();
			}, "温馨提示");
		}
		else if (type == 2)
		{
			Manager<NotifyManager>.Instance.ShowTowChoicePanel("前往旅馆", "开通月卡", msg, delegate
			{
				Manager<ItemManager>.Instance.GoToSource(176);
				gotoSourceCallback?.Invoke();
			}, delegate
			{
				GotoBuyMonthCard();
				gotoSourceCallback?.Invoke();
			}, "温馨提示");
		}
		else if (type == 3)
		{
			Manager<NotifyManager>.Instance.ShowMessageBox(msg, "", delegate
			{
				GotoBuyMonthCard();
				gotoSourceCallback?.Invoke();
			}, "开 通", "取 消");
		}
	}

	/// <summary>
	/// Reads OpenCost from the card config and passes it to GotoItemDefaultSource.
	/// </summary>
	public void GotoBuyMonthCard()
	{
		int openCost = Manager<ConfigManager>.Instance.GetTbAdvVipCardConfig().OpenCost;
		Manager<ItemManager>.Instance.GotoItemDefaultSource(openCost);
	}
}
