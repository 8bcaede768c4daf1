using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Com_Scheme
/// </summary>
public class Com_Scheme : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/roleinfopanel/com_scheme.prefab";
    public ReferenceCollector collector;
    
    public GameObject m_Obj_Scheme;
    public GameObject m_Obj_Bg;
    public GameObject m_Obj_SelectScheme;
    public TextMeshProUGUI m_Txt_SchemeName;
    public TextMeshProUGUI m_Txt_UnSchemeName;
    public CustomButton m_Btn_Select;
    public CustomButton m_Btn_ChangeName;
    public CustomButton m_Btn_Add;

    #region 内部方法
    private void OnInit()
    {
        m_Btn_ChangeName.onClick.AddListener(OnClickChangeNameCallback);
        m_Btn_Select.onClick.AddListener(OnClickSelectCallback);
        m_Btn_Add.onClick.AddListener(OnClickAddCallback);
    }
    private void OnClear()
    {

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
	    m_Obj_Scheme = objs[0] as GameObject;
	    m_Obj_Bg = objs[1] as GameObject;
	    m_Obj_SelectScheme = objs[2] as GameObject;
	    m_Txt_SchemeName = objs[3] as TextMeshProUGUI;
	    m_Txt_UnSchemeName = objs[4] as TextMeshProUGUI;
	    m_Btn_Select = objs[5] as CustomButton;
	    m_Btn_ChangeName = objs[6] as CustomButton;
	    m_Btn_Add = objs[7] as CustomButton;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        
        m_Obj_Scheme = null;
        m_Obj_Bg = null;
        m_Obj_SelectScheme = null;
        m_Txt_SchemeName = null;
        m_Txt_UnSchemeName = null;
        m_Btn_Select = null;
        m_Btn_ChangeName = null;
        m_Btn_Add = null;
    }

    #endregion


    #region 附加方法

    private int m_Index;
    private string uid;

    public void SetName(string name, int index, string kuid)
    {
        m_Index = index;
        uid = kuid;
        m_Txt_SchemeName.text = name;
        m_Txt_UnSchemeName.text = name;
    }

    public void ReshreshName(string name)
    {
        m_Txt_SchemeName.text = name;
        m_Txt_UnSchemeName.text = name;
    }

    public void SetHighLight(bool isLight)
    {
        m_Obj_Bg.SetActive(!isLight);
        m_Obj_SelectScheme.SetActive(isLight);
        m_Txt_SchemeName.gameObject.SetActive(isLight);
        m_Txt_UnSchemeName.gameObject.SetActive(!isLight);
    }

    public void SetIsAddBtn(bool isAdd,bool isHide)
    {
        if (isAdd)
        {
            m_Obj_Scheme.SetActive(false);
            m_Btn_Add.gameObject.SetActive(true);
        }
        else
        {
            m_Obj_Scheme.SetActive(true);
            m_Btn_Add.gameObject.SetActive(false);
        }
        collector.gameObject.SetActive(!isHide);
    }

    private void OnClickChangeNameCallback()
    {
        Manager<NotifyManager>.Instance.ShowChangeName("请输入新的方案名称:", "方案名称",
            "请输入方案名称",
            (string Str) =>
            {
                Manager<RoleManager>.Instance.SendChangeBPName(uid, m_Index, Str);
            }, ChangeNameData.ChangeNameType.BPName, "", "");
    }

    private void OnClickSelectCallback()
    {
        Manager<RoleManager>.Instance.SendQieHuanBP("切换BP", m_Index, uid);
    }

    private void OnClickAddCallback()
    {
        Manager<RoleManager>.Instance.SendKaiTongBP("开通BP", uid);
    }
    #endregion
}
