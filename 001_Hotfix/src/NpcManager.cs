/*
 * Drives NPC dialog windows sent by the server. OnWindowsCallback decodes each window packet,
 * records the current NPC, and stores the fields in the shared wmdb bundle. MessageHandler_WN then
 * picks a panel by window type, opening it or dispatching a refresh event. Replies go out through
 * SendWindows, which a two-second timer throttles; an incoming window clears that timer early. An
 * error-disconnect window that no case handles schedules a delayed CLOSE event, which a later
 * handled window cancels through m_CloseFlag.
 */
using System.Collections.Generic;
using cfg;
using Hotfix;
using Hotfix.Core;

public class NpcManager :Manager<NpcManager>
{
    /// <summary>
    /// Created in OnInit. WINDOWS_MESSAGE, REFRESH_NPC_SHOP and REFRESH_CURE carry wmdb;
    /// CLOSE_NPC_SHOP and CLOSE carry null.
    /// </summary>
    public MEvent<NPC_TYPE_EVENT, object> OnEvent;
    
    /// <summary>
    /// Overwritten by every window packet. OnSelectPetCallback and the USE_TREASURE confirm lambda
    /// read it when the player acts, not when the window arrived, so a newer window changes the
    /// seqno, objindex, type and uid they send.
    /// </summary>
    public UI_WMDataBundle wmdb = new UI_WMDataBundle();
    public WindowButtonType LastSelect;
    /// <summary>
    /// Non-zero while a delayed CLOSE is scheduled; it guards against scheduling a second one.
    /// </summary>
    private int m_TimeId = 0;
    /// <summary>
    /// Set to true when the delayed close is scheduled and to false by any handled window, so
    /// OnTimeCallback only dispatches if no handled window arrived in between.
    /// </summary>
    private bool m_CloseFlag = false;
    /// <summary>
    /// Non-zero while SendWindows is throttled; it holds the timer that clears it after 2 seconds.
    /// </summary>
    private int m_NpcSendTimeId;
    protected override void OnInit()
    {
        base.OnInit();

        OnEvent = MEvent<NPC_TYPE_EVENT, object>.Create();

        NetManager.Instance.Register(LSSPROTO.LSSPROTO_WINDOWS_FUNC, OnWindowsCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_MENU_FUNC, OnMenuCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_VERIFY_FUNC, OnVerifyCallback);
        m_NpcSendTimeId = 0;
    }

    /// <summary>
    /// Kills the pending throttle timer before unregistering handlers, so its callback cannot run
    /// on a destroyed manager.
    /// </summary>
    protected override void OnDestroy()
    {

        if (m_NpcSendTimeId != 0)
        {
            Timer.KillInvoke(m_NpcSendTimeId);
        }
        m_NpcSendTimeId = 0;

        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_WINDOWS_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_MENU_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_VERIFY_FUNC);

