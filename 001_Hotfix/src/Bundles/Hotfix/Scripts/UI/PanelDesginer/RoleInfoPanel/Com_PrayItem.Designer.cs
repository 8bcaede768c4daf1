using System;
using cfg.Pet;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Com_PrayItem
/// </summary>
public class Com_PrayItem : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/roleinfopanel/com_prayitem.prefab";
    public ReferenceCollector collector;
    
    public GameObject m_Obj_Select;
    public TextMeshProUGUI m_Txt_Attrs;
    public Com_PetHead m_Com_PetHead;
    public GameObject m_Obj_Lock;
    public CustomButton Button;

    #region 内部方法
    private void OnInit()
    {
        Button = collector.GetComponent<CustomButton>();
    }
    private void OnClear()
    {
        Button = null;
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
	    m_Obj_Select = objs[0] as GameObject;
	    m_Txt_Attrs = objs[1] as TextMeshProUGUI;
        this.m_Com_PetHead = new Com_PetHead();
	    this.m_Com_PetHead.InitGeneralObjects(objs[2] as ExportUI);
	    m_Obj_Lock = objs[3] as GameObject;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        
        m_Obj_Select = null;
        m_Txt_Attrs = null;
        m_Com_PetHead.ClearGeneralObjects();
        m_Com_PetHead = null;
        m_Obj_Lock = null;
    }

    #endregion

    //此文件的特殊代码需要另起类文件编写，如需给此文件增加值、方法时，请先行修改模板文件！
    #region 附加方法

    public void SetData(PrayBaseConfig config, int level)
    {
        var data = Manager<cfg.ConfigManager>.Instance.GetTbCommEnemyBaseConfig().GetOrDefault(config.PetId);
        m_Com_PetHead.SetData(data, false);

        m_Obj_Lock.SetActive(level == 0);

        var tempConfig = Manager<cfg.ConfigManager>.Instance.GetTbPrayLevelConfig().Get(config.Id, level == 0 ? 1 : level);
        m_Txt_Attrs.text = tempConfig == null ? "" : tempConfig.SimpleExplain;
    }
    #endregion
}
