/*
 * Creates and owns the local player's character entity and passes its movement on to the camera,
 * the map and PlayerDataHolder. It also runs map path navigation keyed by request id.
 * ShowMapNavgate records the wanted id and enables the path-node listener. onPathNodesChange draws
 * that id's path when its nodes arrive, and clears it when the same id reports null nodes.
 * InitPlayer must run first: the party, leader and navigation calls use playerEntity and the
 * handles it sets up without null checks. The class also holds per-attribute point allocations and
 * maps attribute keys to display labels.
 */
using System.Collections.Generic;
using Hotfix.Core;
using UnityEngine;
using Hotfix;

public class PlayerManager : Manager<PlayerManager>
{
    /// <summary>
    /// Taken from the player entity in InitPlayer; SetMovable tolerates it being null.
    /// </summary>
    public WalkSystem walkSystem { get; set; }
    public CharacterEntity playerEntity { get; private set; }

    private AutoPathFindingPanel autoPathFindingPanel;

    private MEventHandle positionChangeHandle;
    private MEventHandle locationCenterChangeHandle;
    private MEventHandle pathNodesChangeHandle;

    //正在添加的索敌寻路的请求ID
    private int executingRequestId;

    //想要强制打开导航寻路的请求ID
    private int wantToOpenRequestId;

    private bool isPosChange = false;
    private bool isLocationCenterChange = false;
    private Vector2 curCameraPos;

    public int pointValue;
    /// <summary>
    /// Points allocated to each attribute; GetAllAddBpPoint sums these five.
    /// </summary>
    public int HPNmu;
    public int ATKNum;
    public int DEFNum;
    public int DEXNum;
    public int MAGICNum;
    /// <summary>
    /// Builds the entity and listeners only on the first call. Later calls just reset curOrderid to
    /// 0 and keep the existing listeners.
    /// </summary>
    public void InitPlayer()
    {
        if (playerEntity == null)
        {
            var playerData = PlayerDataHolder.GetPlayerCharacterData();
            playerEntity = EntityFactory.CreatePlayerEntity(playerData);
            walkSystem = playerEntity.walkSys;

            // Position changes move the camera, and tile location changes update PlayerDataHolder
            // and redraw the map.
            positionChangeHandle = playerEntity.AddPositionListener(onPlayerPositionChange);
            locationCenterChangeHandle = playerEntity.AddLocationCenterListerner(onPlayerLocationChange);

            autoPathFindingPanel = UIManager.GetUIPanel<AutoPathFindingPanel>();
            pathNodesChangeHandle = walkSystem.OnPathNodesChange.Add(onPathNodesChange);
            // The listener is registered but disabled, and only runs after ShowMapNavgate enables
            // it.
            pathNodesChangeHandle.isValid = false;

            // Skipped when no MapManager instance exists yet.
            if (MonoSingleton<MapManager>.instance != null)
            {
                MonoSingleton<MapManager>.instance.InitPlayerReference();
            }
         
        }
        else
        {
            playerEntity.curOrderid = 0;
        }
    }

    /// <summary>
    /// Null nodes mean a request has finished, and a non-null list is a path for a request.
    /// </summary>
    private void onPathNodesChange(int requestId, List<Vector2Int> pathNodes)
    {
        if (pathNodes == null)
        {
            //有请求ID的数据执行完成了
            if (executingRequestId != 0 && executingRequestId == requestId)
            {
                // Clears the map path only for the request currently drawn; null nodes from other
                // ids are ignored.
                MonoSingleton<MapManager>.instance.SetPathNavigate(null);
                executingRequestId = 0;

                //如果后续没有想要索敌寻路的请求ID，则立即取消监听，避免每次执行自动寻路路线时会判断
                if (wantToOpenRequestId == executingRequestId)
                {
                    // executingRequestId is already 0 here, so the listener is turned off only
                    // when no navigation id is wanted. Example: if the wanted id is still 5 after
                    // request 5 finishes, the listener stays on.
                    pathNodesChangeHandle.isValid = false;
                }

                return;
            }
        }
        else if (wantToOpenRequestId != 0 && wantToOpenRequestId == requestId)
        {
            //想要开启寻路导航的请求ID是最新想要打开的请求ID才会让小地图打开路线
            executingRequestId = requestId;
            // Only the most recently wanted id is drawn and becomes the executing one; paths for
            // older ids are ignored.
            MonoSingleton<MapManager>.instance.SetPathNavigate(pathNodes);
        }
    }

