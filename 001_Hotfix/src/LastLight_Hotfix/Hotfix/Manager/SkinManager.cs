/*
 * Tracks which titles a player owns and which displayable ones remain, handles the title and frame
 * network replies, and holds barrage settings and text. For a "发送称号数据" reply, it first rebuilds
 * that player's title id list in PlayerDataHolder. It then fills the unowned set from config
 * entries for the player's job, moves each received title into the owned set and out of the
 * unowned one, and finally refreshes or opens RoleTitleChildPanel. Frame replies go straight to
 * OnEvent listeners.
 */
using System.Collections.Generic;
using cfg.Title;
using Hotfix.Core;
using UnityEngine;
using Proto;

/// <summary>
/// 皮肤管理器
/// </summary>
public class SkinManager : Manager<SkinManager>
{
    /// <summary>
    /// 事件分发
    /// </summary>
    public MEvent<SKIN_TYPE_EVENT, object> OnEvent;

    /// <summary>
    /// 玩家拥有的称号/框架
    /// </summary>
    public Dictionary<int, TitleStructData> HaveTitleData;

    /// <summary>
    /// 未拥有的称号/框架
    /// </summary>
    public Dictionary<int, TitleMapConfig> UnHaveTitleData;

    /// <summary>
    /// A copy of the config's title map keyed by title id, so clearing it on destroy leaves the
    /// config table itself intact.
    /// </summary>
    public Dictionary<int, TitleMapConfig> AllTitleData;


