/*
 * Drives one entry in the title list. Each entry has a selected look and an unselected look, and
 * each look has its own name text and lock icon; both are filled together, and SetSelect only
 * toggles which look is visible. SetData stores the title config, its position and an owner
 * callback, and clicking the entry's own CustomButton returns that position and config.
 */
using cfg.Battle;
using cfg.Title;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Com_TitleLeftPage : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/roleinfopanel/com_titleleftpage.prefab";
    public ReferenceCollector collector;

    public GameObject m_Obj_Select; 
    public TextMeshProUGUI m_Txt_Name; 
    public Image m_Img_Lock;
    public GameObject m_Obj_UnSelect;
    public TextMeshProUGUI m_Txt_UnName;
    public Image m_Img_UnLock;
    private TitleMapConfig m_Data;
    private Action<int, TitleMapConfig> m_Action;
    private bool m_isHas;
    public int m_Index;
    public CustomButton m_Button;

    /// <summary>
    /// 初始化时调用
    /// </summary>
    private void OnInit()
    {
        // The button is taken from the collector's own GameObject rather than from ReferenceMap,
        // so the entry's root must carry a CustomButton.
        m_Button = collector.GetComponent<CustomButton>();
        m_Button.onClick.AddListener(OnClickBtnCallback); 
    }

    /// <summary>
    /// 销毁时调用
    /// </summary>
    private void OnClear()
    {
        m_Data = null;
        m_Action = null;
    }

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null) { InitGeneralObjects(collector); }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var uiObjs = collector.ReferenceMap;
        this.m_Obj_Select = uiObjs[0] as GameObject;
        this.m_Txt_Name = uiObjs[1] as TextMeshProUGUI;
        this.m_Img_Lock = uiObjs[2] as Image;
        this.m_Obj_UnSelect = uiObjs[3] as GameObject;
        this.m_Txt_UnName = uiObjs[4] as TextMeshProUGUI;
        this.m_Img_UnLock = uiObjs[5] as Image;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        this.collector = null;
        this.m_Obj_Select = null;
        this.m_Txt_Name = null;
        this.m_Img_Lock = null;
        this.m_Obj_UnSelect = null;
        this.m_Txt_UnName = null;
        this.m_Img_UnLock = null;
    }

    public void SetData(TitleMapConfig data, bool isHave, int index, Action<int, TitleMapConfig> action)
    {
        m_Data = data;
        m_Action = action;
        m_isHas = isHave;
        m_Index = index;

        // Position 0 with isHave shows the player's custom name from the first owned title rather
        // than the config name. If data is null outside that case, both texts keep whatever they
        // showed before.
        if (isHave && index == 0) //选中点击玩家自己的称号
        {
            m_Txt_Name.text = Manager<SkinManager>.Instance.HaveTitleData[0].customName;
            m_Txt_UnName.text = Manager<SkinManager>.Instance.HaveTitleData[0].customName;
        }
        else if (data != null)
        {
            m_Txt_Name.text = data.Name;
            m_Txt_UnName.text = data.Name;
        }

        // Both lock icons follow ownership, so the entry looks locked whether or not it is
        // selected.
        m_Img_Lock.gameObject.SetActive(!m_isHas);
        m_Img_UnLock.gameObject.SetActive(!m_isHas);
    }

    public void SetSelect(bool isSelect)
    {
        m_Obj_Select.SetActive(isSelect);
        m_Obj_UnSelect.SetActive(!isSelect);
    }

    public void OnClickBtnCallback()
    {
        m_Action?.Invoke(m_Index, m_Data);
    }
}
