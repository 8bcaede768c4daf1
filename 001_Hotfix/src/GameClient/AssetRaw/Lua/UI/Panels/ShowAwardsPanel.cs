/*
 * Lists reward entries in a scroll view. Open stores the award list; OnShow clones the template
 * item under the scroll content once per entry and fills it as an item or a currency according to
 * its Tp. OnDestroy releases each clone's widget references and drops the dictionary. Clicking an
 * entry looks up its award by the captured index and, for items, shows the item template centered.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class ShowAwardsPanel : UIPanel, IUIGeneral
{ 
public const string RESPATH = "assets/res/prefabs/ui/panels/showawardspanel.prefab";

    public ReferenceCollector collector;
    /// <summary>
    /// Template entry; its collector's GameObject is cloned for each award.
    /// </summary>
    public Com_Item m_Com_Item;
    public ScrollRect m_URollv_AwardsList;
    public CustomButton m_Btn_Close;
    //控件变量

    private Dictionary<int, Com_Item> m_ItemDic;
    private List<Proto_AwardData> m_AwardsData;

	public  string GetResPath()
	{
		return RESPATH;
	}

	public  void InitGeneralObjects(GameObject collectorObj)
	{
		ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
		if(collector != null)
		{
			InitGeneralObjects(collector);
		}
	}

	public   void InitGeneralObjects(ReferenceCollector collector)
	{
        this.collector = collector;
		Object[] objs = collector.ReferenceMap;
		// The template is a nested component built from the ExportUI in slot 0.
		m_Com_Item = new Com_Item();
		m_Com_Item.InitGeneralObjects(objs[0] as ExportUI );
		this.m_URollv_AwardsList = objs[1] as ScrollRect;
		this.m_Btn_Close = objs[2] as CustomButton;
	}

	public   void ClearGeneralObjects()
	{
        this.collector = null;
		m_Com_Item.ClearGeneralObjects();
		m_Com_Item = null;
		this.m_URollv_AwardsList = null;
		this.m_Btn_Close = null;
	}

    public ShowAwardsPanel() : base(EUILayer.PopUp,
        EUIRepelType.None,
        EUIRepelType.None,
        0)
    {

    }

    /// <summary>
    /// 打开界面
    /// </summary>
    /// <param name="info">Info.</param>
    public void Open(List<Proto_AwardData> info)
    {
        // Must be set before Open, since OnShow iterates it and the click handler indexes into it.
        m_AwardsData = info;

        Open();
    }

    //固有方法。。。。。。。
    /// <summary>
    /// 显示刷新UI
    /// </summary>
    protected override void OnShow()
    {
        m_ItemDic = new Dictionary<int, Com_Item>();
        m_Btn_Close.onClick.AddListener(Close);
        for (int i = 0; i < m_AwardsData.Count; i++)
        {
            // Copies the loop variable so each click lambda captures its own index.
            int index = i;
            Com_Item com_Item;
            var data = m_AwardsData[i];
            if (m_ItemDic.ContainsKey(index))
            {
                com_Item = m_ItemDic[index];
            }
            else
            {
                com_Item = new Com_Item();
                GameObject go = GameObject.Instantiate(m_Com_Item.collector.gameObject, m_URollv_AwardsList.content);
                com_Item.InitGeneralObjects(go);
                com_Item.m_Button.onClick.AddListener(() => { OnClickItem(index); });
                // The clone is switched on after its widgets are bound.
                com_Item.collector.gameObject.SetActive(true);
                m_ItemDic.Add(index, com_Item);
            }
            
            // Tp 1 fills the entry by item id and count, Tp 3 as a currency; any other Tp leaves
            // the clone as copied from the template.
            if (data.Tp == 1)
            {
                com_Item.SetDataById(data.Id,data.Count,true,false,true);
            }
            else if (data.Tp == 3)
            {
                com_Item.SetCurrencyData((PROTO_CURRENCY)data.Id, data.Count);
            }
            
        }

    }

    /// <summary>
    /// 界面关闭时
    /// </summary>
    protected override void OnDestroy()
    {
        // Releases each clone's references, then clears and nulls the dictionary for the next
        // OnShow.
        var its = m_ItemDic.Values;
        foreach (var it in its)
        {
            it.ClearGeneralObjects();
        }
        m_ItemDic.Clear();
        m_ItemDic = null;
    }

    private void OnClickItem(int index)
    {
        // Only Tp 1 entries react to a click; the template is shown centered with all anchors at
        // 0.5.
        var data = m_AwardsData[index];
        if (data.Tp == 1)
        {
            Manager<ItemManager>.Instance.ShowItemTemplate(data.Id, Vector2.zero, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), null, false);
        }
    }
}
