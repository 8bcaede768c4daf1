/*
 * Wraps a Proto_BattleChar with display helpers: an element string, a ride-skin lookup and typed
 * flags.
 */
using cfg.Other;
using Newtonsoft.Json;
using UnityEngine;

public class BattleRoleData
{
    public Proto_BattleChar Char;
    string m_Attr;
    TbRidePetSkinConfig m_rideSkin;
    public bool LevelOneFlag;
    public int manorIcon;
    public void SetAttr()
    {
        // Each nonzero element adds a coloured tag with its value divided by ten; attrString stays
        // null until SetAttr runs.
        m_Attr = (Char.Earth > 0 ? 
        string.Format("<color=#6AE21B>地{0}</color>",Char.Earth / 10) :"") +

        (Char.Water > 0 ?
        string.Format("<color=#1BCDE2>水{0}</color>", Char.Water /10) : "") +

        (Char.Fire > 0 ?
        string.Format("<color=#C04453>火{0}</color>", (int)(Char.Fire / 10)) : "") +

        (Char.Wind > 0 ?
        string.Format("<color=#FFCD56>风{0}</color>", (int)(Char.Wind / 10)) : "");
    }
    public string attrString => m_Attr;
    public int RideSkinGrano
    {
        get
        {
            if(m_rideSkin == null)
            {
                // The config table is loaded on first use and cached; a skin id missing from it
                // gives 0.
                m_rideSkin = Manager<cfg.ConfigManager>.Instance.GetTbRidePetSkinConfig();
            }
            if (m_rideSkin.DataMap.ContainsKey(Char.RideSkin))
            {
                return m_rideSkin.DataMap[Char.RideSkin].Grano;
            }
            return 0;
        }
    }
    public BC_FLAG status {
        // Maps the raw Bcflag integer to BC_FLAG in both directions.
        get => (BC_FLAG)Char.Bcflag;
        set => Char.Bcflag = (int)value;
    }
    public string Category => Manager<PetManager>.Instance.GetTribe(Char.Categroy);
}
