/*
 * Value struct for one broadcast: speaker, text, channel, loop count and broadcast type. TextMove
 * reads talkCount as the number of scroll passes.
 */
using UnityEngine;

public struct BroadcastMsg
{
    public string talker; //说话人
    public string talkmsg; //内容
    public int talktype; //频道
    public int talkCount; //循环次数
    public int status; //广播类型

    public BroadcastMsg(string _talker, string _talkmsg, int _talktype, int _talkcount, int _status)
    {
        talker = _talker;
        talkmsg = _talkmsg;
        talktype = _talktype;
        talkCount = _talkcount;
        status = _status;
    }
}
