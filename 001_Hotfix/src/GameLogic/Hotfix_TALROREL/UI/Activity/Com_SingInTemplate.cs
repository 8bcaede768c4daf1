/*
 * Shows one day slot of a sign-in calendar with its reward. SetData fills the day label, the
 * nested Com_Item with an item or currency, and a tick when the day is claimed. It shows the state
 * image and the get button only on the unclaimed slot whose day matches state. The get button
 * sends the daily sign-in request with the 1-based day and the activity id stored by SetData.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_SingInTemplate:IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/com_singintemplate.prefab";
    
    public ReferenceCollector collector;

    public TextMeshProUGUI m_Txt_Day;
    public Com_Item m_Com_Item;
    public Image m_Img_State;
    public CustomButton m_Btn_Get;
    
    private string m_Uid;
    private int m_Index;
    private int m_ActivityId;
    
    private void OnInit()
    {
        m_Btn_Get.onClick.AddListener(OnClikcGetCallback);
    }

    private void OnClear()
    {
        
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
        m_Txt_Day = objs[0] as TextMeshProUGUI;
        m_Com_Item = new Com_Item();
        // Com_Item is created from element 1 and cleared in ClearGeneralObjects before its
        // reference is dropped.
        m_Com_Item.InitGeneralObjects(objs[1] as ExportUI);
        m_Img_State = objs[2] as Image;
        m_Btn_Get = objs[3] as CustomButton;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        m_Txt_Day = null;
        m_Com_Item.ClearGeneralObjects();
        m_Com_Item = null;
        m_Img_State=null;
        m_Btn_Get = null;
    }
    #endregion
    public void SetData(Proto_AwardData item,bool isGet,int index,int activityId,string uid,int state)
    {
        m_Uid = uid;
        m_Index = index;
        m_ActivityId = activityId;
        // index is 0-based, so index 0 is labelled day 1.
        m_Txt_Day.text = $"第{index+1}天";
        // Tp 1 fills from the item and Tp 3 from a currency id and count; any other type leaves
        // Com_Item showing its previous content.
        if (item.Tp == 1)
        {
            m_Com_Item.SetData(item.Item);
        }
        else if (item.Tp == 3)
        {
            m_Com_Item.SetCurrencyData((PROTO_CURRENCY)item.Id,item.Count);
        }
        m_Com_Item.m_Obj_GouXuan.SetActive(isGet);
        
        // The listener captures this call's item, and only item rewards open a tip; currency
        // rewards do nothing on click.
        m_Com_Item.m_Button.onClick.AddListener(() =>
        {
            if (item.Tp == 1)
            {
                Manager<ItemManager>.Instance.ShowItemTemplate(item.Item.Id,new Vector2(-180,0),new Vector2(0.5f,0.5f),new Vector2(0.5f,0.5f),new Vector2(0.5f,0.5f));
            }
        });
        
        // state is a 1-based day: with state 3, only the index 2 slot shows the marker and button,
        // and only while unclaimed.
        m_Img_State.gameObject.SetActive((m_Index +1 == state) && !isGet);
        m_Btn_Get.gameObject.SetActive((m_Index +1 == state) &&!isGet);
    }

    private void OnClikcGetCallback()
    {
        // Sends index + 1, the same 1-based day compared with state in SetData.
        Manager<ActivityManager>.Instance.SendActivity("每日签到",m_Uid,m_Index + 1,m_ActivityId);
    }
}
