/*
 * One chat list entry that wraps a server talk or tooltip message with bubble side, sender
 * instance and time-record data.
 */
using System;
using Proto;

public class ChatMessageInfo
{
    public Proto_SC_TalkEx talk; // 正常聊天信息
    public int messagetype; // 左右气泡方向
    public Proto_SC_ToolTip tooltip; // 提示装备等信息
    public int instanceId; // 信息来自玩家Instanceid
    public int timeRecord; //上一次记录时间
    public bool isTimeRecordMessage; //是否是时间记录信息
    public string MinMsg;

    public Proto_AttachInfo Attach(int index)
    {
        // Returns null when the attachment list is null or index is past its end. talk must be
        // non-null and index non-negative.
        if (talk.Attach == null || index >= talk.Attach.Count)
        {
            return null;
        }

        return talk.Attach[index];
    }
}
