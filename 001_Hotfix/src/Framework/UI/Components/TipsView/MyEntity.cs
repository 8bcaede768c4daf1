/// <summary>
/// Value struct holding an entity's type, name, avatar ID, level, head frame, a payload object and
/// an item type, all set through one constructor.
/// </summary>
public struct MyEntity
{
    public EntityType entityType;
    public string name;
    public uint avatarID;
    public int level;
    public int headFrame;
    public object objectData { get; set; }
    public int itemType;

    /// <summary>
    /// itemType is -1 when the caller leaves it out.
    /// </summary>
    public MyEntity(EntityType entityType, string name, uint avatarID, int level, int headFrame, object objectData, int itemType = -1)
    {
        this.entityType = entityType;
        this.name = name;
        this.avatarID = avatarID;
        this.objectData = objectData;
        this.level = level;
        this.headFrame = headFrame;
        this.itemType = itemType;
    }
}
