/*
 * Renders one row of the stall sale log with its time, description, price and claim button. OnInit
 * attaches the click handler once, and that handler reads the logInfo field at click time, so a
 * row reused through repeated SetData calls always claims its current entry. A click sends a
 * street request carrying that entry's Id.
 */
using System;
using cfg;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using cfg.Skill;
using cfg.Npc;
using cfg.Battle;
using cfg.Item;
using Random = System.Random;
using TMPro;
using UnityEngine.Events;

public class Com_StallSellLog : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/stallpanel/com_stallselllog.prefab";
    public ReferenceCollector collector;
    public Image m_Img_Single;
    public CustomButton m_Btn_Get;
    public TextMeshProUGUI m_Txt_BtnName;
    public TextMeshProUGUI m_Txt_time;
    public TextMeshProUGUI m_Txt_describ;
    public Com_Money m_Com_Money;
    /*Txt元素特殊处理*/
    
    
    Proto_LogInfo logInfo;
    /*TrySetAllElement*/
    void OnInit()
    {
        // The handler is registered once per InitGeneralObjects. It reads logInfo only when
        // clicked, so a click before the first SetData would dereference null.
        m_Btn_Get.onClick.AddListener(() =>
        {
            var cs_get = new Proto_CS_Street();
            cs_get.Type = "领取日志";
            // The log Id is sent as a string in the request.
            cs_get.Id = logInfo.Id.ToString();
        
            Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_STREET_FUNC, cs_get);
        });
    }

/*自动生成*/
/*GenCode*/
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        m_Img_Single = objs[0] as Image;
        m_Btn_Get = objs[1] as CustomButton;
        m_Txt_BtnName = objs[2] as TextMeshProUGUI;
        m_Txt_time = objs[3] as TextMeshProUGUI;
        m_Txt_describ = objs[4] as TextMeshProUGUI;
        m_Com_Money = new Com_Money();
        m_Com_Money.InitGeneralObjects(objs[5] as ExportUI);
        /*赋值*/
        OnInit();
    }

    //因为脚本被重用，不强制垃圾回收内存会有泄漏
    //节省GC，适当的赋值NULL。
    public void ClearGeneralObjects()
    {
        collector = null;
        m_Img_Single = null;
        m_Btn_Get = null;
        m_Txt_BtnName = null;
        m_Txt_time = null;
        m_Txt_describ = null;
        m_Com_Money.ClearGeneralObjects();
        m_Com_Money = null;

    }
    

    /// <summary>
    /// 设置面板信息
    /// </summary>
    public void SetData(Proto_LogInfo info, bool isDoubleNum)
    {
        logInfo = info;
        // The single image is shown only when isDoubleNum is false.
        m_Img_Single.gameObject.SetActive(!isDoubleNum);

        // The server time is converted through TimeFormat and shown as month-day and hour:minute,
        // without a year.
        m_Txt_time.text = TimeFormat.GetDateTime(info.Time.ToString()).ToString("MM-dd HH:mm");
        m_Txt_describ.text = info.Buff;
        // The price type is cast straight to PROTO_CURRENCY, and the two colour strings are passed
        // through to the money widget.
        m_Com_Money.SetData(PlayerDataHolder.MainPlayerUid,(PROTO_CURRENCY)info.PricType,info.Pric, false,"#77C200", "#FF7E56");

        // A Flg of 0 leaves the button enabled with the claim label. Any other value disables it
        // and shows the claimed label.
        m_Btn_Get.interactable = info.Flg == 0;
        m_Txt_BtnName.text = info.Flg == 0 ? "领取" : "已领取";
    }
}
