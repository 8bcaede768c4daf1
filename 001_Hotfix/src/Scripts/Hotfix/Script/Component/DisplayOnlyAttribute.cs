using UnityEngine;

/// <summary>
/// 检视面板中只显示、不可编辑的字段
/// </summary>
public class DisplayOnlyAttribute : PropertyAttribute
{
}
