/*
 * Data shapes for a notice list: a state, a message and an array of notice entries with type,
 * title, banner and text.
 */
using UnityEngine;
public class NoticeInfomation
{
    public int type { get; set; }
    public string title { get; set; }
    public string bannerName { get; set; } // 圖片名稱 
    public string information { get; set; }
    public string content { get; set; }
}
public class NoticeList
{
    public int state;
    public string msg;
    public NoticeInfomation[] noticeVOList { get; set; }
}