    protected override void OnInit()
    {
        base.OnInit();
        OnEvent = MEvent<SKIN_TYPE_EVENT, object>.Create();
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_FRAME_FUNC, OnFrameCallback);
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_TITLEEX_FUNC, OnTitleCallback);
        HaveTitleData = new Dictionary<int, TitleStructData>();
        UnHaveTitleData = new Dictionary<int, TitleMapConfig>();
        AllTitleData = new Dictionary<int, TitleMapConfig>(Manager<cfg.ConfigManager>.Instance.GetTbTitleMapConfig().DataMap);
        InitBarrage();
    }

    protected override void OnDisConnect()
    {
    }

    protected override void OnDestroy()
    {
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_FRAME_FUNC);
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_TITLEEX_FUNC);
        OnEvent.Destroy();
        OnEvent = null;
        HaveTitleData.Clear();
        HaveTitleData = null;
        UnHaveTitleData.Clear();
        UnHaveTitleData = null;
        BarrageConfig = null;
        BarrageContent.Clear();
        BarrageY.Clear();
        AllTitleData.Clear();
        AllTitleData = null;
    }

    #region 弹幕数据

    public BarrageConfig BarrageConfig;
    public List<string> BarrageContent;
    public List<int> BarrageY;

    private void InitBarrage()
    {
        // Because of the "as" cast, BarrageConfig is null when the asset does not load as a
        // BarrageConfig.
        BarrageConfig = ResourceManager.Instance.LoadAsset("Assets/Res/Prefabs/UI/ScriptableData/BarrageMessagePanel/BarrageConfig.asset") as BarrageConfig;
        BarrageContent = new List<string>()
        {
            "大佬加油",
            "6666666",
            "233333",
            "下面宠物突击了",
            "中中中中。。。",
            "飞飞飞飞！！",
            "6666666",
            "打得不错",
            "有点东西",
            "套路很深",
            "有人一起聊天嘛",
            "要输了要输了！！",
            "大佬带我飞",
            "看不下去了",
            "宝宝拉起来",
            "应该先干死队长",
            "队长，别开枪"
        };
        BarrageY = new List<int>() { 0, 50, -50, 100, -100, -150, -200 };
    }

    #endregion

    /// <summary>
    /// 称号回调
    /// </summary>
    /// <param name="data"></param>
    private void OnTitleCallback(byte[] data)
    {
        Proto_SC_TitleEx msg = NetManager.ReadMsg<Proto_SC_TitleEx>(data);
        if (msg.Type == "发送称号数据")
        {
            // The player's entry is created on first use and then rebuilt from msg.Data, so it
            // matches the latest reply of this type.
            if (!PlayerDataHolder.Titles.ContainsKey(msg.KUid))
            {
                PlayerDataHolder.Titles.Add(msg.KUid, new List<int>());
            }

            PlayerDataHolder.Titles[msg.KUid].Clear();
            if (msg.Data != null)
                for (int i = 0; i < msg.Data.Count; i++)
                {
                    PlayerDataHolder.Titles[msg.KUid].Add(msg.Data[i].TitleId);
                }

            MissionDataHolder.RefreshData(msg.KUid);
        }

        // Adds every displayable title whose IsDisplayJoy is 0 or less, or equals the player's
        // Job. For example, IsDisplayJoy 0 applies to all jobs, and 2 applies only to job 2.
        // TryAdd leaves existing keys alone, and titles the reply lists are removed again below.
        foreach (var item in AllTitleData)
        {
            if (item.Value.IsDisplay)
            {
                if (item.Value.IsDisplayJoy <= 0 || PlayerDataHolder.playerData.Job == item.Value.IsDisplayJoy)
                {
                    UnHaveTitleData.TryAdd(item.Key, item.Value);
                }
            }
        }

        if (string.IsNullOrEmpty(msg.Custom)) msg.Custom = "称号展示";
        // Key 0 is a reserved entry with no config that carries the custom display name; it is
        // rewritten on every reply.
        if (!HaveTitleData.ContainsKey(0))
        {
            HaveTitleData.Add(0,new TitleStructData()
            {
                config = null,
                ID = 0,
                customName = msg.Custom,
            });
        }
        else
        {
            HaveTitleData[0] = new TitleStructData()
            {
                config = null,
                ID = 0,
                customName = msg.Custom,
            };
        }
        // Owned entries are keyed by the record's Id, while the config lookup and the removal from
        // UnHaveTitleData use TitleId.
        for (int i = 0; i < msg.Data.Count; i++)
        {
            int id = msg.Data[i].TitleId;
            if (id > 0 && AllTitleData.ContainsKey(id))
            {
                TitleStructData titleData = default(TitleStructData);
                titleData.ID = msg.Data[i].Id;
                titleData.config = AllTitleData[msg.Data[i].TitleId];

                if (HaveTitleData.ContainsKey(msg.Data[i].Id))
                {
                    HaveTitleData[msg.Data[i].Id] = titleData;
                }
                else
                {
                    HaveTitleData.Add(msg.Data[i].Id, titleData);
                }
            }

            // The removal runs for every received TitleId, including ones skipped by the check
            // above.
            UnHaveTitleData.Remove(id);
        }

        // For a fetch reply, an open child panel is refreshed. Otherwise the child panel is opened
        // inside RoleInfoPanel, but only when RoleInfoPanel is open.
        if (msg.Type == "获取称号数据")
        {
            var childUIManager = UIManager.GetChildPanel<RoleTitleChildPanel>();
            if (childUIManager.eUIState == EUIState.Open)
            {
                OnEvent.Dispatch(SKIN_TYPE_EVENT.TITLE, msg);
                return;
            }

            var ui = UIManager.GetUIPanel<RoleInfoPanel>();
            if (ui.eUIState == EUIState.Open)
            {
                childUIManager.Open(ui, ui.m_Obj_Default.transform, msg.KUid, msg);
            }
        }
        else if (msg.Type == "发送称号数据")
        {
            var childUIManager = UIManager.GetChildPanel<RoleTitleChildPanel>();
            if (childUIManager.eUIState == EUIState.Open)
            {
                OnEvent.Dispatch(SKIN_TYPE_EVENT.TITLE, msg);
            }
        }
    }

    /// <summary>
    /// 框架回调
    /// </summary>
    /// <param name="data"></param>
    private void OnFrameCallback(byte[] data)
    {
        Proto_SC_Frame msg = NetManager.ReadMsg<Proto_SC_Frame>(data);
        // Frame replies are not cached; listeners get the parsed message.
        OnEvent.Dispatch(SKIN_TYPE_EVENT.FRAME, msg);
    }

    /// <summary>
    /// 发送获取称号
    /// </summary>
    /// <param name="title"></param>
    /// <param name="id"></param>
    /// <param name="name"></param>
    public void SendTitleEx(string title, string KUid, int id = 0, string name = "")
    {
        Proto_CS_TitleEx msg = new Proto_CS_TitleEx();
        msg.Type = title;
        msg.Id = id;
        msg.Name = name;
        msg.KUid = KUid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_TITLEEX_FUNC, msg);
    }

    /// <summary>
    /// 发送获取框架
    /// </summary>
    /// <param name="title"></param>
    public void SendFrame(string title, string KUid, int id = 0)
    {
        Proto_CS_Frame msg = new Proto_CS_Frame();
        msg.Type = title;
        msg.Id = id;
        msg.KUid = KUid;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_FRAME_FUNC, msg);
    }

    public string LookFamilyId = "";
}
