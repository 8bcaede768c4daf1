/// <summary>
/// Wraps Proto_ItemData and exposes its boolean UseFlag as 1 or 0. Null data reads as 0. Setting
/// creates the data object if it is missing, and any value other than 1 stores false.
/// </summary>
public class ItemData
{
    public Proto_ItemData data;

    public int useFlag
    {
        get => this.data?.UseFlag ?? false ? 1 : 0;
        set
        {
            if (this.data == null)
            {
                this.data = new Proto_ItemData();
            }

            this.data.UseFlag = value == 1;
        }
    }

    public string damage;

    public int deadTargetFlag;

    public int score;
}
