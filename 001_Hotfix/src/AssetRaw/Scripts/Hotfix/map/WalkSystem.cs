/*
 * Moves a character across the tile map using two WalkRequest slots: curRequest is the request
 * being executed, and waitRequest holds the next one. beginExecuteWaitHandle swaps the two slots,
 * so finished request objects get reused. The MoveTo overloads and ServerSynceMove fill
 * waitRequest and start a path search whose result comes back through onPathFind (same-map path)
 * or onPathGeneral (cross-map waypoint list). If the current request is mid-move, it is only
 * flagged waitStop, and the switch happens when Update reaches the next node. onPathFind trims the
 * path, computes the step vector and hooks Update into UpdateBeat. Update moves the owner each
 * frame, raises the node events and either finishes the request or continues to the next waypoint.
 * Map-load events pause and resume movement, and the one-shot curMapLoadedAction resumes cross-map
 * requests after a teleport.
 */
using System;
using System.Collections.Generic;
using Hotfix.Core;
using UnityEngine;
using Hotfix;

/// <summary>
/// 角色导航系统
/// </summary>
public class WalkSystem : ECSSystem
{
    #region 回调方法
    /// <summary>
    /// 角色开始执行一个新的寻路请求,第一个参数:本次导航请求的句柄ID
    /// </summary>
    public MEvent<int> OnBeginRequest;
    /// <summary>
    /// 角色寻路结束事件,第一个参数:本次导航请求的句柄ID,第二个参数:是否成功
    /// </summary>
    public MEvent<int, bool> OnEndRequest;
    /// <summary>
    /// 角色执行路径变化时,第一个参数:本次导航请求的句柄ID,第二个参数:表示当前剩余节点
    /// </summary>
    public MEvent<int, List<Vector2Int>> OnPathNodesChange;
    /// <summary>
    /// 角色执行路径第arg2个节点开始执行,arg1:为请求ID,arg2:为节点索引
    /// </summary>
    public MEvent<int,int,Vector2Int> OnPathNodeBegin;
    /// <summary>
    /// 角色执行路径第arg2个节点到达,arg1:为请求ID,arg2:为节点索引
    /// </summary>
    public MEvent<int,int,Vector2Int> OnPathNodeReach;
    #endregion

    #region 字段
    /// <summary>
    /// Subscription handles are kept only so OnDestroy can unhook from the EventCenter events.
    /// </summary>
    private MEventHandle onMapBeginLoadedHandle;
    private MEventHandle onMapEndLoadedHandle;
    private MEventHandle onDisConnectHandle;
    /// <summary>
    /// 是否正在移动,一般情况下请使用该属性,而不是mIsMoveing
    /// </summary>
    public bool IsMoving
    {
        get => mIsMoveing;
        private set
        {
            // Once destroyed, the flag is frozen, which is why OnDestroy writes mIsMoveing
            // directly.
            if (isDestroyed) return;
            if (mIsMoveing == value) return;
            mIsMoveing = value;
            // The Update subscription's isValid flag mirrors the moving flag. Until onPathFind
            // first creates the handle, there is nothing to update.
            if (updateHandle != null)
                updateHandle.isValid = value;
        }
    }

    /// <summary>
    /// 是否被设置冻结移动
    /// </summary>
    public bool IsFreezeMove { get; private set; }

    /// <summary>
    /// 等待执行的寻路请求,当前的寻路请求如果不可Stop,则会先把请求存入该对象缓存
    /// </summary>
    private WalkRequest waitRequest = null;
    /// <summary>
    /// 当前正在执行的寻路请求
    /// </summary>
    private WalkRequest curRequest = null;
    /// <summary>
    /// 移动系统是否被强制暂停
    /// </summary>
    private bool isPaused = false;
    /// <summary>
    /// 是否正在移动
    /// </summary>
    private bool mIsMoveing = false;
    /// <summary>
    /// update事件句柄
    /// </summary>
    private MEventHandle updateHandle = null;
    /// <summary>
    /// 角色实体
    /// </summary>
    private CharacterEntity owner;
    /// <summary>
    /// 下一个节点坐标
    /// </summary>
    private Vector2Int nextPathLoc = Vector2Int.zero;
    /// <summary>
    /// 当前位置到下一个节点坐标的方向,该方向是中心对称空间到实际空间转换下的方向
    /// </summary>
    private Vector2Int curLocDir = Vector2Int.zero;
    /// <summary>
    /// 角色的下一个路径画面上点
    /// </summary>
    private Vector2 nextPathPos = Vector2.zero;
    /// <summary>
    /// 当前每一帧角色移动的速度向量
    /// </summary>
    private Vector2 curStepVec = Vector2.zero;
    /// <summary>
    /// 当前角色的移动速度,单位像素/帧
    /// </summary>
    private float moveSpeed = 0;
    /// <summary>
    /// 当前角色移动到下一个路径点的时间,单位秒
    /// </summary>
    private float moveTime = 0;
    /// <summary>
    /// 地图加载完成的回调,主要用于传送点的传送后逻辑
    /// </summary>
    private Action<int> curMapLoadedAction = null;
    /// <summary>
    /// 暂停恢复移动时的请求ID
    /// </summary>
    private int pauseHandleId = 0;
    /// <summary>
    /// 队伍跟随系统
    /// </summary>
    private FollowSystem memberFollower = null;
    /// <summary>
    /// 是否有成员跟随
    /// </summary>
    private bool haveMember = false;
    /// <summary>
    /// 当前状态是否是跑
    /// </summary>
    private bool isRuning;
    #endregion

