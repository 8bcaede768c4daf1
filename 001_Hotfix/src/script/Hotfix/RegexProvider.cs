/*
 * Patterns are built once and shared; with no options set, matching is case-sensitive, so
 * "{Player}" does not match.
 */
using System.Text.RegularExpressions;

/// <summary>
/// 聊天消息里的附件占位符（ChatManager.formatMessage 按顺序逐类替换成带 link 的富文本）。
/// 物品/宠物与输入框里插入的写法一致："[名字]"，第 1 组为名字；
/// 其余附件（玩家、任务、队伍、观战、家族、链接）由服务器在文本中以 "{类型}" 占位，显示名取自附件本身。
/// </summary>
public static class RegexProvider
{
    /// <summary>
    /// Lazy .+? ends at the first ], so "[a][b]" yields two matches, a and b.
    /// </summary>
    public static readonly Regex chatItemRegex = new Regex(@"\[(.+?)\]");
    public static readonly Regex chatPlayerRegex = new Regex(@"\{player\}");
    public static readonly Regex chatTaskRegex = new Regex(@"\{task\}");
    public static readonly Regex chatTeamRegex = new Regex(@"\{team\}");
    public static readonly Regex chatWatchRegex = new Regex(@"\{watch\}");
    public static readonly Regex chatFamilyRegex = new Regex(@"\{family\}");
    public static readonly Regex chatURLRegex = new Regex(@"\{url\}");
}
