/*
 * Fills a two-text stat row with a label and a number. One SetData overload takes a stat label and
 * a player uid, looks the player up through PlayerDataHolder, and chooses which stat field to show
 * by matching the label against a fixed set of attribute names. The other overload writes the
 * label and the number directly. InitGeneralObjects must run first, because both overloads write
 * to the two text fields it takes from the collector's ReferenceMap.
 */
using TMPro;
using UnityEngine;


public class Com_attrs : IUIGeneral {
    public const string RESPATH = "assets/res/prefabs/ui/panels/backpackpanel/com_attrs.prefab";

    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_text;
    public TextMeshProUGUI m_Txt_num;

    public string GetResPath() {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj) {
        var col = collectorObj.GetComponent<ReferenceCollector>();
        if (col != null) {
            InitGeneralObjects(col);
        }
    }

    /// <summary>
    /// Slot 0 holds the label text and slot 1 the number text.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector) {
        this.collector = collector;
        UnityEngine.Object[] array = collector.ReferenceMap;
        m_Txt_text = array[0] as TextMeshProUGUI;
        m_Txt_num = array[1] as TextMeshProUGUI;
    }

    public void ClearGeneralObjects() {
        this.collector = null;
        m_Txt_text = null;
        m_Txt_num = null;
    }

    /// <summary>
    /// The label is written before the lookup and is kept even when it matches no case; in that
    /// case m_Txt_num keeps whatever it showed before. Each case converts a single field of the
    /// looked-up player data with ToString.
    /// </summary>
    public void SetData(string attname, string uid) {
        m_Txt_text.text = attname;
        var playerData = PlayerDataHolder.GetPlayerFromUid(uid);
        switch (attname) {
            case "攻击":
                m_Txt_num.text = playerData.AttackPower.ToString();
                break;
            case "防御":
                m_Txt_num.text = playerData.DefencePower.ToString();
                break;
            case "敏捷":
                m_Txt_num.text = playerData.Agility.ToString();
                break;
            case "回复":
                m_Txt_num.text = playerData.Recovery.ToString();
                break;
            case "精神":
                m_Txt_num.text = playerData.MagicPower.ToString();
                break;
            case "魔攻":
                m_Txt_num.text = playerData.magicStr.ToString();
                break;
            case "生命":
                m_Txt_num.text = playerData.maxHp.ToString();
                break;
            case "魔量":
                m_Txt_num.text = playerData.maxMp.ToString();
                break;
            case "必杀":
                m_Txt_num.text = playerData.ModCritical.ToString();
                break;
            case "反击":
                m_Txt_num.text = playerData.ModCounter.ToString();
                break;
            case "命中":
                m_Txt_num.text = playerData.ModHitRate.ToString();
                break;
            case "闪躲":
                m_Txt_num.text = playerData.ModAvoid.ToString();
                break;
            case "中毒":
                m_Txt_num.text = playerData.Poison.ToString();
                break;
            case "昏睡":
                m_Txt_num.text = playerData.Sleep.ToString();
                break;
            case "石化":
                m_Txt_num.text = playerData.Stone.ToString();
                break;
            case "醉酒":
                m_Txt_num.text = playerData.Drunk.ToString();
                break;
            case "混乱":
                m_Txt_num.text = playerData.Confusion.ToString();
                break;
            case "遗忘":
                m_Txt_num.text = playerData.Amnesia.ToString();
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// For callers that already hold the value, so no player lookup is made.
    /// </summary>
    public void SetData(string name, int num) {
        m_Txt_text.text = name;
        m_Txt_num.text = num.ToString();
    }

}