    #region 方法
    protected override void OnAdd()
    {
        base.OnAdd();
        // owner is the entity cast to CharacterEntity. Every movement path below dereferences it,
        // so the system expects to sit on a CharacterEntity.
        owner = entity as CharacterEntity;
        OnBeginRequest = MEvent<int>.Create();
        OnEndRequest = MEvent<int,bool>.Create();
        OnPathNodesChange = MEvent<int,List<Vector2Int>>.Create();
        OnPathNodeBegin = MEvent<int, int, Vector2Int>.Create();
        OnPathNodeReach = MEvent<int, int, Vector2Int>.Create();
        onMapBeginLoadedHandle = EventCenter.Instance.BeginLoadMap.Add(onMapBeginLoad);
        onMapEndLoadedHandle = EventCenter.Instance.EndLoadMap.Add(onMapEndLoad);
        onDisConnectHandle = EventCenter.Instance.OnDisconnect.Add(onDisConnect);
    }

    private void onMapBeginLoad(int floor)
    {
        // A pending request is always aborted by a map change. The current one survives only if it
        // is in WaitTransport, the state that is waiting for exactly this load.
        if (waitRequest != null && waitRequest.state != EWalkState.Exit) onRequestFail(waitRequest, EWalkError.TransportAbort);
        if (curRequest != null && curRequest.state != EWalkState.WaitTransport && curRequest.state != EWalkState.Exit) onRequestFail(curRequest, EWalkError.TransportAbort);
        pauseMove();
    }

    private void onMapEndLoad(int floor)
    {
        // Resuming first clears isPaused, so CanMoveable passes inside the continuation below, for
        // example when FindNextPointPath later calls onPathFind.
        resumeMove();
        if (curMapLoadedAction != null)
        {
            var action = curMapLoadedAction;
            // The slot is cleared before invoking, so a continuation that schedules another
            // teleport (gotoNextGeneralPoint, backToRecordPoint) keeps its new action.
            curMapLoadedAction = null;
            action(floor);
        }
    }

    //为了避免大部分地方检查是否有连接的逻辑,统一放这里
    private void onDisConnect()
    {
        // The stop is not immediate, so a character mid-move finishes walking to its next node
        // before the request ends.
        StopMove(false, EWalkError.CustomCancel);
    }

    private void newWaitRequest()
    {
        // After this method, waitRequest is never null. A still-live pending request is failed
        // with Abort (its callback gets false), and then the same object is re-entered by the
        // caller.
        if (waitRequest != null)
        {
            if (waitRequest.state != EWalkState.Exit)
            {
                onRequestFail(waitRequest, EWalkError.Abort);
                return;
            }
        }
        else
        {
            waitRequest = WalkRequest.Create();
        }
    }

    /// <summary>
    /// 设置角色当前地图的指定坐标
    /// </summary>
    /// <param name="targetLocation">同地图的目标坐标</param>
    /// <param name="reachCallBack">到达回调,第一个参数是否成功,第二个参数是失败原因</param>
    /// <param name="ignoreHalfwayWarp">是否忽略途中的传送点</param>
    public int MoveTo(Vector2Int targetLocation, Action<bool,EWalkError> reachCallBack = null,bool ignoreHalfwayWarp = false)
    {
        // Not being able to move is reported to the caller as CannotFindPath, with id 0.
        if (!CanMoveable())
        {
            reachCallBack?.Invoke(false, EWalkError.CannotFindPath);
            return 0;
        }
        var curOwnerLoc = owner.location;
        if (targetLocation == curOwnerLoc)
        {
            reachCallBack?.Invoke(false, EWalkError.HaveAtTarget);
            return 0;
        }
        newWaitRequest();
        int requestId = 0;
        // ignoreHalfwayWarp is honoured only for the player character. For other characters it is
        // forced to false.
        waitRequest.Enter(reachCallBack, onRequestFail, EWalkRequestType.SameMapMove, owner.isPlayer ? ignoreHalfwayWarp : false);
        // While moving, the search starts from the node the character is walking to, because the
        // current request will stop exactly there (waitStop) before the new one takes over.
        waitRequest.FindPath(curRequest != null && curRequest.state == EWalkState.Moving ? nextPathLoc : curOwnerLoc, targetLocation, onPathFind);
        // If the request is already in Exit here, no id is returned and the current request is
        // left untouched.
        if (waitRequest.state != EWalkState.Exit)
        {
            requestId = waitRequest.requestId;
            bool needWaitStop = true;
            // A moving current request is only flagged. Update fails it with Abort on reaching its
            // next node and then starts this one through tryExecuteNextRequest. Any other live
            // current request (searching, waiting for a teleport) is failed now, and the new one
            // starts immediately.
            if (curRequest != null)
            {
                if (curRequest.state == EWalkState.Moving)
                {
                    curRequest.waitStop = true;
                    needWaitStop = false;
                }
                else if(curRequest.state != EWalkState.Exit)
                {
                    onRequestFail(curRequest, EWalkError.Abort);
                }
            }
            if(needWaitStop)
                beginExecuteWaitHandle();
        }
        return requestId;
    }

    /// <summary>
    /// 执行一个保存的请求
    /// </summary>
    /// <param name="saveRequest"></param>
    /// <returns></returns>
    public int MoveTo(WalkRequestInfo saveRequest)
    {
        // A saved request is replayed only on the floor it was saved on. Otherwise 0 is returned,
        // but the saved info is still destroyed.
        if (!saveRequest.isValid) return 0;
        int requestId = 0;
        if (saveRequest.saveMapId == MapManager.instance.currentFloor)
        {
            // The grid-only MoveTo is used only when the saved request was a same-map move and its
            // target is on this floor. Everything else goes through the cross-map overload.
            if(saveRequest.type == EWalkRequestType.SameMapMove && MapManager.instance.currentFloor == saveRequest.targetMapId)
            {
                requestId = MoveTo(saveRequest.targetLocation, saveRequest.reachCallBack, saveRequest.ignoreHalfwayWarp);
            }
            else
            {
                MapPoint targetMapPoint = new MapPoint((ushort)saveRequest.targetMapId, (ushort)saveRequest.targetLocation.x, (ushort)saveRequest.targetLocation.y);
                requestId = MoveTo(targetMapPoint, saveRequest.reachCallBack, saveRequest.ignoreHalfwayWarp);
            }
            // The panels receive the returned id even when it is 0 because the move was refused.
            if(saveRequest.needOpenMapNavigate) Manager<PlayerManager>.Instance.ShowMapNavgate(requestId);
            if(saveRequest.needOpenAutoPathFind) Manager<PlayerManager>.Instance.ShowAutoPathFindPanel(requestId);
        }
        saveRequest.Destroy();
        return requestId;
    }

