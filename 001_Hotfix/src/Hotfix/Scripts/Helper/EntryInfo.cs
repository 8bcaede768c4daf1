/// <summary>
/// Plain data record of public fields with no logic or checks; flg holds one BC_FLAG value.
/// </summary>
public class EntryInfo
{
    public int index;
    public string name;
    public int baseimageNo;
    public int lv;
    public int hp;
    public int maxhp;
    public int mp;
    public int maxmp;
    public BC_FLAG flg;
    public int halo;
}
