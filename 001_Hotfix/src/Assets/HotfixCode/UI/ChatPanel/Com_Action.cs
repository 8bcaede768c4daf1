/*
 * Sends a player action request when its button is clicked. The Button on the collector's
 * GameObject triggers SendActionMessage, which reports Action at the player's location through
 * RoleManager and then plays it locally on the player entity.
 */
using UnityEngine.UI;

public class Com_Action : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/chatpanel/com_action.prefab";
    public ReferenceCollector collector;
    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        var tempCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (tempCollector != null)
        {
            this.InitGeneralObjects(tempCollector);
        }
    }
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
		
        var temp = collector.ReferenceMap;
        OnInit();
    }
    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
    }

    private void OnInit()
    {
        // The Button comes from the collector's own GameObject, not from the reference map.
        m_Button = collector.GetComponent<Button>();
        m_Button.onClick.AddListener(this.SendActionMessage);
    }

    private void OnClear()
    {
        m_Button = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }
    public ActionType Action;
    public Button m_Button;

    private void SendActionMessage()
    {
        // QiQiu and ChuiBi are sent as 31 and 30, and every other action is sent as its enum
        // value. The local Play call still uses the unmapped Action.
        int iAction = 0;
        switch (this.Action)
        {
            case ActionType.QiQiu:
                iAction = 31;
                break;
            case ActionType.ChuiBi:
                iAction = 30;
                break;
            default:
                iAction = (int)this.Action;
                break;
        }
        // 发动作请求
        Manager<RoleManager>.Instance.SendAction(PlayerDataHolder.location.x, PlayerDataHolder.location.y,
            iAction, "");
        Manager<PlayerManager>.Instance.playerEntity.DisplaySys.Play(this.Action, true);
    }
}
