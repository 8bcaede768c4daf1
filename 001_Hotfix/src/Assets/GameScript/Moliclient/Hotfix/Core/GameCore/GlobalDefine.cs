using System.Text;

/// <summary>
/// 全局定义
/// </summary>
public static class GlobalDefine
{
    public static readonly Encoding UTF8 = new UTF8Encoding(false);
}
