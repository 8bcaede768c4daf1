/*
 * Requests avatar data from the server through SendMercenary and caches the matching reply in
 * headData. Open sends that request, and OnAccompanyCallback fills headData later when the reply
 * arrives.
 */
using System;
using Hotfix.Core;
using UnityEngine;
using Random = UnityEngine.Random;

public class MercenaryManager : Manager<MercenaryManager>
{
    public MEvent<object> OnEvent;
    public Proto_SC_Accompany headData;
    protected override void OnInit()
    {
        base.OnInit();
        OnEvent = MEvent<object>.Create();
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_ACCOMPANY_FUNC, OnAccompanyCallback);
    }

    protected override void OnDisConnect()
    {
    }

    protected override void OnDestroy()
    {
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_ACCOMPANY_FUNC);
        OnEvent.Destroy();
        OnEvent = null;
        headData = null;
    }

    private void OnAccompanyCallback(byte[] data)
    {
        Proto_SC_Accompany proto = NetManager.ReadMsg<Proto_SC_Accompany>(data);
        // Replies of any other Type are dropped, so headData keeps its previous value, which stays
        // null until the first matching reply.
        if (proto.Type == "头像数据")
        {
            headData = proto;
        }
    }

    public void Open()
    {
        SendMercenary("头像数据");
    }
    
    public void SendMercenary(string type,int id = 0)
    {
        Proto_CS_Accompany proto = new Proto_CS_Accompany();
        proto.Type = type;
        proto.Id = id;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_ACCOMPANY_FUNC,proto);
    }
}
