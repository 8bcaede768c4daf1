using UnityEngine.UI;

/// <summary>
/// 实体头顶(HUD)上显示的图片，如聊天气泡里的表情
/// </summary>
public class HudImage : Image
{
}