    /// <summary>
    /// 寻路一个全局的坐标
    /// </summary>
    /// <param name="targetLocation">全局坐标</param>
    /// <param name="reachCallBack">到达回调,第一个参数是否成功,第二个参数是失败原因</param>
    /// <param name="ignoreHalfwayWarp">是否忽略途中的传送点</param>
    public int MoveTo(MapPoint targetMapPoint, Action<bool, EWalkError> reachCallBack = null, bool ignoreHalfwayWarp = false)
    {
        var playerdata = PlayerDataHolder.playerData;
        if (!CanMoveable())
        {
            reachCallBack?.Invoke(false, EWalkError.CannotFindPath);
            return 0;
        }
        var curOwnerLoc = owner.location;
        // Counts as already there only when floor, x and y all match the owner's current floor and
        // tile.
        if (targetMapPoint.mapIndex == MapManager.instance.currentFloor && targetMapPoint.x == curOwnerLoc.x && targetMapPoint.y == curOwnerLoc.y)
        {
            reachCallBack?.Invoke(false, EWalkError.HaveAtTarget);
            return 0;
        }
        newWaitRequest();
        int requestId = 0;
        waitRequest.Enter(reachCallBack, onRequestFail, EWalkRequestType.DifferentMapMove, owner.isPlayer ? ignoreHalfwayWarp : false);
        MapPoint curMapPoint = new MapPoint((ushort)MapManager.instance.currentFloor, (ushort)curOwnerLoc.x, (ushort)curOwnerLoc.y);
        // The result arrives in onPathGeneral, which walks the waypoint list through
        // gotoNextGeneralPoint.
        waitRequest.GeneralPath(curMapPoint, targetMapPoint, onPathGeneral);
        if (waitRequest.state != EWalkState.Exit)
        {
            requestId = waitRequest.requestId;
            bool needWaitStop = true;
            if (curRequest != null)
            {
                if (curRequest.state == EWalkState.Moving)
                {
                    curRequest.waitStop = true;
                    needWaitStop = false;
                }
                else if (curRequest.state != EWalkState.Exit)
                {
                    onRequestFail(curRequest, EWalkError.Abort);
                }
            }
            if (needWaitStop)
                beginExecuteWaitHandle();
        }
        return requestId;
    }
    
    /// <summary>
    /// 客户端用服务器发回的坐标进行同步
    /// </summary>
    /// <param name="targetLocation">目标坐标</param>
    public int ServerSynceMove(Vector2Int targetLocation,bool ignoreHalfwayWarp = false)
    {
        // Server sync has no reach callback, so refusals are signalled only by the 0 return.
        if (!CanMoveable())
        {
            return 0;
        }
        var curOwnerLoc = owner.location;
        if (targetLocation == curOwnerLoc)
        {
            return 0;
        }
        // Repeated server updates feed the new target into the live ServerSyncMove request and
        // return its existing id instead of creating a request.
        if (curRequest != null && curRequest.state != EWalkState.Exit && curRequest.type == EWalkRequestType.ServerSyncMove)
        {
            curRequest.ServerSyncePathNode(targetLocation,onPathFind);
            return curRequest.requestId;
        }
        newWaitRequest();
        int requestId = 0;
        // The callback is null, so the outcome of a synced move is visible only through
        // OnEndRequest.
        waitRequest.Enter(null, onRequestFail, EWalkRequestType.ServerSyncMove, owner.isPlayer ? ignoreHalfwayWarp : false);
        waitRequest.ServerSyncePathNode(targetLocation, onPathFind);
        if (waitRequest.state != EWalkState.Exit)
        {
            requestId = waitRequest.requestId;
            bool needWaitStop = true;
            if (curRequest != null)
            {
                if (curRequest.state == EWalkState.Moving)
                {
                    curRequest.waitStop = true;
                    needWaitStop = false;
                }
                else if (curRequest.state != EWalkState.Exit)
                {
                    onRequestFail(curRequest, EWalkError.Abort);
                }
            }
            if(needWaitStop)
                beginExecuteWaitHandle();
        }
        return requestId;

    }

    /// <summary>
    /// 停止角色的移为
    /// </summary>
    /// <param name="immediate">true:立即停止,表示中断当前的request流程,false:等待寻路行走至下一个路径后停止寻路</param>
    /// <param name="errorCode">当immediate==true时的原因码</param>
    public void StopMove(bool immediate = false, EWalkError errorCode = EWalkError.CustomCancel)
    {
        // Ignored while a map load has paused movement. A pending request is always failed with
        // errorCode.
        if (isDestroyed || isPaused) return;
        if (waitRequest != null && waitRequest.state != EWalkState.Exit)
            onRequestFail(waitRequest, errorCode);
        if (immediate)
        {
            // An immediate stop halts the owner this frame. Subscribers first get a null node list
            // if a path was being walked.
            IsMoving = false;
            playIdleAnimation();
            if (curRequest != null && curRequest.state != EWalkState.Exit)
            {
                if (curRequest.state == EWalkState.Moving)
                    OnPathNodesChange.Dispatch(curRequest.requestId, null);
                onRequestFail(curRequest, errorCode);
            }
        }
        else if (curRequest != null)
        {
            if (curRequest.state == EWalkState.Moving)
            {
                // With a non-immediate stop, a moving request keeps walking to its next node.
                // Update then ends it with Abort, or with success if that node was the last with
                // no further waypoint, so errorCode is not used for it.
                curRequest.waitStop = true;
            }
            else if (curRequest.state != EWalkState.Exit)
            {
                IsMoving = false;
                playIdleAnimation();
                onRequestFail(curRequest, errorCode);
            }
        }
    }

