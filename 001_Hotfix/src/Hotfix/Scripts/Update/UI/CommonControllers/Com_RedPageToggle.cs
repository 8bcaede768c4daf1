/*
 * Wraps a tab toggle that carries a name, a lock marker and an item index. The CustomToggle is
 * taken from the collector's root during initialization. SetName and SetLock write into its two
 * name labels, so both need InitGeneralObjects to have run first.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Com_RedPageToggle : IUIGeneral
{
    public CustomToggle Toggle;

    public const string RESPATH = "assets/res/prefabs/ui/common/old/com_redpagetoggle.prefab";

    public ReferenceCollector collector;
    public UnityEngine.UI.Image m_Img_highlight;
    public GameObject m_Obj_Lock;

    /// <summary>
    /// The index stays at -1 until a caller assigns one, so -1 marks an unset index.
    /// </summary>
    private int m_ItemIndex = -1;
    public int ItemIndex
    {
        get { return m_ItemIndex; }
        set { m_ItemIndex = value; }
    }

    public void SetName(string name)
    {
        // Both labels get the same text, so the name reads the same whether the toggle is on or
        // off.
        Toggle.Txt_Name.text = name;
        Toggle.Txt_UnName.text = name;
    }

    public void SetLock(bool lockState)
    {
        m_Obj_Lock.SetActive(lockState);
        // The lock object is shown when lockState is true. Only the unselected label's color
        // follows the lock, switching between two fixed colors.
        Toggle.Txt_UnName.color = lockState ? new Color32(154, 145, 130, 255) : new Color32(167, 115, 62, 255);
    }

    #region 模板方法

    private void OnInit()
    {
        Toggle = collector.GetComponent<CustomToggle>();
#region 事件绑定


#endregion

#region 其他代码



#endregion
    }

    private void OnClear()
    {
        Toggle = null;
#region 事件清理


#endregion
    }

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
        var referenceMap = collector.ReferenceMap;
        m_Img_highlight = referenceMap[0] as UnityEngine.UI.Image;
        m_Obj_Lock = referenceMap[1] as GameObject;

        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;


        m_Img_highlight = null;
        m_Obj_Lock = null;
    }


#endregion

}
