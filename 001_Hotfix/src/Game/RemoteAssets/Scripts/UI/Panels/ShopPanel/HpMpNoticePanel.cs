using cfg;
using cfg.Item;
using Google.Protobuf;
using Hotfix.Core;
using System.Collections.Generic;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class HpMpNoticePanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/hpmppanel/hpmpnoticepanel.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_Bg;
    public CustomButton m_Btn_Close;
    public TextMeshProUGUI m_Txt_Title;
    public GameObject m_Obj_Notice;
    public ScrollRect m_URollv_Notice;
    public Com_HpMpNotice m_Com_HpMpNotice;
    public GameObject m_Obj_Log;
    public ScrollRect m_URollv_Log;
    public Com_HpMpLog m_Com_HpMpLog;
    public CustomToggle m_Tog_Persent;
    public CustomToggle m_Tog_Log;



    #region [Interface] - Auto-generated method. DO NOT EDIT.
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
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
        m_Btn_Bg = objs[0] as CustomButton;
        m_Btn_Close = objs[1] as CustomButton;
        m_Txt_Title = objs[2] as TextMeshProUGUI;
        m_Obj_Notice = objs[3] as GameObject;
        m_URollv_Notice = objs[4] as ScrollRect;
        m_Com_HpMpNotice = new Com_HpMpNotice();
        m_Com_HpMpNotice.InitGeneralObjects(objs[5] as ExportUI);
        m_Obj_Log = objs[6] as GameObject;
        m_URollv_Log = objs[7] as ScrollRect;
        m_Com_HpMpLog = new Com_HpMpLog();
        m_Com_HpMpLog.InitGeneralObjects(objs[8] as ExportUI);
        m_Tog_Persent = objs[9] as CustomToggle;
        m_Tog_Log = objs[10] as CustomToggle;
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Btn_Bg = null;
        this.m_Btn_Close = null;
        this.m_Txt_Title = null;
        this.m_Obj_Notice = null;
        this.m_URollv_Notice = null;
        m_Com_HpMpNotice.ClearGeneralObjects();
        this.m_Com_HpMpNotice = null;
        this.m_Obj_Log = null;
        this.m_URollv_Log = null;
        m_Com_HpMpLog.ClearGeneralObjects();
        this.m_Com_HpMpLog = null;
        this.m_Tog_Persent = null;
        this.m_Tog_Log = null;
    }
    #endregion [Interface] - Auto-generated method. DO NOT EDIT.

    private List<Com_HpMpLog> m_LogList;
    private Dictionary<int, Com_HpMpNotice> noticeItem;
    private MEventHandle m_EventHandle;
    private Proto_SC_HpFp m_Info;

    public HpMpNoticePanel() : base(EUILayer.Bottom, EUIRepelType.None, EUIRepelType.None, 0) { }

    public void Open(Proto_SC_HpFp info)
    {
        m_Info = info;
        Open();
    }

    protected override void OnShow()
    {
        m_EventHandle = Manager<RoleManager>.Instance.OnEvent.Add(OnEvent);
        m_LogList = new List<Com_HpMpLog>();
        noticeItem = new Dictionary<int, Com_HpMpNotice>();
        m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);
        RefreshLog();
    }

    protected override void OnDestroy()
    {
        Manager<RoleManager>.Instance.OnEvent.Remove(m_EventHandle);
        foreach (var item in m_LogList)
        {
            item.ClearGeneralObjects();
        }
        m_LogList.Clear();
        m_LogList = null;
        foreach (var item in noticeItem)
        {
            item.Value.ClearGeneralObjects();
        }
        noticeItem.Clear();
        noticeItem = null;
    }

    private void OnEvent(ROLE_TYPE_EVENT type, object _obj)
    {
        if (type == ROLE_TYPE_EVENT.HPFP)
        {
            m_Info = _obj as Proto_SC_HpFp;
            RefreshLog();
        }
    }

    private void RefreshLog()
    {
        List<Proto_HpFpLog> list = new List<Proto_HpFpLog>();
        foreach (var item in m_Info.Logs)
        {
            byte[] bytes = item.ToByteArray();
            Proto_HpFpLog hpfp = Proto_HpFpLog.Parser.ParseFrom(bytes);
            list.Add(hpfp);
        }
        foreach (var item in m_LogList)
        {
            item.collector.gameObject.SetActive(false);
        }
        list.Reverse();
        for (int i = 0; i < list.Count; ++i)
        {
            Com_HpMpLog obj;
            if (m_LogList.Count > i)
            {
                obj = m_LogList[i];
            }
            else
            {
                obj = new Com_HpMpLog();
                GameObject gameObj = UnityEngine.GameObject.Instantiate(this.m_Com_HpMpLog.collector.gameObject, m_URollv_Log.content);
                obj.InitGeneralObjects(gameObj);
                m_LogList.Add(obj);
            }
            obj.collector.gameObject.SetActive(true);
            var info = list[i];
            obj.m_Txt_Time.text = TimeFormat.GetDateTime(info.Time.ToString()).ToString("yyyy-MM-dd HH:mm");
            obj.m_Txt_HP.text = $"{info.Hp}/{info.CurHp}";
            obj.m_Txt_MP.text = $"{info.Fp}/{info.CurFp}";
            if (info.ItemId > 0)
            {
                ItemConfig item = Manager<ConfigManager>.Instance.GetTbItemConfig().DataMap[info.ItemId];
                obj.m_Txt_Detail.text = $"{item.Secretname}×{info.Count}";
            }
            else
            {
                obj.m_Txt_Detail.text = $"战后恢复";
            }
        }
        m_Obj_Notice.SetActive(false);
        m_Obj_Log.SetActive(true);
    }

    private void RefreshNotice()
    {

    }
}