        OnEvent.Destroy();
        OnEvent = null;
    }

    /// <summary>
    /// Resets the throttle on disconnect so the first SendWindows after reconnecting is not
    /// dropped.
    /// </summary>
    protected override void OnDisConnect()
    {
        if (m_NpcSendTimeId != 0)
        {
            Timer.KillInvoke(m_NpcSendTimeId);
        }

        m_NpcSendTimeId = 0;
    }

    void OnVerifyCallback(byte[] data)
    {
    }

    void OnMenuCallback(byte[] data)
    {
    }

    void OnWindowsCallback(byte[] data)
    {
        Proto_SC_Wndows info = NetManager.ReadMsg<Proto_SC_Wndows>(data);

        int wtype = info.WindowsType;
        string btype = info.ButtonType;
        int seqno = info.Seqno;
        int objindex = info.Objindex;
        string str = info.Data;
        string name = info.Name;
        int npcAniId = info.AniId;
        // A server window counts as the reply to the last send, so the throttle is lifted at once
        // instead of waiting out its 2 seconds.
        if (m_NpcSendTimeId != 0)
        {
            Timer.KillInvoke(m_NpcSendTimeId);
        }
        m_NpcSendTimeId = 0;
        // When the object index is unknown, currentNPCData keeps the previous NPC, and
        // SetNpcAnimation will read that older data.
        if (EntityDataHolder.characterDatas.ContainsKey(info.Objindex))
        {
            EntityDataHolder.currentNPCData = EntityDataHolder.characterDatas[info.Objindex];
        }
        
        // Known types go to the full Set overload, which includes name, animation id and
        // extensions. Unknown integers are stored as WINDOW_LUA_SYSTEM with the raw type passed
        // along, and no case in MessageHandler_WN names WINDOW_LUA_SYSTEM.
        if (System.Enum.IsDefined(typeof(WindowsMessageType), wtype))
        {
            wmdb.Set(LSSPROTO.LSSPROTO_WINDOWS_FUNC, (WindowsMessageType)wtype, NetworkUtils.UnEscapeString(str),
                btype, seqno, objindex, info.KUid,name,npcAniId,info.Extensions);
        }
        else
        {
            wmdb.Set(LSSPROTO.LSSPROTO_WINDOWS_FUNC, WindowsMessageType.WINDOW_LUA_SYSTEM, wtype, NetworkUtils.UnEscapeString(str),
               btype, seqno, objindex, info.KUid);
        }

        // Handled windows clear m_CloseFlag. Unhandled ones do nothing, except
        // WINDOW_MESSAGETYPE_ERROR_DISCONNECT, which has no case in the switch and so always lands
        // here.
        if (!MessageHandler_WN())
        {
            //否则如果是核心的通讯中断窗口
            if (wtype == (int)WindowsMessageType.WINDOW_MESSAGETYPE_ERROR_DISCONNECT)
            {
                if (m_TimeId != 0)
                {
                    // A close already pending means repeated disconnect windows within 0.15 s
                    // produce only one timer.
                    return;
                }

                m_CloseFlag = true;
                m_TimeId = Timer.AddTimeInvoke(0.15f, OnTimeCallback);
            }
        }
        else
        {
            m_CloseFlag = false;
        }
    }

    /// <summary>
    /// Clears m_TimeId first so a later disconnect window can schedule again, then dispatches CLOSE
    /// only if no handled window reset the flag meanwhile.
    /// </summary>
    private void OnTimeCallback()
    {
        m_TimeId = 0;
        if (m_CloseFlag == true)
        {
            OnEvent.Dispatch(NPC_TYPE_EVENT.CLOSE, null);
        }
    }

    /// <summary>
    /// Routes wmdb by window type and returns true for every listed case, false for anything else.
    /// </summary>
    private bool MessageHandler_WN()
    {
        string[] tempstr;
        bool result = false;
        switch (wmdb.windowType)
        {
            case WindowsMessageType.WINDOW_MESSAGETYPE_MESSAGE:
                var getPanel = UIManager.GetUIPanel<UI_WindowsMessage>();
                if (getPanel.eUIState != EUIState.NORMAL)
                {
                    getPanel.Open(wmdb);
                }
                else
                {
                    OnEvent.Dispatch(NPC_TYPE_EVENT.WINDOWS_MESSAGE, wmdb);
                }
                
                result = true;
                break;

            case WindowsMessageType.WINDOW_MESSAGETYPE_MESSAGEANDLINEINPUT:
            case WindowsMessageType.WINDOW_MESSAGETYPE_SELECT:
                var getPanel_ = UIManager.GetUIPanel<UI_WindowsMessage>();
                if (getPanel_.eUIState != EUIState.NORMAL)
                {
                    getPanel_.Open(wmdb);
                }
                else
                {
                    OnEvent.Dispatch(NPC_TYPE_EVENT.WINDOWS_MESSAGE, wmdb);
                }
                result = true;
                break;

            case WindowsMessageType.WINDOW_MESSAGETYPE_ITEMSHOPBUY:
            case WindowsMessageType.WINDOW_MESSAGETYPE_JUDGEMAN:
            case WindowsMessageType.WINDOW_MESSAGETYPE_REPAIRMAN:
            case WindowsMessageType.WINDOW_MESSAGETYPE_BRUSHMAN_SELECT:
                var getPanel2 = UIManager.GetUIPanel<NPCStorePanel>();
                if (getPanel2.eUIState != EUIState.NORMAL)
                {
                    getPanel2.Open(wmdb);
                }
                else
                {
                    OnEvent.Dispatch(NPC_TYPE_EVENT.REFRESH_NPC_SHOP, wmdb);
                }
                
                result = true;
                break;

            case WindowsMessageType.WINDOW_MESSAGETYPE_PETSELECT:
                UIManager.GetUIPanel<PetSelectPanel>().Open(PlayerDataHolder.MainPlayerUid, OnSelectPetCallback
                    , EPetSelectType.NORMAL, null, -1,"");
                result = true;
                break;

            case WindowsMessageType.WINDOW_MESSAGETYPE_INJURY_DOCTOR:
                
                var getPanel3 = UIManager.GetUIPanel<UI_INJURY>();
                if (getPanel3.eUIState != EUIState.NORMAL)
                {
                    getPanel3.Open(wmdb);
                }
                else
                {
                    OnEvent.Dispatch(NPC_TYPE_EVENT.REFRESH_CURE, wmdb);
                }
                
                result = true;
                break;
            case WindowsMessageType.WINDOW_MESSAGETYPE_ITEMSHOPMENU:
                // CLOSE_NPC_SHOP is sent before the menu is shown so that a shop view is closed
                // first.
                OnEvent.Dispatch(NPC_TYPE_EVENT.CLOSE_NPC_SHOP, null);
                
                var getPanel4 = UIManager.GetUIPanel<UI_WindowsMessage>();
                if (getPanel4.eUIState != EUIState.NORMAL)
                {
                    getPanel4.Open(wmdb);
                }
                else
                {
                    OnEvent.Dispatch(NPC_TYPE_EVENT.WINDOWS_MESSAGE, wmdb);
                }
                
                result = true;
                break;
            // The big and wide message types open UI_WindowsMessage with no state check or event
            // fallback.
            case WindowsMessageType.WINDOW_MESSAGETYPE_BIGMESSAGE:
                UIManager.GetUIPanel<UI_WindowsMessage>().Open(wmdb);
                result = true;
                break;
            case WindowsMessageType.WINDOW_MESSAGETYPE_WIDEMESSAGE:
                UIManager.GetUIPanel<UI_WindowsMessage>().Open(wmdb);
                result = true;
                break;
            case WindowsMessageType.WINDOW_MESSAGETYPE_USE_TREASURE:
                // Expects data shaped like "payload|text": for "abc|Open?" the box shows "Open?"
                // and confirming sends "abc" back. Data without '|' makes tempstr[1] throw
                // IndexOutOfRangeException.
                tempstr = wmdb.data.Split('|');
                Manager<NotifyManager>.Instance.ShowMessageBox(tempstr[1], "温馨提示",
                      () =>
                      {
                          // This reply is sent straight through NetManager rather than
                          // SendWindows, so the throttle neither blocks it nor starts.
                          Proto_CS_Windows info = new Proto_CS_Windows();

                          info.X = PlayerDataHolder.location.x;
                          info.Y = PlayerDataHolder.location.y;
                          info.Seqno = wmdb.seqno;
                          info.Objindex = wmdb.objindex;
                          info.Select = 0;
                          info.Data = tempstr[0];
                          info.WindowsType = (int)wmdb.windowType;
                          info.KUid = wmdb.m_Uid;
                          NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_WINDOWS_FUNC, info);
                          
                      }, "开 启", "取 消");

                result = true;
                break;
        }
        return result;
    }

    /// <summary>
    /// Converts the zero-based pick to a one-based string, so index 0 sends "1".
    /// </summary>
    void OnSelectPetCallback(int index)
    {
        SendWindows(PlayerDataHolder.location.x, PlayerDataHolder.location.y,
            wmdb.seqno, wmdb.objindex, 0, (index + 1).ToString(), (int)wmdb.windowType,wmdb.m_Uid);
    }

    /// <summary>
    /// Sends at most one window reply per throttle period. A call made while m_NpcSendTimeId is set
    /// is silently dropped. The timer starts before sending and ends after 2 seconds or when the
    /// next server window arrives.
    /// </summary>
    public void SendWindows(int x, int y, int seqno, int objindex, int select, string data, int windowstype, string uid, PROTO_CURRENCY curr = PROTO_CURRENCY.PROTO_CURRENCY_GOLD)
    {
        if (m_NpcSendTimeId != 0)
        {
            return;
        }
        
        m_NpcSendTimeId = Timer.AddTimeInvoke(2, () =>
        {
            m_NpcSendTimeId = 0;
        });
        
        Proto_CS_Windows info = new Proto_CS_Windows();
        
        info.X = x;
        info.Y = y;
        info.Seqno = seqno;
        info.Objindex = objindex;
        info.Select = select;
        info.Data = data;
        info.WindowsType = windowstype;
        info.Curr = curr;
        info.KUid = uid;
        
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_WINDOWS_FUNC, info);
    }

    /// <summary>
    /// Also records the looked-at object index on GmManager.
    /// </summary>
    public void SendLookNpc(int dir, int objindex)
    {
        Proto_CS_LookNpc info = new Proto_CS_LookNpc();
        info.Dir = dir;
        info.Objindex = objindex;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_LOOK_NPC_FUNC, info);
        Manager<GmManager>.Instance.lastLookNpcIndex = objindex;
    }

    public void SendVerify(int flg, string str)
    {
        Proto_CS_Verify info = new Proto_CS_Verify();
        info.Flg = flg;
        info.Str = str;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_VERIFY_FUNC, info);
    }

    /// <summary>
    /// 设置NPC的动画
    /// </summary>
    public void SetNpcAnimation(AnimatorBaseEntity entity)
    {
        // A null entity returns without changes.
        if (entity == null)
        {
            return;
        }
        
        //npc的动画id优先使用npcini表,否则使用服务器传过来的动画数据
        uint npcAniId = EntityDataHolder.currentNPCData.IsValid()
            ? EntityDataHolder.currentNPCData.animationDataID
            : (uint)wmdb.npcAniID;
        // Ids that CheckIsAnimator rejects are drawn as a sprite and flipped horizontally (x scale
        // -1.4) when TbNpcMirrorConfig has an entry for the id. Other ids play the animator's idle
        // pose facing down.
        if (!HotfixDef.CheckIsAnimator(npcAniId))
        {
            entity.Animator.ResetData();
            entity.renderSys.LoadSprite(npcAniId, true);
            var mirrnpcid = ConfigManager.Instance.GetTbNpcMirrorConfig().GetOrDefault((int)npcAniId);
            entity.gameObjectSys.SetScale(mirrnpcid==null?new UnityEngine.Vector3(1.4f,1.4f,1):new UnityEngine.Vector3(-1.4f, 1.4f, 1));
        }
        else
        {
            entity.Animator.ResetData();
            entity.Animator.SetAnimId(npcAniId);
            entity.Animator.PlayIdle(Direction.Down);
        }
    }
}

/// <summary>
/// Plain data holders with no behaviour; they group titled lists of pet configs and bond entries.
/// </summary>
public class SubPetItemData
{
    public string Title;
    public List<cfg.Pet.EnemyCommBaseConfig> Configs;
}

public class PetItemData
{
    public int Tribe;
    public string Title;
    public bool IsExpanded;
    public List<SubPetItemData> SubItems;
}

public class PetBondData
{
    public int Id;
    public PetData PetData;
    /// <summary>
    /// Keyed by int; each PetBondSubData holds its level, attribute values, pet ids and point and
    /// level requirements.
    /// </summary>
    public Dictionary<int, PetBondSubData> SubData;    
}

public class PetBondSubData
{
    public int Level;
    public Dictionary<string,double> Attr;
    public List<int> PetList;
    public int NeedPoint;
    public int NeedLevel;
}
