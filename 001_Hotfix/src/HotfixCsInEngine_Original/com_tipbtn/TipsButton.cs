/// <summary>
/// 说明按钮：挂在Com_TipBtn上，ConfigId是点击后TipsPanel显示的说明配置编号
/// </summary>
public class TipsButton : CustomButton
{
    public int ConfigId;

    public void RemoveClickListener()
    {
        // Clears the click handler by passing null to the inherited SetClickListener.
        SetClickListener(null);
    }
}
