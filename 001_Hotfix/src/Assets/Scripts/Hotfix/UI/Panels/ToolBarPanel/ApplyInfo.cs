/*
 * Holds one incoming request: the requesting player, its type, the prompt text derived from that
 * type, and optional accept and decline callbacks. The timer and index fields are not set here and
 * are left for the code that queues the request.
 */
using System;

/// <summary>
/// 一条申请（交易、组队、好友、庄园比武）：ApplyConfirmPanel按申请人与类型排队显示，倒计时结束前可同意或拒绝
/// </summary>
public class ApplyInfo
{
    public Proto_PlayerInfo m_player;
    public APPLY_TYPE m_Type;
    public string m_Text;
    public Action m_ActionSure;
    public Action m_ActionCancel;
    public Timer m_Timer;
    public int index;

    public ApplyInfo(Proto_PlayerInfo player, APPLY_TYPE type, Action actionSure = null, Action actionCancel = null)
    {
        m_player = player;
        m_Type = type;
        m_Text = GetText(type);
        m_ActionSure = actionSure;
        m_ActionCancel = actionCancel;
    }

    /// <summary>
    /// Builds a player record carrying only the uid, with both callbacks left null.
    /// </summary>
    public ApplyInfo(string uid, APPLY_TYPE type) : this(new Proto_PlayerInfo { Uid = uid }, type)
    {
    }

    private static string GetText(APPLY_TYPE type)
    {
        switch (type)
        {
            case APPLY_TYPE.TRADE: return "请求与你交易";
            case APPLY_TYPE.TEAM_APPLY: return "申请加入队伍";
            case APPLY_TYPE.TEAM_INVITE: return "邀请你加入队伍";
            case APPLY_TYPE.FRIEND: return "请求添加你为好友";
            case APPLY_TYPE.FAMILY_BATTLE: return "申请庄园比武";
            case APPLY_TYPE.FAMILY_BATTLE_INVITE: return "邀请你参加庄园比武";
        }
        // Types not listed above get an empty prompt, so the shown text is blank rather than an
        // error.
        return string.Empty;
    }
}