    private void pauseMove()
    {
        if (isPaused) return;
        isPaused = true;
        // Only a request that was executing is remembered for resumption. Clearing isExecuting
        // makes any path callback that lands during the load exit the request silently, and makes
        // onRequestFail skip OnEndRequest.
        pauseHandleId = 0;
        if (curRequest != null && curRequest.isExecuting)
        {
            curRequest.isExecuting = false;
            pauseHandleId = curRequest.requestId;
        }
        if (IsMoving)
        {
            IsMoving = false;
            playIdleAnimation();
        }
    }

    private void resumeMove()
    {
        if (!isPaused) return;
        isPaused = false;
        // Only the request that was executing at pause time is resumed, and only if it is still
        // current and live.
        if (pauseHandleId == 0) return;
        if (curRequest != null && curRequest.requestId == pauseHandleId && curRequest.state != EWalkState.Exit)
        {
            // Execution restarts only when the loaded floor is the request's next target map.
            // Otherwise isExecuting is restored first, so the MapWrong failure also raises
            // OnEndRequest.
            if (MapManager.instance.currentFloor == curRequest.nextTargetMapId)
            {
                curRequest.Execute();
                if (curRequest.state == EWalkState.Moving)
                {
                    IsMoving = true;
                    playWalkAnimation();
                }
            }
            else
            {
                curRequest.isExecuting = true;
                onRequestFail(curRequest, EWalkError.MapWrong);
            }
        }
        pauseHandleId = 0;
    }

    /// <summary>
    /// 冻结移动
    /// </summary>
    /// <param name="immediate">是否立即停止</param>
    public void FreezeMove(bool immediate = false)
    {
        // Freezing ends or winds down the current request first. UnFreezeMove only clears the flag
        // and never restarts a move.
        if (isDestroyed || isPaused) return;
        StopMove(immediate, EWalkError.CustomCancel);
        IsFreezeMove = true;
    }

    /// <summary>
    /// 解冻移动
    /// </summary>
    public void UnFreezeMove()
    {
        IsFreezeMove = false;
    }

    /// <summary>
    /// 纠正当前角色的屏幕坐标
    /// </summary>
    /// <param name="worldPos">目标屏幕坐标</param>
    public void CorrectPosition(Vector2 worldPos)
    {
        if (isDestroyed) return;
        // After snapping, a running move keeps heading for the same next node at the same
        // moveSpeed, with only its direction recomputed.
        owner.InternalSetPostion(worldPos, true);
        if (IsMoving)
        {
            curLocDir = nextPathLoc - owner.location;
            curStepVec = Vector3.Normalize(nextPathPos - owner.position2D) * moveSpeed;
            if (curStepVec == Vector2.zero)
                Debug.LogError(string.Format("111发现移动速度为0，nextPathPos={0};curOwnerPos={1};moveSpeed={2}", nextPathPos.ToString(), owner.position2D.ToString(), moveSpeed));
        }
    }

    /// <summary>
    /// 纠正当前角色的地图坐标
    /// </summary>
    /// <param name="targetLocation">目标地图坐标</param>
    public void CorrectLocation(Vector2Int targetLocation)
    {
        // Nothing happens if the owner is already on that tile or is currently walking to it.
        if (isDestroyed || owner.location == targetLocation || (IsMoving && nextPathLoc == targetLocation)) return;
        owner.InternalSetLocation(targetLocation);
        if (curRequest != null && curRequest.state == EWalkState.Moving)
        {
            var saveRequest = curRequest.SaveToNew();
            if (saveRequest.isValid)
            {
                // Exiting the old request before StopMove keeps StopMove from reporting a failure
                // for it.
                curRequest.Exit();
                StopMove(true,EWalkError.CustomCancel);
                // The shared id counter is set one below the saved id while replaying and then put
                // back, so later requests keep numbering from where they were.
                var newHandleId = WalkRequest.hanleIdSpawner;
                WalkRequest.hanleIdSpawner = saveRequest.requestId - 1;
                MoveTo(saveRequest);
                WalkRequest.hanleIdSpawner = newHandleId;
            }
        }
    }

    /// <summary>
    /// 当前角色是否能定位
    /// </summary>
    /// <returns></returns>
    public bool CanMoveable()
    {
        // A player who is in a party but is not its leader cannot start moves of their own.
        if (isDestroyed || isPaused || IsFreezeMove || (owner.isPlayer && owner.IsParty() && !owner.IsLeader())) return false;
        return true;
    }

    /// <summary>
    /// 获取当前角色正在执行的寻路路径
    /// </summary>
    /// <returns></returns>
    public List<Vector2Int> GetCurPathNodes()
    {
        if(curRequest != null && curRequest.state == EWalkState.Moving)
        {
            // This is the request's live node list, which onPathFind trims in place.
            return curRequest.pathNodes;
        }
        return null;
    }

    /// <summary>
    /// 获取当前正在执行的行动步骤id
    /// </summary>
    /// <returns></returns>
    public int GetCurPathRequestId()
    {
        if (curRequest != null && curRequest.state == EWalkState.Moving)
        {
            return curRequest.requestId;
        }
        return 0;
    }

    /// <summary>
    /// 获取当前正在行走的寻路请求的目标索引
    /// </summary>
    /// <returns></returns>
    public int GetCurPathNodeIndex()
    {
        if (curRequest != null && curRequest.state == EWalkState.Moving)
        {
            // Index into the trimmed path of the node being walked to; -1 means no request is
            // moving.
            return curRequest.reachNodeIndex;
        }
        return -1;
    }

