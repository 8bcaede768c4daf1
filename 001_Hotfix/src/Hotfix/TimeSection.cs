/// <summary>
/// 游戏内时间段(GameInnerTime.GetGameTimeSection)；TimeSection_前缀的名字是同一时间段的另一写法
/// </summary>
public enum TimeSection
{
    Night = 0,
    Morning = 1,
    Noon = 2,
    Evening = 3,

    /// <summary>
    /// The aliases share values, so ToString may give either name for the same value.
    /// </summary>
    TimeSection_Dawn = Night,
    TimeSection_Morning = Morning,
    TimeSection_Noon = Noon,
    TimeSection_Dusk = Evening,
}
