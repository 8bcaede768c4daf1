/*
 * Leaderboard requests and their replies pass through this manager. SendGetRankingData stores the
 * request in LastRequest and sends it under LSSPROTO_RANKLIST_FUNC. The registered callback
 * decodes each Proto_SC_RankList reply and dispatches it on OnRankList together with LastRequest,
 * because the reply itself names no type or player. OnOpen and OnRankList exist only after OnInit,
 * so Init must run before anything subscribes. OpenLeaderboard records where the board was opened
 * from, notifies listeners, then opens LeaderboardPanel.
 */
using System.Text;
using Hotfix;
using Hotfix.Core;

/// <summary>
/// 排行榜管理类：打开排行榜、向服务器请求榜单(LSSPROTO_RANKLIST_FUNC)、把名次转成数字图字
/// </summary>
public class LeaderboardManager : Manager<LeaderboardManager>
{
    /// <summary>
    /// 榜单返回：发出的请求(类型、玩家Kuid)与服务器回的榜单
    /// </summary>
    public MEvent<Proto_CS_GetRank, Proto_SC_RankList> OnRankList = null;

    /// <summary>
    /// 打开排行榜事件：参数为是否从地图侧边栏打开(战斗菜单中打开为false)
    /// </summary>
    public MEvent<bool> OnOpen = null;

    /// <summary>
    /// 最近一次打开是否从地图侧边栏打开
    /// </summary>
    public bool OpenFromMap { get; private set; }

    /// <summary>
    /// 最近一次发出的榜单请求，榜单返回时带给界面(返回消息里没有类型和玩家)
    /// </summary>
    public Proto_CS_GetRank LastRequest { get; private set; }

    protected override void OnInit()
    {
        base.OnInit();
        OnRankList = MEvent<Proto_CS_GetRank, Proto_SC_RankList>.Create();
        OnOpen = MEvent<bool>.Create();
        // Every rank-list reply, whatever request caused it, arrives in OnRankListCallback.
        NetManager.Instance.Register(LSSPROTO.LSSPROTO_RANKLIST_FUNC, OnRankListCallback);
    }

    protected override void OnDisConnect()
    {
        // A reply that arrives after a disconnect is dispatched with a null request.
        LastRequest = null;
    }

    protected override void OnDestroy()
    {
        NetManager.Instance.Unregister(LSSPROTO.LSSPROTO_RANKLIST_FUNC);
        OnRankList.Destroy();
        OnRankList = null;
        OnOpen.Destroy();
        OnOpen = null;
        LastRequest = null;
    }

    private void OnRankListCallback(byte[] data)
    {
        Proto_SC_RankList msg = NetManager.ReadMsg<Proto_SC_RankList>(data);
        // Pairs the reply with the most recently sent request.
        OnRankList.Dispatch(LastRequest, msg);
    }

    /// <summary>
    /// 打开排行榜
    /// </summary>
    /// <param name="fromMap">从地图侧边栏打开为true，战斗菜单中打开为false</param>
    public void OpenLeaderboard(bool fromMap = true)
    {
        OpenFromMap = fromMap;
        OnOpen.Dispatch(fromMap);
        UIManager.GetUIPanel<LeaderboardPanel>().Open();
    }

    /// <summary>
    /// 请求榜单数据
    /// </summary>
    public void SendGetRankingData(Proto_CS_GetRank para)
    {
        LastRequest = para;
        NetManager.Instance.SendMessage(LSSPROTO.LSSPROTO_RANKLIST_FUNC, para);
    }

    /// <summary>
    /// 名次转成数字图字：每位数字一个&lt;sprite=N&gt;(名次文本的图字资源按0-9排列)
    /// </summary>
    public string ConvertNumberToSprite(int number)
    {
        string digits = number.ToString();
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < digits.Length; i++)
        {
            // Example: 105 gives <sprite=1><sprite=0><sprite=5>, with each digit character
            // appended as it is.
            sb.Append("<sprite=").Append(digits[i]).Append('>');
        }
        return sb.ToString();
    }
}