    /// <summary>
    /// 保存并中断角色当前的请求
    /// </summary>
    /// <returns></returns>
    public WalkRequestInfo SaveAndStopCurRequest()
    {
        if (curRequest != null && curRequest.state == EWalkState.Moving)
        {
            // The request is saved before stopping, because StopMove exits it (reporting
            // SaveAndStop).
            var saveRequest = curRequest.SaveToNew();
            StopMove(true, EWalkError.SaveAndStop);
            return saveRequest;
        }
        return WalkRequestInfo.InValid;
    }

    /// <summary>
    /// 设置跟随的跟随系统
    /// </summary>
    /// <param name="memberFollower"></param>
    public void SetMember(FollowSystem memberFollower)
    {
        this.memberFollower = memberFollower;
        this.haveMember = memberFollower != null;
        // A follower attached mid-move picks up the walk or run animation at once.
        if (haveMember && IsMoving)
        {
            memberFollower.PlayWalkAnimation(owner.Running ? ActionType.run : ActionType.walk);
        }
    }

    /// <summary>
    /// 开始执行等待中的一个请求
    /// </summary>
    private void beginExecuteWaitHandle()
    {
        var temp = curRequest;
        // The previous current object is moved into the wait slot, where newWaitRequest reuses it
        // once it has exited.
        curRequest = waitRequest;
        waitRequest = temp;
        OnBeginRequest.Dispatch(curRequest.requestId);
        curRequest.Execute();
    }

    /// <summary>
    /// 角色寻路请求失败的回调
    /// </summary>
    /// <param name="handleId">角色导航单元句柄</param>
    /// <param name="error">错误码</param>
    private void onRequestFail(WalkRequest walkRequest, EWalkError errorCode)
    {
        // The request is read before Exit so the callback and event get the original id and
        // executing flag. The caller's callback runs before OnEndRequest, and the event fires only
        // for a request that was executing.
        var curCallBack = walkRequest.reachCallBack;
        var curRequestId = walkRequest.requestId;
        var curExecuting = walkRequest.isExecuting;
        walkRequest.Exit();
        curCallBack?.Invoke(false, errorCode);
        if (curExecuting) OnEndRequest.Dispatch(curRequestId, false);
    }

    /// <summary>
    /// 角色寻路请求成功的回调
    /// </summary>
    /// <param name="handleId">角色导航单元句柄</param>
    private void onRequestSuccess(WalkRequest walkRequest)
    {
        var curCallBack = walkRequest.reachCallBack;
        var curRequestId = walkRequest.requestId;
        var curExecuting = walkRequest.isExecuting;
        walkRequest.Exit();
        curCallBack?.Invoke(true, EWalkError.None);
        if (curExecuting) OnEndRequest.Dispatch(curRequestId, true);
    }

    /// <summary>
    /// 寻找远距离目标路径的回调
    /// </summary>
    /// <param name="walkRequest"></param>
    private void onPathGeneral(WalkRequest walkRequest)
    {
        //先对回调数据中的状态需要做校验
        if (walkRequest != curRequest || walkRequest.state != EWalkState.OnGeneralPath || !walkRequest.isExecuting)
        {
            // Results for a request that is no longer current, no longer searching or paused are
            // discarded by exiting it, with no callback.
            walkRequest.Exit();
            return;
        }
        if(!CanMoveable())
        {
            onRequestFail(walkRequest, EWalkError.CannotFindPath);
            return;
        }
        //再检查是否有过传送点,有的话先执行移动至传送点,否则移动至最终目标
        if (curRequest.HaveNextGeneralPoint())
        {
            // A waypoint list with no further point means the target is already reached, and the
            // request succeeds.
            gotoNextGeneralPoint();
        }
        else
        {
            onRequestSuccess(curRequest);
        }
    }

    /// <summary>
    /// 移动请求转移至下一个传送点
    /// </summary>
    private void gotoNextGeneralPoint()
    {
        // nextPoint and generalPointIndex are advanced here before deciding how to reach the
        // point.
        curRequest.NextGeneralPoint();
        //此时由于角色只会在传送点传送,所以nextPoint类型一定为传送点
        if (owner.isPlayer)
        {
            int recordPointIndex = PathFinder.GetRecordPointIndex(curRequest.nextPoint);
            if (recordPointIndex != -1)
            {
                // For the player, a record point is reached by a server teleport rather than
                // walking.
                curRequest.state = EWalkState.WaitTransport;
                // Only the first waypoint asks the user to confirm the teleport.
                if (curRequest.generalPointIndex == 1)
                {
                    var transportRequest = curRequest;
                    var transportRequestId = curRequest.requestId;
                    UIManager.GetUIPanel<PlayerTransportPanel>().Open((isOk) => 
                    {
                        // By the time the panel answers, the request may have been replaced,
                        // re-used under another id or moved on, so the answer is ignored unless it
                        // still matches.
                        if (transportRequest != curRequest || transportRequest.requestId != transportRequestId || transportRequest.state != EWalkState.WaitTransport) return;
                        if (isOk)
                        {
                            backToRecordPoint(recordPointIndex + 1);
                        } else
                        {
                            onRequestFail(curRequest, EWalkError.CustomCancel);
                        }
                    });
                }
                else
                {
                    //由于设计把第一个搜索点设置为当前传送点了,所以第一次的时候,不能用当前的传送点,需要往后挪一个
                    backToRecordPoint(recordPointIndex + 1);
                }
                return;
            }
        }
        //如果寻路目标点已经在当前地图上
        if(curRequest.nextPoint.mapIndex == MapManager.instance.currentFloor)
        {
            //如果已经在点上了,继续寻下一个点
            if(curRequest.nextPoint.GetLocation() == owner.location)
            {
                //NOTE:不排除传送点会出现当前位置,重复去寻路的情况
                if (curRequest.HaveNextGeneralPoint())
                {
                    gotoNextGeneralPoint();
                }
                else
                {
                    onRequestSuccess(curRequest);
                }
            }
            else
            {
                //在当前地图上的话,直接寻路
                curRequest.FindNextPointPath(owner.location,onPathFind);
            }
        }
        else
        {
            //如果不在当前地图上的话,等地图加载完毕再继续寻路
            curRequest.state = EWalkState.WaitTransport;
            // onMapLoaded continues the request once onMapEndLoad fires for the new floor.
            curMapLoadedAction = onMapLoaded;
        }
    }

