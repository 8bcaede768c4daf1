/// <summary>
/// 采集点可获得的物品
/// </summary>
public partial class Com_CollectionItem
{
    private void OnInit()
    {
    }

    private void OnClear()
    {
    }

    public void SetData(int itemId)
    {
        m_Com_Item.SetDataById(itemId, 1, false, false, true);
        var item = Manager<cfg.ConfigManager>.Instance.GetTbItemConfig().GetOrDefault(itemId);
        // An id missing from the item table shows an empty name, while the icon call above still
        // receives the id.
        m_Txt_Name.text = item != null ? item.Name : "";
    }
}
