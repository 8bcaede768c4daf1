using System;

public class ChangeNameData
{
    /// <summary>
    /// 标题
    /// </summary>
    public string title;

    /// <summary>
    /// 显示的文字
    /// </summary>
    public string message;

    /// <summary>
    /// 取消按钮名称
    /// </summary>
    public string cancelname;

    /// <summary>
    /// 提交按钮名称
    /// </summary>
    public string submitname;

    /// <summary>
    /// 默认输入框文本
    /// </summary>
    public string defaultname;

    /// <summary>
    /// 确认操作
    /// </summary>
    public Action<string> _callback;

    /// <summary>
    /// 修改名称的类型
    /// </summary>
    public ChangeNameData.ChangeNameType type;

    /// <summary>
    /// 修改名称的类型
    /// </summary>
    public enum ChangeNameType
    {
        /// <summary>
        /// Members take implicit values 0 to 5, so inserting one shifts the values of every member
        /// after it.
        /// </summary>
        Player,                                                             //角色
        Pet,                                                                //宠物
        Stall,                                                              //摊位
        CustomName,                                                         //队伍名字修改
        BPName,                                                             //星座名字修改
        PVPSkyLadderName                                                    // 竞技台昵称修改
    }
}
