using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Com_BpPointInfo
/// </summary>
public class Com_BpPointInfo : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/roleinfopanel/com_bppointinfo.prefab";
    public ReferenceCollector collector;
    
    public TextMeshProUGUI m_Txt_NameText;
    public TextMeshProUGUI m_Txt_Value;
    public Image m_Img_JianTou;

    #region 内部方法

    public string GetResPath()
    {
        return RESPATH;
    }

    /// <summary>
    /// 用于通用控件显示脚本
    /// </summary>
    /// <param name="collectorObj"></param>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            this.InitGeneralObjects(collector);
        }
    }

	public void InitGeneralObjects(ReferenceCollector collector)
	{
        this.collector = collector;

        UnityEngine.Object[] objs = collector.ReferenceMap;

        // 默认顺序拖拽
	    m_Txt_NameText = objs[0] as TextMeshProUGUI;
	    m_Txt_Value = objs[1] as TextMeshProUGUI;
	    m_Img_JianTou = objs[2] as Image;
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        
        m_Txt_NameText = null;
        m_Txt_Value = null;
        m_Img_JianTou = null;
    }

    #endregion

    #region 控件变量赋值
    public string NameText
    {
        set => m_Txt_NameText.text = value;
    }

    public void SetValue(int value, int addValue = 0)
    {
        if (addValue == 0)
        {
            m_Txt_Value.text = value.ToString();
            m_Img_JianTou.gameObject.SetActive(false);
        }
        else if(addValue > 0)
        {
            m_Txt_Value.text = $"{value}<color=#77C200>+{addValue}</color>";
            m_Img_JianTou.LoadSpriteFromProject("assets/res/art/ui/atlastex/CommonResource/jt_lv.png");
            m_Img_JianTou.gameObject.SetActive(true);
        }
        else
        {
            m_Txt_Value.text = $"{value}<color=#E14E27>-{Math.Abs(addValue)}</color>";
            m_Img_JianTou.LoadSpriteFromProject("assets/res/art/ui/atlastex/CommonResource/jt_h.png");
            m_Img_JianTou.gameObject.SetActive(true);
        }
    }

    #endregion

    //此文件的特殊代码需要另起类文件编写，如需给此文件增加值、方法时，请先行修改模板文件！
    #region 附加方法

    private PlayerData m_playerData;

    private PetData m_petData;
    
    private BpAttrInfoType m_playerType;

    public void RefreshRoleValue(PlayerData data, BpAttrInfoType type)
    {
        m_playerData = data;
        m_playerType = type;
        int num = 0;
        int num2 = 0;
        int num3 = 0;
        int num5 = (Manager<PlayerManager>.Instance.HPNmu * 100) + (int)m_playerData.vital;
        int num6 = (Manager<PlayerManager>.Instance.ATKNum * 100) + (int)m_playerData.str;
        int num7 = (Manager<PlayerManager>.Instance.DEFNum * 100) + (int)m_playerData.tgh;
        int num8 = (Manager<PlayerManager>.Instance.DEXNum * 100) + (int)m_playerData.dex;
        int num9 = (Manager<PlayerManager>.Instance.MAGICNum * 100) + (int)m_playerData.magic;
        switch (m_playerType)
        {
            case BpAttrInfoType.HP:
                num3 = (int)Math.Floor(((((m_playerData.vital * 8) + (m_playerData.str * 2)) + (m_playerData.tgh * 3)) + (m_playerData.dex * 3) + m_playerData.magic) * 0.01 + 20);
                num2 = ((int)Math.Floor(((num5 * 8) + (num6 * 2) + (num7 * 3) + (num8 * 3) + num9) * 0.01 + 20)) - num3;
                num = m_playerData.maxHp + num2;
                break;
            case BpAttrInfoType.MP:
                num3 = (int)Math.Floor(((((m_playerData.vital) + (m_playerData.str * 2)) + (m_playerData.tgh * 2)) + (m_playerData.dex * 2) + (m_playerData.magic * 10)) * 0.01 + 20);
                num2 = ((int)Math.Floor((num5 + (num6 * 2) + (num7 * 2) + (num8 * 2) + (num9 * 10)) * 0.01 + 20)) - num3;
                num = m_playerData.maxMp + num2;
                break;
            case BpAttrInfoType.ATK:
                num3 = (int)Math.Floor(((((m_playerData.vital * 0.1) + (m_playerData.str * 2)) + (m_playerData.tgh * 0.2)) + (m_playerData.dex * 0.2) + (m_playerData.magic * 0.1)) * 0.01 + 20);
                num2 = ((int)Math.Floor(((num5 * 0.1) + (num6 * 2) + (num7 * 0.2) + (num8 * 0.2) + (num9 * 0.1)) * 0.01 + 20)) - num3;
                num = m_playerData.AttackPower + num2;
                break;
            case BpAttrInfoType.DEF:
                num3 = (int)Math.Floor(((((m_playerData.vital * 0.1) + (m_playerData.str * 0.2)) + (m_playerData.tgh * 2)) + (m_playerData.dex * 0.2) + (m_playerData.magic * 0.1)) * 0.01 + 20);
                num2 = ((int)Math.Floor(((num5 * 0.1) + (num6 * 0.2) + (num7 * 2) + (num8 * 0.2) + (num9 * 0.1)) * 0.01 + 20)) - num3;
                num = m_playerData.DefencePower + num2;
                break;
            case BpAttrInfoType.DEX:
                num3 = (int)Math.Floor(((((m_playerData.vital * 0.1) + (m_playerData.str * 0.2)) + (m_playerData.tgh * 0.2)) + (m_playerData.dex * 2) + (m_playerData.magic * 0.1)) * 0.01 + 20);
                num2 = ((int)Math.Floor(((num5 * 0.1) + (num6 * 0.2) + (num7 * 0.2) + (num8 * 2) + (num9 * 0.1)) * 0.01 + 20)) - num3;
                num = m_playerData.Agility + num2;
                break;
            case BpAttrInfoType.REPLAY:
                num3 = (int)Math.Floor(((((m_playerData.vital * 0.8) + (m_playerData.str * -0.1)) + (m_playerData.tgh * -0.1)) + (m_playerData.dex * 0.2) + (m_playerData.magic * -0.3)) * 0.01 + 100);
                num2 = ((int)Math.Floor(((num5 * 0.8) + (num6 * -0.1) + (num7 * -0.1) + (num8 * 0.2) + (num9 * -0.3)) * 0.01 + 100)) - num3;
                num = m_playerData.Recovery + num2;
                break;
            case BpAttrInfoType.SPIRIT:
                num3 = (int)Math.Floor(((((m_playerData.vital * -0.3) + (m_playerData.str * -0.1)) + (m_playerData.tgh * 0.2)) + (m_playerData.dex * -0.1) + (m_playerData.magic * 0.8)) * 0.01 + 100);
                num2 = ((int)Math.Floor(((num5 * -0.3) + (num6 * -0.1) + (num7 * 0.2) + (num8 * -0.1) + (num9 * 0.8)) * 0.01 + 100)) - num3;
                num = m_playerData.MagicPower + num2;
                break;
        }

        SetValue(num, num2);
    }

    public void RefreshPetValue(PetData data, BpAttrInfoType type)
    {
        m_petData = data;
        m_playerType = type;
        int num = 0;
        int num2 = 0;
        int num5 = (Manager<PlayerManager>.Instance.HPNmu * 100) + (int)this.m_petData.data.Vital;
        int num6 = (Manager<PlayerManager>.Instance.ATKNum * 100) + (int)this.m_petData.data.Atk;
        int num7 = (Manager<PlayerManager>.Instance.DEFNum * 100) + (int)this.m_petData.data.Def;
        int num8 = (Manager<PlayerManager>.Instance.DEXNum * 100) + (int)this.m_petData.data.Quick;
        int num9 = (Manager<PlayerManager>.Instance.MAGICNum * 100) + (int)this.m_petData.data.Magic;

        switch (this.m_playerType)
        {
            case BpAttrInfoType.HP:
                num = (int)Math.Floor(((this.m_petData.data.Vital * 8) + (this.m_petData.data.Atk * 2) + (this.m_petData.data.Def * 3) + (this.m_petData.data.Quick * 3) + this.m_petData.data.Magic) * 0.01 + 20);
                num2 = ((int)Math.Floor((((num5 * 8) + (num6 * 2) + (num7 * 3) + (num8 * 3) + num9)) * 0.01 + 20)) - num;
                break;
            case BpAttrInfoType.MP:
                num = (int)Math.Floor((this.m_petData.data.Vital + (this.m_petData.data.Atk * 2) + (this.m_petData.data.Def * 2) + (this.m_petData.data.Quick * 2) + (this.m_petData.data.Magic * 10)) * 0.01 + 20);
                num2 = ((int)Math.Floor(((num5 + (num6 * 2) + (num7 * 2) + (num8 * 2) + (num9 * 10))) * 0.01 + 20)) - num;
                break;
            case BpAttrInfoType.ATK:
                num = (int)Math.Floor(((this.m_petData.data.Vital * 0.2) + (this.m_petData.data.Atk * 2.7) + (this.m_petData.data.Def * 0.3) + (this.m_petData.data.Quick * 0.3) + (this.m_petData.data.Magic * 0.2)) * 0.01 + 20);
                num2 = ((int)Math.Floor((((num5 * 0.2) + (num6 * 2.7) + (num7 * 0.3) + (num8 * 0.3) + (num9 * 0.2))) * 0.01 + 20)) - num;
                break;
            case BpAttrInfoType.DEF:
                num = (int)Math.Floor(((this.m_petData.data.Vital * 0.2) + (this.m_petData.data.Atk * 0.3) + (this.m_petData.data.Def * 3) + (this.m_petData.data.Quick * 0.3) + (this.m_petData.data.Magic * 0.2)) * 0.01 + 20);
                num2 = ((int)Math.Floor((((num5 * 0.2) + (num6 * 0.3) + (num7 * 3) + (num8 * 0.3) + (num9 * 0.2))) * 0.01 + 20)) - num;
                break;
            case BpAttrInfoType.DEX:
                num = (int)Math.Floor(((this.m_petData.data.Vital * 0.1) + (this.m_petData.data.Atk * 0.2) + (this.m_petData.data.Def * 0.2) + (this.m_petData.data.Quick * 2) + (this.m_petData.data.Magic * 0.1)) * 0.01 + 20);
                num2 = ((int)Math.Floor((((num5 * 0.1) + (num6 * 0.2) + (num7 * 0.2) + (num8 * 2) + (num9 * 0.1))) * 0.01 + 20)) - num;
                break;
            case BpAttrInfoType.REPLAY:
                num = (int)Math.Floor(((this.m_petData.data.Vital * 0.8) + (this.m_petData.data.Atk * -0.1) + (this.m_petData.data.Def * -0.1) + (this.m_petData.data.Quick * 0.2) + (this.m_petData.data.Magic * -0.3)) * 0.01 + 100);
                num2 = ((int)Math.Floor((((num5 * 0.8) + (num6 * -0.1) + (num7 * -0.1) + (num8 * 0.2) + (num9 * -0.3))) * 0.01 + 100)) - num;
                break;
            case BpAttrInfoType.SPIRIT:
                num = (int)Math.Floor(((this.m_petData.data.Vital * -0.3) + (this.m_petData.data.Atk * -0.1) + (this.m_petData.data.Def * 0.2) + (this.m_petData.data.Quick * -0.1) + (this.m_petData.data.Magic * 0.8)) * 0.01 + 100);
                num2 = ((int)Math.Floor((((num5 * -0.3) + (num6 * -0.1) + (num7 * 0.2) + (num8 * -0.1) + (num9 * 0.8))) * 0.01 + 100)) - num;
                break;
        }

        SetValue(num, num2);
    }

    #endregion
}
