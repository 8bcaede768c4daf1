/*
 * Tracks red-dot state in two independent ways. Locally, OnInit registers every ERedDot value into
 * a three-level tree encoded in its integer ID: level 1 is the multiple of 10000, level 2 adds the
 * hundreds of the remainder, and level 3 the last two digits. SetRed changes one node and
 * recomputes its ancestors as the OR of their children, firing per-ID events only for nodes whose
 * state actually flipped. From the server, Proto_SC_RedPoint messages are cached per user ID and
 * type, merged by subtype and rebroadcast on OnRedPointEvent. Friend-message maps per user are
 * kept apart and combined with a new-friend check in ShowFriendRedDot.
 */
using System;
using System.Collections.Generic;
using cfg;
using Hotfix.Core;
using ProtoBuf;
using PKSG;

public class RedDotManager : Manager<RedDotManager>
{

    /// <summary>
    /// Maps a parent ID to its child IDs: a level-1 ID to its level-2 IDs, and a level-2 ID to its
    /// level-3 IDs. Only InitRed fills it.
    /// </summary>
    private Dictionary<int, HashSet<int>> dicRedLink;
    /// <summary>
    /// On/off state for every registered ID, including parents whose state SetRed derives from
    /// their children.
    /// </summary>
    private Dictionary<int, bool>         dicRedState;
    /// <summary>
    /// Per-ID listeners, created lazily by RegistRedEvent. SetRed dispatches only to IDs that have
    /// an entry here.
    /// </summary>
    private Dictionary<ERedDot, MEvent<ERedDot, bool>> dicEvent;

    //小红点总控制器
    public MEvent<string, object> OnRedPointEvent = null;
    /// <summary>
    /// User ID mapped to the merged Proto_SC_RedPoint for each type, maintained by
    /// OnRedPointCallback.
    /// </summary>
    private Dictionary<string, Dictionary<PROTO_REDPOINT_TYPE, Proto_SC_RedPoint>> m_redPointInfoDic = null;
    public MEvent<CHAT_REDPOINT_TYPE> ChatRedPointEvent = null;
    /// <summary>
    /// 邮件红点的状态缓存
    /// </summary>
    public Dictionary<string, Dictionary<string, int>> mailRedPointStatus = null;
    //由于社交，私聊和朋友单独建一个表 可以只保存用户名
    private Dictionary<string, Dictionary<string, int>> friendNewMessageRedDot = null;

