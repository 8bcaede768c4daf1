/*
 * Relays the Flurry PK activity between server and UI. Battle replies open FlurryPKPanel with the
 * decoded message, and rank replies are rebroadcast through OnEvent under
 * PVP_ACTIVITY_TYPE.Flurry_PK. SendFlurryPKMsg sends a typed request on the battle protocol ID.
 */
using System;
using cfg;
using DG.Tweening;
using Hotfix.Core;
using Newtonsoft.Json;
using ProtoBuf;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// PVP活动管理类
/// </summary>
public class PVPActivityManager : Manager<PVPActivityManager>
{
    /// <summary>
    /// 事件定义
    /// </summary>
    public MEvent<PVP_ACTIVITY_TYPE, object> OnEvent = null;

    protected override void OnInit()
    {
        base.OnInit();
        // The event exists only between OnInit and OnDestroy, so rank listeners must subscribe
        // inside that window.
        OnEvent = MEvent<PVP_ACTIVITY_TYPE, object>.Create();
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_FLURRYPK_BATTLE_FUNC, OnFlurryPKCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_FLURRYPK_RANK, OnFlurryPKRankCallback);
    }

    protected override void OnDisConnect()
    {
    }

    protected override void OnDestroy()
    {
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_FLURRYPK_BATTLE_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_FLURRYPK_RANK);

        OnEvent.Destroy();

        OnEvent = null;
    }

    private void OnFlurryPKCallback(byte[] data)
    {
        Proto_SC_Flurry req = NetManager.ReadMsg<Proto_SC_Flurry>(data);
        // The decoded message goes straight to the panel's Open; no battle state is kept in this
        // class.
        UIManager.GetUIPanel<FlurryPKPanel>().Open(req);

    }
    
    
    private void OnFlurryPKRankCallback(byte[] data)
    {
        Proto_SC_FlurryPkRank req = NetManager.ReadMsg<Proto_SC_FlurryPkRank>(data);
        // Listeners receive the raw Proto_SC_FlurryPkRank as the object payload.
        OnEvent.Dispatch(PVP_ACTIVITY_TYPE.Flurry_PK, req);
    }

    
    /// <summary>
    /// 发送离岸PK的消息
    /// </summary>
    /// <param name="type"></param>
    /// <param name="uid"></param>
    public void SendFlurryPKMsg(string type, string uid)
    {
        Proto_CS_Flurry proto = new Proto_CS_Flurry();
        proto.Type = type;
        proto.KUid = uid;
        // The same ID that OnFlurryPKCallback listens on carries the request, with the caller's
        // type string passed through unchanged.
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_FLURRYPK_BATTLE_FUNC,proto);
    }
}