    /// <summary>
    /// 打开索敌寻路的UI
    /// </summary>
    /// <param name="requestId"></param>
    public void ShowAutoPathFindPanel(int requestId)
    {
        // Id 0 means no request, so it never opens the panel.
        if (requestId == 0)
        {
            return;
        }

        // The panel may be null if UIManager did not return one in InitPlayer.
        autoPathFindingPanel?.Open(requestId);
    }

    /// <summary>
    /// 打开导航寻路
    /// </summary>
    /// <param name="requestId"></param>
    public void ShowMapNavgate(int requestId)
    {
        // The id is stored even while another path is drawn. The listener is still on in that
        // case, because it is only switched off once nothing is executing, so only the idle case
        // needs enabling here.
        wantToOpenRequestId = requestId;
        if (executingRequestId == 0 && wantToOpenRequestId != 0)
        {
            pathNodesChangeHandle.isValid = true;
        }
    }

    //获取索敌功能中当前UI请求的ID
    public int GetCurAutoPathRequestId()
    {
        if (autoPathFindingPanel == null)
        {
            // 0 is the no-request id, also used when the panel is absent.
            return 0;
        }
        return autoPathFindingPanel.GetCurRequestId();
    }

    //获取导航寻路的请求ID
    public int GetCurMapNavgateRequestId()
    {
        return wantToOpenRequestId;
    }

    protected override void OnDisConnect()
    {
    
    }

    protected override void OnDestroy()
    {
        // Releases the entity, panel and listener handles only if a player was created.
        if (playerEntity != null)
        {
            isPosChange = isLocationCenterChange = false;
            playerEntity = null;

            autoPathFindingPanel.Close();
            autoPathFindingPanel = null;

            positionChangeHandle.Destroy();
            positionChangeHandle = null;

            locationCenterChangeHandle.Destroy();
            locationCenterChangeHandle = null;
        }
    }

    public void SetPlayerParty()
    {
        // This and the other party, temp-leave and leader calls forward straight to the entity.
        playerEntity.SetParty();
    }
    
    public void SetPlayerTempLeave()
    {
        playerEntity.SetTempLeave();
    }

    public void ClearPlayerTempLeave()
    {
        playerEntity.ClearPlayerTempLeave();
    }

    public void ClearPlayerParty()
    {
        playerEntity.ClearParty();
    }

    public void SetPlayerLeader()
    {
        playerEntity.SetLeader();
    }

    public void ClearPlayerLeader()
    {
        playerEntity.ClearLeader();
    }

    public void SetMovable(bool canMove)
    {
        // Does nothing before the walk system exists.
        if (walkSystem != null)
        {
            if (canMove)
            {
                walkSystem.UnFreezeMove();
            }
            else
            {
                walkSystem.FreezeMove();
            }
        }
    }
    
    void onPlayerPositionChange(Vector2 worldPos)
    {
        // During battle the camera is not moved by player movement.
        if (BattleDataHolder.IsInBattle)
        {
            return;
        }

        curCameraPos = worldPos;
        // The camera follows playerEntity.position, while the worldPos argument is only stored.
        MonoSingleton<CameraManager>.instance.SetCameraPos(playerEntity.position);
    }

