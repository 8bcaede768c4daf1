/*
 * Shows one milestone on the daily activity point track. SetData looks up the award config by id
 * and shows its required points. SetAwardStatus stores the player's current points and the uid,
 * and switches between the not-open and open objects. A click claims the award through
 * SendDailyTaskMsg when the points suffice and the not-open object is showing. Otherwise it shows
 * a tip for the reward item or currency beside the button.
 */
using cfg;
using cfg.Active;
using TMPro;
using UnityEngine;

public class Com_DailyTaskProgress:IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/com_dailytaskprogress.prefab";
    
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Progress;
    public CustomButton m_Btn_Award;
    public GameObject m_Obj_NotOpen;
    public GameObject m_Obj_Open;

    
    private int m_AwardId;
    private int needPoint;
    private int currPoint;

    private string m_Uid;
    private DailyActivityAwardConfig m_Config;

    private void OnInit()
    {
        m_Btn_Award.onClick.AddListener(OnClickAward);
    }

    private void OnClear()
    {
        needPoint = 0;
        currPoint = 0;
        m_Config = null;
        m_AwardId = 0;
    }
    
    #region 通用接口
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Txt_Progress = objs[0] as TextMeshProUGUI;
        m_Btn_Award = objs[1] as CustomButton;
        m_Obj_NotOpen = objs[2] as GameObject;
        m_Obj_Open = objs[3] as GameObject;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        m_Txt_Progress = null;
        m_Btn_Award = null;
        m_Obj_NotOpen = null;
        m_Obj_Open = null;
    }
    #endregion
    
    public void SetData(int awardId)
    {
        m_AwardId = awardId;
        // An unknown id gives null, which leaves needPoint at its previous value (0 after OnClear)
        // and the text unchanged.
        m_Config = Manager<ConfigManager>.Instance.GetTbDailyActivityAwardConfig().GetOrDefault(awardId);
        if (m_Config != null)
        {
            needPoint = m_Config.ActivePointNeed;
            m_Txt_Progress.text = needPoint.ToString();
        }
    }

    public void SetAwardStatus(int nowPoint,bool state,string uid)
    {
        m_Uid = uid;
        currPoint = nowPoint;
        // state true shows the open object; the claim check reads the not-open object, so only
        // state false can lead to a claim.
        m_Obj_NotOpen.SetActive(!state);
        m_Obj_Open.SetActive(state);
        
    }

    private void OnClickAward()
    {
        // Example: need 50, current 60 and state false sends the claim; current 40 shows the
        // reward tip instead.
        if (currPoint>=needPoint && m_Obj_NotOpen.activeSelf)
        {
            Manager<ActivityManager>.Instance.SendDailyTaskMsg(m_Uid, m_AwardId);
        }
        else
        {
            if (m_Config == null)
            {
                return;
            }
            var awardData = m_Config.ActivePointAward;
            
            var rect = m_Btn_Award.transform.rectTransform();
            // Award ids below 3 put the tip on one side (33, Vector2.up); the rest use -33 with
            // Vector2.one.
            var pivot_Y = m_AwardId < 3 ? 33 : -33;
            var offset = m_AwardId < 3 ? Vector2.up : Vector2.one;
            // Type 1 goes to the item tip and type 3 to the currency tip by casting Id; any other
            // type shows nothing.
            if (awardData.Type == 1)
            {
                Manager<ItemManager>.Instance.ShowItemTemplateByTrans(awardData.Id, rect, pivot_Y,300,offset);
            }else if (awardData.Type == 3)
            {
                Manager<RoleManager>.Instance.ShowMoneyTips((PROTO_CURRENCY)awardData.Id, rect, pivot_Y,300, offset);
            }
        }
    }
    
    
}
