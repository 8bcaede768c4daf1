using System;

public class PetBpData
{
    /// <summary>
    /// 选择的玩家uid
    /// </summary>
    public string uid;
    /// <summary>
    /// 选择的宠物索引
    /// </summary>
    public int index;
}
/// <summary>
/// A pet is identified here by its owner's uid plus its index in that owner's list.
/// </summary>
public class OpenPetData
{
    public string uid;
    public int index;
}
public class SelectPetData
{
    /// <summary>
    /// 当前宠物在宠物列表的索引
    /// </summary>
    public int Index;
    /// <summary>
    /// 是否已被选择
    /// </summary>
    public bool IsSelected;
}