    /// <summary>
    /// 寻找同地图目标路径的回调
    /// </summary>
    /// <param name="walkRequest"></param>
    private void onPathFind(WalkRequest walkRequest)
    {
        //先对回调数据中的状态需要做校验
        if (walkRequest != curRequest || walkRequest.state != EWalkState.OnPathFind || !walkRequest.isExecuting)
        {
            // Same stale-result guard as onPathGeneral.
            walkRequest.Exit();
            return;
        }
        if (!CanMoveable())
        {
            onRequestFail(walkRequest, EWalkError.CannotFindPath);
            return;
        }
        //如果不存在路径信息,说明无法寻到最终目标
        if (walkRequest.pathNodes == null || walkRequest.pathNodes.Count == 0)
        {
            playIdleAnimation();
            // With no path at all, the owner turns to face the target before failing.
            owner.LookAtLocation(walkRequest.targetLocation);
            onRequestFail(walkRequest, EWalkError.TargetCannotReach);
            return;
        }
        //一次两端裁剪路径
        int warpIndex = -1;
        int beginStepIndex = -1;
        // The loop finds the first node that differs from the owner's tile, and after it the first
        // warp point. Example: owner at (5,5), path (5,5),(6,5),(7,5),(8,5) with a warp at (7,5)
        // gives beginStepIndex 1 and warpIndex 2. The path is cut to (5,5),(6,5),(7,5), then to
        // (6,5),(7,5).
        for (int i = 0, length = walkRequest.pathNodes.Count; i < length; i++)
        {
            //检查是否有传送点,如果有传送点的话,移动终点设置为传送点
            var curLoc = walkRequest.pathNodes[i];
            //起点裁剪,裁剪当前角色真实坐标所在的寻路路径前的节点
            if (beginStepIndex == -1 && curLoc != owner.location)
            {
                beginStepIndex = i;
                //移除传送点裁剪
                if (walkRequest.ignoreHalfwayWarp) break;
            }
            // Warps are searched only from the start node on, so a warp under the owner's own tile
            // does not cut the path.
            if(beginStepIndex != -1 && !walkRequest.ignoreHalfwayWarp && MapManager.instance.IsWarpPoint(curLoc))
            {
                warpIndex = i;
                break;
            }
        }
        //裁剪传送点之后的路径
        if(warpIndex != -1) walkRequest.pathNodes.RemoveRange(warpIndex + 1, walkRequest.pathNodes.Count - warpIndex - 1);
        //如果说没找到起始的裁剪点,意味着角色处于一个寻路路径的起点,这个时候裁剪掉第一个节点,可以保证角色移动的流畅
        if (beginStepIndex == -1) beginStepIndex = walkRequest.pathNodes.Count;
        //裁剪起点之正确的点之前的路径
        if(beginStepIndex > 0) walkRequest.pathNodes.RemoveRange(0, beginStepIndex);

        int totalCount = walkRequest.pathNodes.Count;
        if (totalCount == 0)
        {
            playIdleAnimation();
            onRequestFail(walkRequest, EWalkError.TargetCannotReach);
            return;
        }
        MapManager.instance.SetValidWarpPoint(walkRequest.ignoreHalfwayWarp,walkRequest.pathNodes[totalCount - 1]);
        // The Update subscription is created once and reused. After that, IsMoving only flips its
        // isValid flag.
        if (updateHandle == null) updateHandle = EventCenter.Instance.UpdateBeat.Add(Update);
        //初始化curRequest
        curRequest.reachNodeIndex = 0;
        nextPathLoc = curRequest.pathNodes[curRequest.reachNodeIndex];
        nextPathPos = MapManager.LocationToWorldPos(nextPathLoc);
        curLocDir = nextPathLoc - owner.location;
        Vector2 diff = nextPathPos - owner.position2D;
        float distance = diff.magnitude;
        // Timing of the first step: moveFrameCount = tile distance × 64 / MoveSpeed ×
        // fixedDeltaTime. For example, 1 tile at MoveSpeed 128 with fixedDeltaTime 0.02 gives
        // 0.01. moveSpeed = screen distance / 0.01, so Update, which scales by Timer.deltaTime,
        // arrives after that many seconds. MoveSpeed ≤ 0 is clamped to 0.001 to avoid dividing by
        // zero.
        float curDistance = Vector2Int.Distance(nextPathLoc, owner.location) * 64f;
        float speed = owner.MoveSpeed <= 0 ? 0.001f : owner.MoveSpeed;
        float moveFrameCount = curDistance / speed * Time.fixedDeltaTime;
        moveSpeed = distance / moveFrameCount;
        moveTime = moveFrameCount;
        curStepVec = diff.normalized * moveSpeed;
        if(curStepVec == Vector2.zero)
            Debug.LogError(string.Format("333发现移动速度为0,,nextLoc:{0};curOwnerLoc:{1};nextPathPos={2};curOwnerPos={3};moveSpeed={4}", nextPathLoc.ToString(), owner.location.ToString(), nextPathPos.ToString(), owner.position2D.ToString(), moveSpeed));
        owner.direction = curLocDir.DiamondVector2IntToDirection();
        if (owner.isPlayer)
        {
            var posture = owner.direction.DirectionToChar().ToString();
            // For the player, the starting tile and facing are sent to the server.
            Manager<RoleManager>.Instance.SendWalk(owner.location.x,owner.location.y,posture);
        }
        OnPathNodesChange.Dispatch(curRequest.requestId,curRequest.pathNodes);
        // The request is marked Moving before IsMoving is set, so Update and the getters see a
        // consistent state from the first frame.
        curRequest.state = EWalkState.Moving;
        IsMoving = true;
        playWalkAnimation();
        // The follower is given the owner's tile and the time to the next node.
        if(haveMember) memberFollower.SetTarget(owner.location, moveTime);
        OnPathNodeBegin.Dispatch(curRequest.requestId,curRequest.reachNodeIndex,nextPathLoc);
    }

