using System;
using cfg.Pet;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Com_PetRideItem
/// </summary>
public class Com_PetRideItem : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/roleinfopanel/com_petrideitem.prefab";
    public ReferenceCollector collector;
    
    public Com_PetHead m_Com_PetHead;
    public TextMeshProUGUI m_Txt_Notice;
    public TextMeshProUGUI m_Txt_PetName;
    public TextMeshProUGUI m_Txt_Time;
    public GameObject m_Obj_Lock;

    #region 内部方法
    private void OnInit()
    {
        m_Button = this.collector.GetComponent<Button>();
        m_Button.onClick.AddListener(this.OnClick);
    }
    private void OnClear()
    {
        m_ExpireTime = 0;
        m_Action = null;
    }
    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// 用于通用控件显示脚本
    /// </summary>
    /// <param name="collectorObj"></param>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }
    }

	public void InitGeneralObjects(ReferenceCollector collector)
	{
        this.collector = collector;

        UnityEngine.Object[] objs = collector.ReferenceMap;

        // 默认顺序拖拽
        this.m_Com_PetHead = new Com_PetHead();
	    this.m_Com_PetHead.InitGeneralObjects(objs[0] as ExportUI);
	    m_Txt_Notice = objs[1] as TextMeshProUGUI;
	    m_Txt_PetName = objs[2] as TextMeshProUGUI;
	    m_Txt_Time = objs[3] as TextMeshProUGUI;
	    m_Obj_Lock = objs[4] as GameObject;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        
        m_Com_PetHead.ClearGeneralObjects();
        m_Com_PetHead = null;
        m_Txt_Notice = null;
        m_Txt_PetName = null;
        m_Txt_Time = null;
        m_Obj_Lock = null;
    }

    #endregion

    //此文件的特殊代码需要另起类文件编写，如需给此文件增加值、方法时，请先行修改模板文件！
    #region 附加方法
    private int m_ExpireTime;
    private EnemyCommBaseConfig m_PetConfig;
    private Action<EnemyCommBaseConfig> m_Action;
    private Button m_Button;

    public void SetPetData(EnemyCommBaseConfig config)
    {
        m_PetConfig = config;
        
        m_Com_PetHead.SetData(config, false);
        
        m_Txt_PetName.text = config.ETNAME;
        
        var list = Manager<cfg.ConfigManager>.Instance.GetTbRidePetSkinConfig().DataList;
        for (int i = 0; i < list.Count; i++)
        {
            var temp = list[i];
            if (temp.Grano == config.ETIMGNUMBER)
            {
                m_Txt_Notice.text = $"移动速度+{temp.GoRun}%";
                break;
            }
        }
    }

    public void SetAction(Action<EnemyCommBaseConfig> action)
    {
        m_Action = action;
    }

    public void SetState(Proto_SC_Pet_Ride info)
    {
        if (info.PetRideMap.TryGetValue(m_PetConfig.ETTEMPNO, out var petRide))
        {
            m_Obj_Lock.SetActive(!petRide.IsActivate);
            m_Txt_Time.gameObject.SetActive(petRide.IsActivate);
            if (petRide.IsActivate)
            {
                if (petRide.ExpireTime == -1)
                {
                    m_Txt_Time.text = "永久";
                }
                else
                {
                    var time = petRide.ExpireTime - TimeManager.GetServerTime();
                    if (time < 0)
                    {
                        m_Txt_Time.text = "已过期";
                    }
                    else
                    {
                        var timeTable = DateTimeOffset.FromUnixTimeSeconds(petRide.ExpireTime);
                        timeTable = timeTable.ToLocalTime();
                        m_Txt_Time.text = $"到期时间:{timeTable.Year}年{timeTable.Month:D2}月{timeTable.Day:D2} {timeTable.Hour:D2}:{timeTable.Minute:D2}";
                    }
                }
            }
            
        }
    }

    private void OnClick()
    {
        m_Action?.Invoke(m_PetConfig);
    }
    #endregion
}