    protected override void OnInit()
    {
        base.OnInit();
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_RED_DOT_FUNC, OnRedDotCallback);
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_RED_POINT_FUNC, OnRedPointCallback);

        OnRedPointEvent = MEvent<string, object>.Create();
        ChatRedPointEvent = MEvent<CHAT_REDPOINT_TYPE>.Create();

        dicRedLink = new Dictionary<int, HashSet<int>>();
        dicRedState = new Dictionary<int, bool>();
        dicEvent = new Dictionary<ERedDot, MEvent<ERedDot, bool>>();

        // Every enum value is registered. InitRed derives parent links by arithmetic, so a child
        // can be linked under a parent ID before that parent's own state entry has been added.
        foreach (int redDot in System.Enum.GetValues(typeof(ERedDot)))
        {
            InitRed((ERedDot)redDot);
        }

        mailRedPointStatus = new Dictionary<string, Dictionary<string, int>>();
        friendNewMessageRedDot = new Dictionary<string, Dictionary<string, int>>();
        m_redPointInfoDic = new Dictionary<string, Dictionary<PROTO_REDPOINT_TYPE, Proto_SC_RedPoint>>();
    }

    protected override void OnDisConnect()
    {
    }

    protected override void OnDestroy()
    {
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_RED_DOT_FUNC);
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_RED_POINT_FUNC);

        OnRedPointEvent.Destroy();
        OnRedPointEvent = null;

        dicRedLink = null;
        dicRedState = null;

        foreach (var item in dicEvent)
        {
            item.Value.Destroy();
        }
        dicEvent = null;

        ChatRedPointEvent.Destroy();
        ChatRedPointEvent = null;

        foreach (var item in mailRedPointStatus)
        {
            item.Value.Clear();
        }

        mailRedPointStatus.Clear();
        mailRedPointStatus = null;


        foreach (var item in friendNewMessageRedDot.Values)
        {
            item.Clear();
        }
        friendNewMessageRedDot.Clear();
        friendNewMessageRedDot = null;

        m_redPointInfoDic.Clear();
        m_redPointInfoDic = null;
    }

    private void OnRedDotCallback(byte[] data)
    {
        Proto_SC_RedDot cRedDot = NetManager.ReadMsg<Proto_SC_RedDot>(data);
        int redDotId1 = cRedDot.Id1;
        int redDotId2 = cRedDot.Id2;
    }

    public void InitRed(ERedDot redDot)
    {
        int redDotId = (int)redDot;
        // A duplicate ID is logged and ignored before any link is recorded, so its links are never
        // added twice.
        if (dicRedState.ContainsKey(redDotId))
        {
            Log.Error(string.Format("红点：{0} 已存在", redDotId), false);
            return;
        }

        // Worked example for ID 10203: 10203 % 10000 = 203, so level 1 = 10000; 203 % 100 = 3, so
        // the level-2 part is 200 and the level-2 ID is 10200. This records 10000 -> {10200} and
        // 10200 -> {10203}. For 10200 only the first link is added, and for 10000 nothing is
        // linked.
        int redDot2 = redDotId % 10000;
        if (redDot2 > 0)
        {
            //计算一级红点
            int redDot1 = redDotId - redDot2;
            if (redDot1 <= 0)
            {
                // Only logged: execution continues, and the link is still recorded under the
                // computed value. For example, ID 203 links key 0 to 200.
                Log.Error(string.Format("红点：{0} 定义错误，无法解析出一级红点", redDotId), false);
            }
            int redDot3 = redDot2 % 100;
            //计算二级红点
            int redDot2Id = redDot2 - redDot3;
            if (redDot2Id <= 0)
            {
                Log.Error(string.Format("红点：{0}定义错误，无法解析出二级红点", redDotId), false);
            }

            HashSet<int> dotLink;
            int newRedDotId = redDot1 + redDot2Id;
            // The HashSet keeps each child once when several descendants share a parent; for
            // example, 10201 and 10203 both add 10200 under 10000.
            if (dicRedLink.TryGetValue(redDot1, out dotLink))
            {
                dotLink.Add(newRedDotId);
            }
            else
            {
                dotLink = new HashSet<int>();
                dotLink.Add(newRedDotId);
                dicRedLink.Add(redDot1, dotLink);
            }

            if (redDot3 > 0)
            {
                HashSet<int> dotLink2;
                if (dicRedLink.TryGetValue(newRedDotId, out dotLink2))
                {
                    dotLink2.Add(redDotId);
                }
                else
                {
                    dotLink2 = new HashSet<int>();
                    dotLink2.Add(redDotId);
                    dicRedLink.Add(newRedDotId, dotLink2);
                }
            }

        }
        // Every ID starts off. Parent states are never set on here; SetRed derives them later.
        dicRedState.Add(redDotId, false);
    }

    public void SetRed(ERedDot redDotId, bool state)
    {
        //1.检查id是否存在
        int selfID = (int)redDotId;
        bool selfState;
        /*不存在的红点直接退出*/
        if (!dicRedState.TryGetValue(selfID, out selfState))
            return;
        /*如果当前状态和想设置的相同也直接退出*/
        if (selfState == state)
            return;

        // Own state is written before the scans below, so when switching off, the parent's child
        // scan already reads this node as false.
        dicRedState[selfID] = state;//设置自己的状态

        //退化写法：处理红点直接变化了的情况
        MEvent<ERedDot, bool> redEvent;
        if (dicEvent.TryGetValue(redDotId, out redEvent))
        {
            // Order of notification is this node first, then its level-2 parent, then level 1.
            redEvent.Dispatch(redDotId, state);
        }

        //向上传导逻辑
        //-1.计算是几级红点
        int lvl2 = selfID % 10000;

        //大于0说明处理的不是一级红点
        if (lvl2 > 0)
        {//计算一级红点
            int redDot1 = selfID - lvl2;

            int lvl3 = lvl2 % 100;
            //计算二级红点
            int redDot2 = selfID - lvl3;

            //说明是三级红点，除了二级还要向上传导到一级
            if (lvl3 > 0)
            {
                //-1.读取二级红点状态
                bool isRed2;
                if (!dicRedState.TryGetValue(redDot2, out isRed2))
                {
                    // A level-2 ID with no state entry is treated as off instead of throwing.
                    isRed2 = false;
                }

                //判断是否需要改变
                bool isNeedChange2 = false;
                // isNeedChange2 holds the parent's new state: on if this child is on, otherwise
                // the OR of all its level-3 children.
                if (state)//当前红点是true时说明二级红点一定为true
                {
                    isNeedChange2 = true;
                }
                else//当前反正是false时需要判断是否存在其他true的三级节点
                {
                    HashSet<int> level2;
                    if (dicRedLink.TryGetValue(redDot2, out level2))
                    {
                        foreach (int id3Red in level2)
                        {
                            // Each level-3 child in this set was added to dicRedState by the same
                            // InitRed call that linked it, so this lookup always finds it.
                            if (dicRedState[id3Red] == true)
                            {
                                isNeedChange2 = true;
                                break;
                            }
                        }
                    }
                }//上面判断出是否需要变化，如果发生变化说明对应一级也需要发生变化


                // Level 1 is reconsidered only when level 2 actually flipped. If level 2 keeps its
                // value, level 1 cannot change from this call.
                if (isNeedChange2 != isRed2)
                {
                    dicRedState[redDot2] = isNeedChange2;
                    MEvent<ERedDot, bool> redEvent2;
                    if (dicEvent.TryGetValue((ERedDot)redDot2, out redEvent2))
                    {
                        redEvent2.Dispatch((ERedDot)redDot2, isNeedChange2);
                    }

                    //判断是否需要变化
                    bool isRed1 = dicRedState[redDot1];
                    //判断是否需要改变
                    bool isNeedChange1 = false;
                    // The level-1 read just above uses the indexer, so the level-1 ID must itself
                    // be an ERedDot value. Its new state is on if level 2 is on, otherwise the OR
                    // of all its level-2 children.
                    if (isNeedChange2)//二级红点是true时说明一级红点一定为true
                    {
                        isNeedChange1 = true;
                    }
                    else//当前反正是false时需要判断是否存在其他true的二级节点
                    {
                        HashSet<int> level1;
                        if (dicRedLink.TryGetValue(redDot1, out level1))
                        {
                            foreach (int id3Red in level1)
                            {
                                // InitRed derives the level-2 IDs linked here by arithmetic, so
                                // each must also be an ERedDot value or this indexer throws
                                // KeyNotFoundException.
                                if (dicRedState[id3Red] == true)
                                {
                                    isNeedChange1 = true;
                                    break;
                                }
                            }
                        }
                    }

                    if (isRed1 != isNeedChange1)
                    {
                        dicRedState[redDot1] = isNeedChange1;
                        MEvent<ERedDot, bool> redEvent1;
                        if (dicEvent.TryGetValue((ERedDot)redDot1, out redEvent1))
                        {
                            redEvent1.Dispatch((ERedDot)redDot1, isNeedChange1);
                        }
                    }
                }
            }
            else
            {
                //-1.读取一级红点状态
                bool isRed1 = dicRedState[redDot1];//为二级红点时可以直接读取一级红点状态
                //判断是否需要改变
                bool isNeedChange1 = false;
                // Level-2 node: the same OR rule, one level up. This node's new state is already
                // stored, so the sibling scan includes it.
                if (state)//当前红点是true时说明一级红点一定为true
                {
                    isNeedChange1 = true;
                }
                else//当前反正是false时需要判断是否存在其他true的二级节点
                {
                    HashSet<int> level1;
                    if (dicRedLink.TryGetValue(redDot1, out level1))
                    {
                        foreach (int id3Red in level1)
                        {
                            if (dicRedState[id3Red] == true)
                            {
                                isNeedChange1 = true;
                                break;
                            }
                        }
                    }
                }


                // Level 1's state and event change only on an actual flip.
                if (isRed1 != isNeedChange1)
                {
                    dicRedState[redDot1] = isNeedChange1;
                    MEvent<ERedDot, bool> redEvent1;
                    if (dicEvent.TryGetValue((ERedDot)redDot1, out redEvent1))
                    {
                        redEvent1.Dispatch((ERedDot)redDot1, isNeedChange1);
                    }
                }
            }
        }
    }

    public bool GetRed(ERedDot redDotId)
    {
        // Throws KeyNotFoundException for an ID not registered in OnInit, whereas SetRed silently
        // ignores such an ID.
        return dicRedState[(int)redDotId];
    }

    public MEventHandle RegistRedEvent(ERedDot redDotId, Action<ERedDot, bool> callBack)
    {
        MEvent<ERedDot, bool> event1 = null;
        // One MEvent per ID is created on the first registration and reused after that. The
        // returned handle is what UnRegistRedEvent later destroys.
        if (!dicEvent.TryGetValue(redDotId, out event1))
        {
            event1 = MEvent<ERedDot, bool>.Create();
            dicEvent.Add(redDotId, event1);
        }
        return event1.Add(callBack);
    }

    public void UnRegistRedEvent(MEventHandle handle)
    {
        // Only the handle is destroyed; the per-ID event stays in dicEvent until OnDestroy.
        handle.Destroy();
    }

    #region 后台版本
    private void OnRedPointCallback(byte[] data)
    {
        Proto_SC_RedPoint req = NetManager.ReadMsg<Proto_SC_RedPoint>(data);
        if (req != null)
        {
            Dictionary<PROTO_REDPOINT_TYPE, Proto_SC_RedPoint> info;
            if (m_redPointInfoDic.TryGetValue(req.KUid, out info))
            {
                // Known type for this user: statuses are copied onto the cached dots with a
                // matching Subtype. Dots in the new message with no cached counterpart are not
                // added, and the first stored message object stays in the cache.
                if (info.ContainsKey(req.Type))
                {
                    for (int i = 0; i < req.Dots.Count; i++)
                    {
                        for (int j = 0; j < info[req.Type].Dots.Count; j++)
                        {
                            if (req.Dots[i].Subtype == info[req.Type].Dots[j].Subtype)
                            {
                                info[req.Type].Dots[j].Status = req.Dots[i].Status;
                            }
                        }
                    }
                    info[req.Type].Status = req.Status;
                }
                else
                {
                    // The first message of a type is stored as it is, and later updates change
                    // that object in place.
                    info.Add(req.Type, req);
                }
            }
            else
            {
                Dictionary<PROTO_REDPOINT_TYPE, Proto_SC_RedPoint> temp = new Dictionary<PROTO_REDPOINT_TYPE, Proto_SC_RedPoint>();
                temp.Add(req.Type, req);
                m_redPointInfoDic.Add(req.KUid, temp);
            }
        }
        // Listeners get the incoming message rather than the merged cached one;
        // GetRedPointInfoByType returns the merged state.
        OnRedPointEvent.Dispatch(req.KUid, req);
    }

    /// <summary>
    /// 获取红点信息
    /// </summary>
    /// <param name="rType"></param>
    /// <returns></returns>
    public Proto_SC_RedPoint GetRedPointInfoByType(PROTO_REDPOINT_TYPE rType, string uid)
    {
        Dictionary<PROTO_REDPOINT_TYPE, Proto_SC_RedPoint> info;
        // Returns the cached object itself, so callers see later merges. Returns null when the
        // user or the type has no entry.
        if (m_redPointInfoDic.TryGetValue(uid, out info))
        {
            if (info.ContainsKey(rType))
            {
                return info[rType];
            }
        }
        return null;
    }

    public Dictionary<string, int> GetFriendRedDotByUid(string uid)
    {
        // Creates and stores an empty map on the first request. The returned dictionary is the
        // live one, so edits by callers change what ShowFriendRedDot sees.
        if (!friendNewMessageRedDot.ContainsKey(uid))
        {
            Dictionary<string, int> tempsDictionary = new Dictionary<string, int>();
            friendNewMessageRedDot.Add(uid, tempsDictionary);
        }
        return friendNewMessageRedDot[uid];
    }

    public bool ShowFriendRedDot()
    {
        var isHaveNewFriend = PlayerDataHolder.CheckHaveNewFriend();
        bool isHaveNewMessage = false;
        foreach (var item in friendNewMessageRedDot)
        {
            // A user whose map holds at least one entry counts as having new messages.
            if (item.Value.Count > 0)
            {
                isHaveNewMessage = true;
            }
        }
        return isHaveNewFriend || isHaveNewMessage;
    }
    #endregion
}
