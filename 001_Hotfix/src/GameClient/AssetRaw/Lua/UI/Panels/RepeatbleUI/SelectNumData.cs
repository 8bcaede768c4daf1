/*
 * A plain bag of fields with no logic, filled before the number-select panel opens. _callback
 * receives an int.
 */
using System;

/// <summary>
/// SelectNumPanel的打开参数（NotifyManager.ShowSelectNum填写）
/// </summary>
public class SelectNumData
{
    public string title;
    public string message;
    public string numtext;
    public int maxItemNum;
    public string cancelname;
    public string submitname;
    public Action<int> _callback;
    public string defaultnum;
}
