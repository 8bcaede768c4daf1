using UnityEngine.UI;

/// <summary>
/// 项目自定义的UGUI文字组件（Com_ItemInfoInStore的m_UTxt_Rate）
/// </summary>
public class CustomText : Text
{
}
