using UnityEngine.UI;

/// <summary>
/// 带超链接与图片标签的文本（广播滚动文字所用）
/// </summary>
public class LinkImageText : Text
{
}
