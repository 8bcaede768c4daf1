/// <summary>
/// 说明按钮：点击后按ConfigId打开对应的说明
/// </summary>
public class TipsButton : CustomButton
{
    public int ConfigId;
}
