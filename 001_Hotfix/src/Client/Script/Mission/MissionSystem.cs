/*
 * Starts walks to a target point for tasks and reports each result to one stored callback.
 * TaskMoveTo stops any current walk, stores the callback, starts the move and shows the auto-path
 * panel and map navigation for the returned request id; onMoveResult clears the navigation and
 * fires the callback. Debug logs are written unless gmMode is 999.
 */
using UnityEngine;

public class MissionSystem : MonoSingleton<MissionSystem>
{
    void Start()
    {

    }

    /// <summary>
    /// Single slot: a new TaskMoveTo replaces any callback that has not fired yet.
    /// </summary>
    private static System.Action<bool, EWalkError> OnTaskRunCallback;
    public static void TaskMoveTo(MapPoint targetPoint, System.Action<bool, EWalkError> _callback = null)
    {
        var playerData = PlayerDataHolder.playerData;
        if (playerData.gmMode != 999)
        {
            Debug.Log($"MapLoading={MapManager.MapLoading}");
        }
        // No walk starts while a map is loading, and the callback is neither stored nor called.
        if (MapManager.MapLoading)
            return;
        if (playerData.gmMode != 999)
        {
            Debug.Log($"开始执行寻路");
        }
        Manager<PlayerManager>.Instance.walkSystem.StopMove(true, EWalkError.CustomCancel);
        OnTaskRunCallback = _callback;
        int curRequestId = Manager<PlayerManager>.Instance.walkSystem.MoveTo(targetPoint, onMoveResult, true);

        if (playerData.gmMode != 999)
        {
            Debug.Log($"curRequestId={curRequestId}");
        }
        Manager<PlayerManager>.Instance.ShowAutoPathFindPanel(curRequestId);
        Manager<PlayerManager>.Instance.ShowMapNavgate(curRequestId);
    }

    static void onMoveResult(bool isReach, EWalkError errorCode)
    {
        if (PlayerDataHolder.playerData.gmMode != 999)
        {
            Debug.Log($"errorCode={errorCode} isReach={isReach}");
        }

        // A SaveAndStop result leaves the navigation and the callback in place for a later result.
        if (errorCode != EWalkError.SaveAndStop)
        {
            MonoSingleton<MapManager>.instance.SetPathNavigate(null);
            if (OnTaskRunCallback != null)
            {
                // Cleared before the call so that a TaskMoveTo made inside the callback keeps its
                // own callback.
                var cb = OnTaskRunCallback;
                OnTaskRunCallback = null;
                cb(isReach, errorCode);
            }
        }
    }

    private void OnDestroy()
    {

    }
}
