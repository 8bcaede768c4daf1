/*
 * Fills one collection-menu entry from the server's area message.
 */
using Cscmsg;

/// <summary>
/// 采集菜单：伐木/采集/挖掘
/// </summary>
public partial class Com_CollectionMenu
{
    public CustomToggle Toggle;

    private void OnInit()
    {
        // The toggle sits on the collector's own object.
        Toggle = collector.GetComponent<CustomToggle>();
    }

    private void OnClear()
    {
        Toggle = null;
    }

    public void SetData(Proto_SC_AREA info, int index, string[] types)
    {
        m_Txt_Name.text = types[index];
        m_Txt_Level.text = $"Lv.{info.Level[index]}";
        // Flg counts from 1: Flg 2 marks index 1 as working, and Flg 0 marks no entry.
        m_Obj_Working.SetActive(info.Flg - 1 == index);
    }
}
