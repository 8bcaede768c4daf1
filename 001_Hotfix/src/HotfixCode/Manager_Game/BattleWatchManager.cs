/*
 * Handles the spectate protocol: it sends spectate requests and barrage messages and sorts
 * incoming spectate messages. Messages carrying the barrage type string are queued in m_BulletQue
 * for a consumer to drain. All others are dispatched on OnEvent, but only while SpectateMainPanel
 * is open; otherwise they are dropped. The barrage switch is persisted in PlayerPrefs and is 1
 * until a value has been saved.
 */
using System.Collections;
using System.Collections.Generic;
using Hotfix.Core;
using UnityEngine;
using Hotfix;

public class BattleWatchManager : Manager<BattleWatchManager>
{
    public MEvent<BATTLE_WATCH_TYPE_EVENT, object> OnEvent;
    
    protected override void OnInit()
    {
        base.OnInit();
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_WATCH_BATTLE_FUNC, OnWatchBattleCallback);
        OnEvent = MEvent<BATTLE_WATCH_TYPE_EVENT, object>.Create();
        m_BulletQue = new Queue<Proto_SC_WatchBattle>();
        m_BarrageConfig = ResourceManager.Instance.LoadAsset("Assets/Res/Prefabs/UI/ScriptableData/BarrageMessagePanel/BarrageConfig.asset", typeof(UnityEngine.Object)) as BarrageConfig;

        if (PlayerPrefs.HasKey("BulletSwitch"))
        {
            m_BulletSwitch = PlayerPrefs.GetInt("BulletSwitch");
        }
        else
        {
            m_BulletSwitch = 1;
        }
    }

    protected override void OnDestroy()
    {
        OnEvent.Destroy();
        OnEvent = null;
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_WATCH_BATTLE_FUNC);
        m_BulletQue.Clear();
        m_BulletQue = null;
        m_BarrageConfig = null;
    }

    protected override void OnDisConnect()
    {
    }
    
    /// <summary>
    /// 观战数据回调
    /// </summary>
    private void OnWatchBattleCallback(byte[] data)
    {
        Proto_SC_WatchBattle proto = NetManager.ReadMsg<Proto_SC_WatchBattle>(data);
        
        if (proto.Type == "观战弹幕")
        {
            // Barrages are queued even while the spectate panel is closed.
            m_BulletQue.Enqueue(proto);
        }
        else
        {
            // Non-barrage data arriving with the panel closed is discarded, not buffered.
            if (UIManager.GetUIPanel<SpectateMainPanel>().eUIState == EUIState.Open)
            {
                OnEvent.Dispatch(BATTLE_WATCH_TYPE_EVENT.WATCH_DATA, proto);
            }
        }
    }
    
    /// <summary>
    /// 发送观战
    /// </summary>
    public void SendWatch(string type, int battleindex = 0, int objindex = 0)
    {
        Proto_CS_WatchBattle proto = new Proto_CS_WatchBattle();
        proto.Type = type;
        proto.Index = battleindex;
        proto.Objindex = objindex;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_WATCH_BATTLE_FUNC, proto);
    }
    
    /// <summary>
    /// 发送观战弹幕
    /// </summary>
    /// <param name="msg"></param>
    public void SendWatchBullet(string msg)
    {
        Proto_CS_WatchBattle proto = new Proto_CS_WatchBattle();
        // Uses the same type string OnWatchBattleCallback checks to route incoming barrages to the
        // queue.
        proto.Type = "观战弹幕";
        proto.Msg = msg;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_WATCH_BATTLE_FUNC, proto);
    }

    /// <summary>
    /// 进入观战
    /// </summary>
    public void Open()
    {
        UIManager.GetUIPanel<SpectateMainPanel>().Open();
    }
    
        #region 弹幕

    private int m_BulletSwitch;
    public Queue<Proto_SC_WatchBattle> m_BulletQue; //弹幕队列
    public int BulletSwitch
    {
        get => m_BulletSwitch;
        set
        {
            // Every assignment is saved to PlayerPrefs at once, so OnInit restores it on the next
            // start.
            m_BulletSwitch = value;
            PlayerPrefs.SetInt("BulletSwitch", value);
        }
    }

    public BarrageConfig m_BarrageConfig;

    #endregion
}
