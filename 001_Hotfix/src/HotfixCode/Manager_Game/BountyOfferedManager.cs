/*
 * Client side of the bounty board, dungeon entry and monster tower protocols. A response either
 * opens its panel or, when that panel is already open, is dispatched on OnEvent for the panel to
 * refresh. One tower message branch also stores the current floor and reward type in TowerNowFloor
 * and TowerMoneyType, which OnDestroy resets to 0. Dungeon entry config is loaded lazily on first
 * access. The tower reward helpers flatten the configured rewards of one floor into a list tagged
 * per config row.
 */
using System.Collections.Generic;
using System.Linq;
using cfg.Other;
using Hotfix.Core;

public class BountyOfferedManager : Manager<BountyOfferedManager>
{
    public MEvent<OtherFunctionType, object> OnEvent;
    
    private List<DungeonEnterConfig> m_dungronInfo;
    public List<DungeonEnterConfig> DungronInfo
    {
        get
        {
            if (m_dungronInfo == null)
            {
                // Loaded on first access and cached; OnDestroy clears and drops the cache, so the
                // next access loads it again.
                m_dungronInfo = Manager<cfg.ConfigManager>.Instance.GetTbDungeonEnterConfig().DataList;
            }

            return m_dungronInfo;
        }
    }

    protected override void OnInit()
    {
        base.OnInit();
        OnEvent = MEvent<OtherFunctionType, object>.Create();
        Manager<NetManager>.Instance.Register(global::LSSPROTO.LSSPROTO_TRUST_FUNC, OnBountyOfferedCallBack);
        Manager<NetManager>.Instance.Register(global::LSSPROTO.LSSPROTO_DUNGEON_ENTER, OnDungeonEnterCallback);
        Manager<NetManager>.Instance.Register(global::LSSPROTO.LSSPROTO_MONSTERTOWER_FUNC, OnTowerEctypeCallback);
    }
    protected override void OnDestroy()
    {
        OnEvent.Destroy();
        OnEvent = null;
        Manager<NetManager>.Instance.Unregister(global::LSSPROTO.LSSPROTO_TRUST_FUNC);
        Manager<NetManager>.Instance.Unregister(global::LSSPROTO.LSSPROTO_DUNGEON_ENTER);
        if (m_dungronInfo != null)
        {
            m_dungronInfo.Clear();
            m_dungronInfo = null;
        }
        TowerNowFloor = 0;
        TowerMoneyType = 0;
    }
    protected override void OnDisConnect()
    {
    }

    #region 赏金台

    private void OnBountyOfferedCallBack(byte[] rData)
    {
        Proto_SC_Trust proto = NetManager.ReadMsg<Proto_SC_Trust>(rData);
        var panel = UIManager.GetUIPanel<BountyOfferedPanel>();
        // The first response opens the panel with its data; while the panel is open, later
        // responses go to OnEvent instead.
        if (panel.eUIState != EUIState.Open)
        {
            panel.Open(proto);
        }
        else
        {
            OnEvent.Dispatch(OtherFunctionType.BountyOffered, proto);
        }
    }

    private void OnDungeonEnterCallback(byte[] rData)
    {
    }

    public void SendBountyOfferedC2S(Proto_CS_Trust rInfo)
    {
        Manager<NetManager>.Instance.SendMessage(global::LSSPROTO.LSSPROTO_TRUST_FUNC, rInfo);
    }

    public void OpenBountyOffered(string uid)
    {
        Proto_CS_Trust proto = new Proto_CS_Trust();
        // Asks the server for bounty board data for the given uid; the reply arrives in
        // OnBountyOfferedCallBack.
        proto.Type = "获取信息";
        proto.KUid = uid;
        SendBountyOfferedC2S(proto);
    }

