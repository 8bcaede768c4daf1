/// <summary>
/// 字符串转换扩展
/// </summary>
public static class HexStringExtensions
{
    /// <summary>十进制字符串转int，不能转换时返回defaultValue</summary>
    public static int ToInt(this string str, int defaultValue = 0)
    {
        // TryParse also fails on null, whitespace and out-of-range text, so "abc" or "3000000000"
        // yields defaultValue.
        return int.TryParse(str, out int value) ? value : defaultValue;
    }

    /// <summary>十进制字符串转uint，不能转换时返回defaultValue</summary>
    public static uint ToUInt(this string str, uint defaultValue = 0)
    {
        // Negative text such as "-1" does not parse as uint and returns defaultValue.
        return uint.TryParse(str, out uint value) ? value : defaultValue;
    }
}
