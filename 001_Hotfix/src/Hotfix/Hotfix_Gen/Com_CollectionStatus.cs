/// <summary>
/// 采集状态：当前页的采集是否进行中
/// </summary>
public partial class Com_CollectionStatus
{
    /// <summary>
    /// Indexed by page, so the page must be 0, 1 or 2.
    /// </summary>
    private readonly string[] m_Types = new string[] { "伐木", "采集", "挖掘" };

    private void OnInit()
    {
    }

    private void OnClear()
    {
    }

    public void Refresh(int page, bool isWorking)
    {
        m_Obj_Working.SetActive(isWorking);
        m_Obj_Idle.SetActive(!isWorking);
        // For example, page 2 shows 挖掘中 while working and 未挖掘 while idle.
        m_Txt_Status.text = isWorking ? m_Types[page] + "中" : "未" + m_Types[page];
    }
}
