//characterSys.AttachViewToPos调用时的参数
public struct AttachDes
{
    public EAttachType type;

    public int offsetX;
    /// <summary>
    /// Each float copy holds its int offset scaled by 0.01, so 150 becomes 1.5; the constructor and
    /// setters update both members of each pair together.
    /// </summary>
    public float offsetXf;

    public int offsetY;
    public float offsetYf;

    public AttachDes(EAttachType attachType, int offsetX, int offsetY)
    {
        this.type = attachType;
        this.offsetX = offsetX;
        this.offsetXf = offsetX * 0.01f;
        this.offsetY = offsetY;
        this.offsetYf = offsetY * 0.01f;
    }

    public void SetOffsetX(int offsetX)
    {
        this.offsetX = offsetX;
        this.offsetXf = offsetX * 0.01f;
    }

    public void SetOffsetY(int offsetY)
    {
        this.offsetY = offsetY;
        this.offsetYf = offsetY * 0.01f;
    }
}