    /// <summary>
    /// 执行传回传送点的协议
    /// </summary>
    /// <param name="index">传送点的索引</param>
    private void backToRecordPoint(int index)
    {
        // The continuation runs from onMapEndLoad once the server's teleport finishes loading a
        // map.
        Manager<RoleManager>.Instance.SendMenu(3,index.ToString(),"","");
        curMapLoadedAction = onToRecordPoint;
    }

    /// <summary>
    /// 传回传送点后的回调
    /// </summary>
    /// <param name="mapId"></param>
    private void onToRecordPoint(int mapId)
    {
        //各种状态不合法,直接返回
        if (curRequest == null || curRequest.state == EWalkState.Exit) return;
        //加载的地图和预期地图不同,寻路失败
        if (mapId != curRequest.nextPoint.mapIndex)
        {
            onRequestFail(curRequest, EWalkError.MapWrong);
            return;
        }
        //如果请求的状态不是,等待传送中,那么就不符合预期
        if (curRequest.state != EWalkState.WaitTransport)
        {
            onRequestFail(curRequest, EWalkError.StateWrong);
            return;
        }
        //继续寻路的逻辑
        if (curRequest.HaveNextGeneralPoint())
        {
            gotoNextGeneralPoint();
        }
        else
        {
            onRequestSuccess(curRequest);
        }
    }

    /// <summary>
    /// 地图加载完成的回调
    /// </summary>
    /// <param name="mapId"></param>
    private void onMapLoaded(int mapId)
    {
        //各种状态不合法,直接返回
        if (curRequest == null || curRequest.state == EWalkState.Exit) return;
        //如果状态处于等待传送,且加载的地图ID和客户端预期的一致,那么继续下一段寻路
        if (curRequest.state == EWalkState.WaitTransport && mapId == curRequest.nextPoint.mapIndex)
        {
            //如果走到了传送点上,直接执行下一段寻路
            if(curRequest.nextPoint.GetLocation() == owner.location)
            {
                if (curRequest.HaveNextGeneralPoint())
                {
                    gotoNextGeneralPoint();
                }
                else
                {
                    onRequestSuccess(curRequest);
                }
            }
            else
            {
                curRequest.FindNextPointPath(owner.location, onPathFind);
            }
        }
        //否则寻路失败
        else
        {
            onRequestFail(curRequest, EWalkError.MapWrong);
        }
    }

    /// <summary>
    /// 播放走的动画
    /// </summary>
    private void playWalkAnimation()
    {
        // The run/walk choice is cached, so Update can tell when owner.Running toggles mid-path
        // and restart the animation.
        isRuning = owner.Running;
        var walkType = isRuning ? ActionType.run : ActionType.walk;
        owner.DisplaySys.Play(walkType);
        if (haveMember)
        {
            memberFollower.PlayWalkAnimation(walkType);
        }
    }

    /// <summary>
    /// 播放静止的动画
    /// </summary>
    private void playIdleAnimation()
    {
        // If nothing is playing (ActionType.none), the owner and its follower are left untouched.
        if (owner.DisplaySys.curAnimType != ActionType.none)
        {
            owner.DisplaySys.PlayIdle();
            if (haveMember)
            {
                memberFollower.PlayIdleAnimation();
            }
        }
    }
    #endregion