    public void DungeonEnterC2S(string kuid, string Type, int id)
    {
        Proto_CS_DungeonEnter protoInfo = new Proto_CS_DungeonEnter();
        protoInfo.Type = Type;
        protoInfo.Id = id;
        protoInfo.KUid = kuid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_DUNGEON_ENTER, protoInfo);
    }

    #endregion

    private void OnTowerEctypeCallback(byte[] rData)
    {
        Proto_SC_MonsterTower proto = NetManager.ReadMsg<Proto_SC_MonsterTower>(rData);
        // Branches on the Type string sent by the server; any type not matched below is simply
        // dispatched on OnEvent.
        if (proto.Type == "界面信息")
        {
            var panel = UIManager.GetUIPanel<TowerEctypePanel>();
            if (panel.eUIState != EUIState.Open)
            {
                panel.Open(proto);
            }
            else
            {
                OnEvent.Dispatch(OtherFunctionType.TowerEctype, proto);
            }
        }
        else if (proto.Type == "副本信息")
        {
            // Stored before dispatching, so listeners reading TowerNowFloor and TowerMoneyType see
            // the new values.
            TowerNowFloor = proto.Layer;
            TowerMoneyType = proto.RewardType;
            OnEvent.Dispatch(OtherFunctionType.TowerEctype, proto);
        }
        else if (proto.Type == "奖励展示")
        {
            var showAwardPanel = UIManager.GetUIPanel<ShowAwardsPanel>();
            if (showAwardPanel.eUIState == EUIState.Open)
            {
                // An already open award panel is closed first so Open receives the new item list.
                showAwardPanel.Close();
            }
            showAwardPanel.Open(proto.Items.ToList());
        }
        else
        {
            OnEvent.Dispatch(OtherFunctionType.TowerEctype, proto);
        }
    }

    /// <summary>
    /// 发送 怪物塔副本 协议
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="type"></param>
    public void TowerEctypeMsg(string uid, string type, int floor = -1)
    {
        Proto_CS_MonsterTower protoInfo = new Proto_CS_MonsterTower();
        protoInfo.Type = type;
        // floor is -1 when the caller passes none.
        protoInfo.Layer = floor;
        protoInfo.KUid = uid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_MONSTERTOWER_FUNC, protoInfo);
    }

    #region 探索塔

    public bool DontShowEctypeConfirm; // 是否显示进入副本弹窗

    /// <summary>
    /// 探索塔当前层数
    /// </summary>
    public int TowerNowFloor;
    public int TowerMoneyType;

    #endregion
    
    /// <summary>
    /// Collects every config row for the floor and emits one entry per award, carrying its row's
    /// Tag, e.g. two rows holding 2 and 1 awards give 3 entries; a floor with no rows yields an
    /// empty list.
    /// </summary>
    public List<TowerEctypeAwardsData> GetTowerCrystalAwardData(int floor)
    {
        var awardInfo = Manager<cfg.ConfigManager>.Instance.GetTbMonsterTowerCrystalRewardConfig().DataList.FindAll(p => p.Layer == floor);
        List<TowerEctypeAwardsData> data = new List<TowerEctypeAwardsData>();
        if (awardInfo != null)
        {
            for (int j = 0; j < awardInfo.Count; j++)
            {
                List<cfg.Award_s> award = awardInfo[j].Reward;
                int tagType = awardInfo[j].Tag;
                for (int i = 0; i < award.Count; i++)
                {
                    TowerEctypeAwardsData tData;
                    tData = new TowerEctypeAwardsData();
                    tData.award = award[i];
                    tData.tagType = tagType;
                    data.Add(tData);
                }
            }
        }

        return data;
    }
    /// <summary>
    /// Same flattening as GetTowerCrystalAwardData, over the gold reward table.
    /// </summary>
    public List<TowerEctypeAwardsData> GetTowerGoldAwardData(int floor)
    {
        var awardInfo = Manager<cfg.ConfigManager>.Instance.GetTbMonsterTowerGoldRewardConfig().DataList.FindAll(p => p.Layer == floor);
        List<TowerEctypeAwardsData> data = new List<TowerEctypeAwardsData>();
        if (awardInfo != null)
        {
            for (int j = 0; j < awardInfo.Count; j++)
            {
                List<cfg.Award_s> award = awardInfo[j].Reward;
                int tagType = awardInfo[j].Tag;
                for (int i = 0; i < award.Count; i++)
                {
                    TowerEctypeAwardsData tData;
                    tData = new TowerEctypeAwardsData();
                    tData.award = award[i];
                    tData.tagType = tagType;
                    data.Add(tData);
                }
            }
        }

        return data;
    }
}
