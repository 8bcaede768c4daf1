/// <summary>
/// Animation id and pixel offsets for a building cell. Default is all zeros.
/// </summary>
public struct BuildingAnimInfo
{
    /// <summary>
    /// 默认值，无瓦片怪
    /// </summary>
    public static BuildingAnimInfo Default = new BuildingAnimInfo()
    {
        animId = 0,
        offsetX = 0,
        offsetY = 0,
    };

    /// <summary>
    /// 是否有瓦片怪，id小于100000表示无
    /// </summary>
    public bool isValid => animId >= HotfixDef.ANI_ID_START;

    /// <summary>
    /// 动画ID
    /// </summary>
    public uint animId;

    /// <summary>
    /// 水平偏移
    /// </summary>
    public short offsetX;

    /// <summary>
    /// 竖直偏移
    /// </summary>
    public short offsetY;

}