    #region Update
    private void Update()
    {
        if (!mIsMoveing) return;
        // Each frame moves by the per-second step vector scaled by Timer.deltaTime.
        Vector2 curPos = owner.position2D + curStepVec * Timer.deltaTime;
        Vector2 leftStep = nextPathPos - curPos;
        // A node counts as reached once the position has passed it on either axis, that is, when
        // the remaining offset's sign is opposite to the step's. Example: step x +10, node x 100,
        // new x 103 gives leftStep.x = −3, and −30 < 0. Landing exactly on the node registers only
        // on the following frame.
        bool isReach = leftStep.x * curStepVec.x < 0 || leftStep.y * curStepVec.y < 0;
        bool needStop = false;
        bool isReachEnd = false;
        if (isReach)
        {
            OnPathNodeReach.Dispatch(curRequest.requestId,curRequest.reachNodeIndex, nextPathLoc);
            // A stop requested while walking takes effect here: the owner is snapped onto the node
            // just reached.
            if (curRequest.waitStop)
            {
                //以当前位置为基础,组装新的位置
                curPos = nextPathPos;
                needStop = true;
                isReachEnd = curRequest.reachNodeIndex == curRequest.pathNodes.Count - 1;
            }
            else
            {
                // Leaving the first node always forces a speed recompute. Otherwise the old step
                // vector is kept while the direction and run state stay the same.
                var existNextNode = curRequest.reachNodeIndex == 0;
                //检查路径节点是否分配完毕,分配完毕,那么表示到达点,否则继续分配下一个路径节点的数据
                if (curRequest.reachNodeIndex < curRequest.pathNodes.Count - 1)
                {
                    curRequest.reachNodeIndex++;
                    Vector2Int newLoc = curRequest.pathNodes[curRequest.reachNodeIndex];
                    Vector2Int curLocDir = newLoc - nextPathLoc;
                    var curDirChange = curLocDir != this.curLocDir;
                    Vector2 newPathPos = MapManager.LocationToWorldPos(newLoc);
                    if (curDirChange || existNextNode || isRuning != owner.Running)
                    {
                        Vector2 diff = newPathPos - nextPathPos;
                        float distance = diff.magnitude;
                        float curDistance = Vector2Int.Distance(nextPathLoc, newLoc) * 64f;
                        float speed = owner.MoveSpeed <= 0 ? 0.001f : owner.MoveSpeed;
                        float moveFrameCount = curDistance / speed * Time.fixedDeltaTime;
                        moveSpeed = distance / moveFrameCount;
                        Vector2 stepDirNoraml = diff.normalized;
                        curStepVec = stepDirNoraml * moveSpeed;
                        if (curStepVec == Vector2.zero)
                            Debug.LogError(string.Format("444发现移动速度为0，nextPathPos={0};curOwnerPos={1};moveSpeed={2}", newPathPos.ToString(), nextPathPos.ToString(), moveSpeed));
                        // The overshoot past the reached node is carried onto the new segment, so
                        // no distance is lost at turns. moveTime becomes the time left on that
                        // segment.
                        float dPosMagnitude = leftStep.magnitude;
                        Vector2 dPos = stepDirNoraml * dPosMagnitude;
                        curPos = nextPathPos + dPos;
                        moveTime = (distance - dPosMagnitude) / moveSpeed;
                        if (isRuning != owner.Running)
                        {
                            playWalkAnimation();
                        }
                    }
                    this.curLocDir = curLocDir;
                    nextPathPos = newPathPos;
                    owner.direction = curLocDir.DiamondVector2IntToDirection();
                    //先更新到上一个位置的逻辑坐标
                    if (owner.isPlayer)
                    {
                        var posture = owner.direction.DirectionToChar().ToString();
                        // The tile just reached is reported, since nextPathLoc still holds it
                        // until the next assignment.
                        Manager<RoleManager>.Instance.SendWalk(nextPathLoc.x, nextPathLoc.y, posture);
                    }
                    //重指向下一个目标位置
                    nextPathLoc = newLoc;
                }
                else
                {
                    //以当前位置为基础,组装新的位置
                    curPos = nextPathPos;
                    needStop = true;
                    isReachEnd = true;
                }
            }
        }
        if (haveMember)
        {
            memberFollower.Update();
            // The follower gets a new target only on the frame a node is reached.
            if (isReach) memberFollower.SetTarget(owner.location, moveTime);
        }
        owner.InternalSetPostion(curPos, isReach);
        if (needStop)
        {
            //确保移动向量清零
            IsMoving = false;
            // A null node list tells subscribers that the path is finished or cleared.
            OnPathNodesChange.Dispatch(curRequest.requestId, null);
            //再检查是否需要移动至传送点,如果没有寻路完成
            if (isReachEnd)
            {
                if (curRequest.HaveNextGeneralPoint())
                {
                    // A stop requested on the last node of a leg with more waypoints ahead fails
                    // the request with Abort instead of continuing.
                    if (curRequest.waitStop)
                    {
                        onRequestFail(curRequest, EWalkError.Abort);
                        tryExecuteNextRequest();
                    }
                    else
                    {
                        // Reaching a leg's end with more waypoints ahead chains to the next one
                        // without ending the request.
                        playIdleAnimation();
                        gotoNextGeneralPoint();
                    }
                }
                else
                {
                    //移动到了点上,回调一次Success,成功
                    onRequestSuccess(curRequest);
                    tryExecuteNextRequest();
                }
            }
            else
            {
                // A stop before the last node always ends with Abort, and the pending request, if
                // any, takes over.
                onRequestFail(curRequest, EWalkError.Abort);
                tryExecuteNextRequest();
            }
            return;
        }
        if (isReach)
        {
            // The begin event for the next node fires only after the position update, and not when
            // the request stopped.
            OnPathNodeBegin.Dispatch(curRequest.requestId,curRequest.reachNodeIndex, nextPathLoc);
        }
    }
    #endregion

    #region 辅助函数
    /// <summary>
    /// 尝试执行下一个请求
    /// </summary>
    private void tryExecuteNextRequest()
    {
        // A live pending request is started. Otherwise the owner idles, and if the wait slot is
        // empty the finished current object is parked there for reuse, leaving curRequest null.
        if (waitRequest != null && waitRequest.state != EWalkState.Exit)
        {
            beginExecuteWaitHandle();
        }
        else
        {
            playIdleAnimation();
            if (waitRequest == null)
            {
                waitRequest = curRequest;
                curRequest = null;
            }
        }
    }
    #endregion

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Written directly because the IsMoving setter returns early once isDestroyed is set.
        mIsMoveing = false;
        if (owner != null && owner.DisplaySys != null) owner.DisplaySys.PlayIdle();
        if (updateHandle != null)
        {
            updateHandle.Destroy();
            updateHandle = null;
        }
        OnBeginRequest.Destroy(); OnBeginRequest = null;
        OnEndRequest.Destroy(); OnEndRequest = null;
        OnPathNodesChange.Destroy(); OnPathNodesChange = null;
        OnPathNodeReach.Destroy(); OnPathNodeReach = null;
        onMapBeginLoadedHandle.Destroy(); onMapBeginLoadedHandle = null;
        onMapEndLoadedHandle.Destroy(); onMapEndLoadedHandle = null;
        onDisConnectHandle.Destroy(); onDisConnectHandle = null;
        // Both request objects are exited before being returned to ClassPool, so no path callback
        // or continuation acts on them afterwards.
        if (curRequest != null)
        {
            curRequest.Exit();
            ClassPool.Instance.Push(curRequest);
            curRequest = null;
        }
        if (waitRequest != null)
        {
            waitRequest.Exit();
            ClassPool.Instance.Push(waitRequest);
            waitRequest = null;
        }
        isPaused = false;
        IsFreezeMove = false;
        owner = null;
        curMapLoadedAction = null;
        pauseHandleId = 0;
        memberFollower = null;
        haveMember = false;
    }
}
