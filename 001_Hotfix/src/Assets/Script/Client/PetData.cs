/*
 * Wraps a Proto_PetInfo. It reports a pet as perfect when all five current base stats reach their
 * maximums, and decodes three bitmask fields into 1-based personality ids.
 */
using System.Collections.Generic;

public class PetData
{
    public Proto_PetInfo data;

    public short useFlag;
    public bool isPrefectPet
    {
        get
        {
            var flag = false;
            // Null data gives false.
            if (this.data != null)
                if (this.data.Nowvitalbase >= this.data.Maxvitalbase &&
                    this.data.Nowstrbase >= this.data.Maxstrbase &&
                    this.data.Nowtghbase >= this.data.Maxtghbase &&
                    this.data.Nowquickbase >= this.data.Maxquickbase &&
                    this.data.Nowmagicbase >= this.data.Maxmagicbase)
                    flag = true;
            return flag;
        }
    }

    public List<int> PetPresonality
    {
        get
        {
            var petPresonality = new List<int>();
            var arry = Manager<PetManager>.Instance.PetPresonality;
            // The upper bound comes from the count in PetManager's list. Ids 1–31 map to bits 0–30
            // of Entry1, 32–62 to Entry2, and 63–93 to Entry3. Ids above 93 are never added. For
            // example, id 33 checks mask 0x2 in Entry2.
            for (var i = 1; i <= arry.Count; i++)
            {
                if (i <= 31)
                {
                    uint nowBit = 0x1u << (i - 1);
                    if ((this.data.Entry1 & nowBit) != 0)
                    {
                        petPresonality.Add(i);
                    }
                }
                else if (i <= 62)
                {
                    uint nowBit = 0x1u << (i - 32);
                    if ((this.data.Entry2 & nowBit) != 0)
                    {
                        petPresonality.Add(i);
                    }
                }
                else if (i <= 93)
                {
                    uint nowBit = 0x1u << (i - 63);
                    if ((this.data.Entry3 & nowBit) != 0)
                    {
                        petPresonality.Add(i);
                    }
                }
            }

            return petPresonality;
        }
    }
}

public class PetSkillData
{
    public short useFlag;
    public int index;

    public short techId;

    public short field;

    public short target;

    public string name;

    public int icon;

    public int forcepoint;

    public string memo;

    public int level;

    public int skillId;
}
