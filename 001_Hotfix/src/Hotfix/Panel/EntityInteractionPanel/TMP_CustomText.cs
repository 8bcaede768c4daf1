using TMPro;

/// <summary>
/// 交互面板上的名字文字
/// </summary>
public class TMP_CustomText : TextMeshProUGUI
{
}
