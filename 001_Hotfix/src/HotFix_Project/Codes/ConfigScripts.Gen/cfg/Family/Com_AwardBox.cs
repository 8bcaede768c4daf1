using SuperScrollView;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// UI组件 - Com_AwardBox
/// </summary>
public class Com_AwardBox : IUIGeneral
{
    /// <summary>
    /// 资源路径
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/familypanel/com_awardbox.prefab";
    /// <summary>
    /// 引用映射表
    /// </summary>
    public ReferenceCollector collector;
    /// <summary>
    /// 成员 - Com_Item
    /// </summary>
    public Com_Item m_Com_Item;
    /// <summary>
    /// 成员 - Img_Mask
    /// </summary>
    public Image m_Img_Mask;
    /// <summary>
    /// 成员 - Img_Lock
    /// </summary>
    public Image m_Img_Lock;
    /// <summary>
    /// 成员 - Txt_Award
    /// </summary>
    public TextMeshProUGUI m_Txt_Award;
    /// <summary>
    /// 获取资源路径
    /// </summary>
    public string GetResPath()
    {
        return RESPATH;
    }
    /// <summary>
    /// 初始化游戏对象
    /// </summary>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        // If the object has no ReferenceCollector, initialisation is skipped and every member
        // stays null.
        var tempCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (tempCollector != null)
        {
            this.InitGeneralObjects(tempCollector);
        }
    }
    /// <summary>
    /// 初始化游戏对象
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        // ReferenceMap is read by position, so the prefab's collector order must match these
        // slots: 0 item, 1 mask, 2 lock, 3 award text.
        this.collector = collector;
        var objs = collector.ReferenceMap;
        // The nested item gets its own Com_Item, initialised from the ExportUI in slot 0 rather
        // than cast directly.
        this.m_Com_Item = new Com_Item();
        var ui0 = objs[0] as ExportUI;
        this.m_Com_Item.InitGeneralObjects(ui0);
        this.m_Img_Mask = objs[1] as Image;
        this.m_Img_Lock = objs[2] as Image;
        this.m_Txt_Award = objs[3] as TextMeshProUGUI;
        

    }
    /// <summary>
    /// 清理游戏对象
    /// </summary>
    public void ClearGeneralObjects()
    {
        collector = null;
        // Valid only after InitGeneralObjects, because m_Com_Item is dereferenced here before it
        // is nulled.
        this.m_Com_Item.ClearGeneralObjects();
        this.m_Com_Item = null;
        this.m_Img_Mask = null;
        this.m_Img_Lock = null;
        this.m_Txt_Award = null;
        

    }
}