    void onPlayerLocationChange(Vector2Int location)
    {
        // Keeps PlayerDataHolder.location in step with the entity; NPCEntity measures click
        // distances against it.
        PlayerDataHolder.location = location;
        MonoSingleton<MapManager>.instance.DrawMapAtLocation(playerEntity.location, true);
    }

    /// <summary>
    /// Maps an attribute key to its display label, matching case-sensitively. Any unlisted key,
    /// including null, falls to the default unknown label. Several keys share one label, for
    /// example maxHp and rMaxHp, or Poison and raPoison.
    /// </summary>
    public string GetAttrName(string type)
    {
        string result = string.Empty;
        switch (type)
        {
            case "vital":
                result = "体力";
                break;
            case "str":
                result = "力量";
                break;
            case "tough":
                result = "强度";
                break;
            case "quick":
                result = "速度";
                break;
            case "magic":
                result = "魔法";
                break;

            case "maxHp":
                result = "最大HP";
                break;
            case "maxMp":
                result = "最大MP";
                break;
            case "AttackPower":
                result = "攻击";
                break;
            case "DefencePower":
                result = "防御";
                break;
            case "Agility":
                result = "敏捷";
                break;
            case "MagicPower":
                result = "精神";
                break;
            case "Recovery":
                result = "回复";
                break;

            case "earth":
                result = "地";
                break;
            case "water":
                result = "水";
                break;
            case "fire":
                result = "火";
                break;
            case "wind":
                result = "风";
                break;

            case "ModCritical":
                result = "必杀";
                break;
            case "ModCounter":
                result = "反击";
                break;
            case "ModHitRate":
                result = "命中";
                break;
            case "ModAvoid":
                result = "闪避";
                break;

            case "Poison":
                result = "毒";
                break;
            case "Sleep":
                result = "睡";
                break;
            case "Stone":
                result = "石";
                break;
            case "Drunk":
                result = "醉";
                break;
            case "Confusion":
                result = "乱";
                break;
            case "Amnesia":
                result = "忘";
                break;
            case "rdmginc":
                result = "伤害增加";
                break;
            case "rdmgdec":
                result = "伤害减少";
                break;
            case "rpdmginc":
                result = "受伤增加";
                break;
            case "rpmgdec":
                result = "受伤减少";
                break;
            case "rexpinc":
                result = "经验增加";
                break;
            case "rcouter":
                result = "反击率";
                break;
            case "raPoison":
                result = "毒";
                break;
            case "raSleep":
                result = "睡";
                break;
            case "raStone":
                result = "石";
                break;
            case "raDrunk":
                result = "醉";
                break;
            case "raConfusion":
                result = "乱";
                break;
            case "raAmnesia":
                result = "忘";
                break;
            case "raCritDmgInc":
                result = "暴击增伤";
                break;
            case "rMaxHp":
                result = "最大HP";
                break;
            case "rMaxMp":
                result = "最大MP";
                break;
            case "rAttackPower":
                result = "攻击";
                break;
            case "rDefencePower":
                result = "防御";
                break;
            case "rAgility":
                result = "敏捷";
                break;
            case "rMagicPower":
                result = "精神";
                break;
            case "rRecovery":
                result = "回复";
                break;
            case "rePoison":
                result = "抗中毒率";
                break;
            case "reSleep":
                result = "抗昏睡率";
                break;
            case "reStone":
                result = "抗石化率";
                break;
            case "reDrunk":
                result = "抗醉酒率";
                break;
            case "reConfusion":
                result = "抗混乱率";
                break;
            case "reAmnesia":
                result = "抗遗忘率";
                break;
            case "reCritical":
                result = "抗必杀率";
                break;
            case "rCritDmgInc":
                result = "必杀伤害减免";
                break;

            default:
                result = "未知";
                break;
        }

        return result;
    }

    public int GetAllAddBpPoint()
    {
        // pointValue is not part of this total. Example: allocations of 2, 1, 0, 3 and 0 give 6.
        return HPNmu + ATKNum + DEFNum + DEXNum + MAGICNum;
    }
}
