/*
 * Shows one tooltip line built from a server tip message as TextMeshPro rich text.
 * InitGeneralObjects binds the prefab's objects by their position in the ReferenceCollector and
 * then creates the tween list. SetData picks a layout by the tip type and writes the finished
 * string into m_Txt_None. DOFade records each fade tween so that TweenKill or ClearGeneralObjects
 * can stop them together. ClearGeneralObjects kills every tween and sets the list to null, so
 * InitGeneralObjects must run again before DOFade or TweenKill are used.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

public class Com_Message : IUIGeneral
{
    #region Template

    /// <summary>
    /// Holds the fades started by DOFade so they can be killed as a group. OnInit creates it and
    /// OnClear sets it to null.
    /// </summary>
    private List<Tween> m_Tweens;
    public const string RESPATH = "assets/res/prefabs/ui/common/com_message.prefab";
    public ReferenceCollector collector;
    public GameObject m_Obj_None;
    public TMPro.TextMeshProUGUI m_Txt_None;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector rc = collectorObj.GetComponent<ReferenceCollector>();
        if (rc != null)
        {
            InitGeneralObjects(rc);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // The binding depends on the collector's order: index 0 must be the container GameObject
        // and index 1 the text. A mismatched type gives null through the as cast.
        Object[] objs = collector.ReferenceMap;

        m_Obj_None = objs[0] as GameObject;
        m_Txt_None = objs[1] as TMPro.TextMeshProUGUI;
        // Runs after the fields are bound, so the tween list exists before any DOFade call.
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        // Tweens are killed before the text reference is dropped, while they still target a live
        // component.
        OnClear();
        this.collector = null;

        m_Obj_None = null;
        m_Txt_None = null;
    }

    #endregion
    /// <summary>
    /// Builds the verb prefix for a name. Type 0 appends 获得 (gained), 1 appends 扣除 (deducted), 2
    /// appends 缺少 (lacking) and 3 appends 丢弃 (discarded); any other value returns an empty string.
    /// With messagetype set, indent and position tags are placed in front, so type 1 with name "A"
    /// gives "A扣除" or "&lt;indent=6px&gt;&lt;pos=58px&gt;A扣除".
    /// </summary>
    private string SetType(int type, bool messagetype, string name)
    {
        string str = "";
        switch (type)
        {
            case 0:
                if (messagetype)
                {
                    str = "<indent=6px><pos=58px>" + name + "获得";
                }
                else
                {
                    str = name + "获得";
                }
                break;
            case 1:
                if (messagetype)
                {
                    str = "<indent=6px><pos=58px>" + name + "扣除";
                }
                else
                {
                    str = name + "扣除";
                }
                break;
            case 2:
                if (messagetype)
                {
                    str = "<indent=6px><pos=58px>" + name + "缺少";
                }
                else
                {
                    str = name + "缺少";
                }
                break;
            case 3:
                if (messagetype)
                {
                    str = "<indent=6px><pos=58px>" + name + "丢弃";
                }
                else
                {
                    str = name + "丢弃";
                }
                break;
        }
        return str;
    }
    /// <summary>
    /// With flg true, each tween is stopped where it stands, since Kill(false) does not jump to the
    /// end. With flg false the tweens keep running but are no longer tracked. In both cases the
    /// list is emptied.
    /// </summary>
    public void TweenKill(bool flg)
    {
        if (flg)
        {
            for (int i = 0; i < m_Tweens.Count; i++)
            {
                m_Tweens[i].Kill(false);
            }
        }
        m_Tweens.Clear();
    }
    public void DOFade(float endValue, float duration)
    {
        // Animates only the text's alpha toward endValue over duration seconds, and keeps the
        // tween for later killing.
        m_Tweens.Add(m_Txt_None.DOFade(endValue, duration));
    }
    public void SetData(Proto_SC_ToolTip info, bool messagetype = false)
    {
        // When a local player uid is known, it replaces KUid in the message. The pet and skill
        // lookups below read data by KUid, so they then use the local player's data.
        if (!string.IsNullOrEmpty(PlayerDataHolder.MainPlayerUid)) { info.KUid = PlayerDataHolder.MainPlayerUid; }
        // The container is switched on for every message type, including types that no case
        // handles.
        m_Obj_None.SetActive(true);
        switch (info.Type)
        {
            case PROTO_MESSAGETIP_TYPE.PROTO_MESSAGETIP_TYPE_NONE:
                if (messagetype)
                {
                    // The messagetype tags shift the line to the right. ForceMeshUpdate(true,
                    // false) rebuilds the mesh at once, even if the object is inactive, so the
                    // text geometry matches the new string in this frame.
                    m_Txt_None.text = "<indent=6px><pos=58px>" + info.Message;
                    m_Txt_None.ForceMeshUpdate(true, false);
                }
                else
                {
                    m_Txt_None.text = info.Message;
                }
                m_Txt_None.color = Color.white;
                break;
            case PROTO_MESSAGETIP_TYPE.PROTO_MESSAGETIP_TYPE_ITEM:
                m_Txt_None.color = Color.white;
                m_Txt_None.text = "";
                // Icons are looked up by Grano as a string. On a hit, the text switches to the
                // item sprite atlas and inlines the sprite index, giving for example
                // "A获得<sprite=5><color=#90ec70>Sword</color>*3".
                if (Manager<ChatManager>.Instance.ItemAssetDic.ContainsKey(info.Item.Grano.ToString()))
                {
                    m_Txt_None.spriteAsset = Manager<ChatManager>.Instance.ItemAsset;
                    m_Txt_None.text = string.Format("{0}<sprite={1}><color=#90ec70>{2}</color>*{3}",
                                        SetType(info.Item.Operation, messagetype, info.Name),
                                        Manager<ChatManager>.Instance.ItemAssetDic[info.Item.Grano.ToString()],
                                        info.Item.Name,
                                        info.Item.Num);
                }
                else
                {
                    // Without an icon entry, the line keeps the same green name and *count but has
                    // no sprite.
                    m_Txt_None.text = string.Format("{0}<color=#90ec70>{1}</color>*{2}", SetType(info.Item.Operation, messagetype, info.Name), info.Item.Name, info.Item.Num);
                }
                if (messagetype)
                {
                    m_Txt_None.ForceMeshUpdate(true, false);
                }
                break;
            case PROTO_MESSAGETIP_TYPE.PROTO_MESSAGETIP_TYPE_PET:
                m_Txt_None.color = Color.white;
                m_Txt_None.text = "";
                // Pets follow the item pattern with their own atlas and dictionary, but no count
                // is shown.
                if (Manager<ChatManager>.Instance.PetAssetDic.ContainsKey(info.Pet.Grano.ToString()))
                {
                    m_Txt_None.spriteAsset = Manager<ChatManager>.Instance.PetAsset;
                    m_Txt_None.text = string.Format("{0}<sprite={1}><color=#90ec70>{2}</color>",
                                        SetType(info.Pet.Operation, messagetype, info.Name),
                                        Manager<ChatManager>.Instance.PetAssetDic[info.Pet.Grano.ToString()],
                                        info.Pet.Name);
                }
                else
                {
                    m_Txt_None.text = SetType(info.Pet.Operation, messagetype, info.Name) + "<color=#90ec70>" + info.Pet.Name + "</color>";
                }
                if (messagetype)
                {
                    m_Txt_None.ForceMeshUpdate(true, false);
                }
                break;
            case PROTO_MESSAGETIP_TYPE.PROTO_MESSAGETIP_TYPE_CURRENCY:
                m_Txt_None.color = Color.white;
                m_Txt_None.text = "";
                // Currency icons are keyed by the resource name that RoleManager returns for
                // Ctype, not by the enum value. The amount takes the place where other types show
                // a name.
                string resname = Manager<RoleManager>.Instance.GetCurrenyResName(info.Currency.Ctype);
                if (Manager<ChatManager>.Instance.OtherAssetDic.ContainsKey(resname))
                {
                    m_Txt_None.spriteAsset = Manager<ChatManager>.Instance.OtherAsset;
                    m_Txt_None.text = string.Format("{0}<sprite={1}><color=#90ec70>{2}</color>",
                                        SetType(info.Currency.Operation, messagetype, info.Name),
                                        Manager<ChatManager>.Instance.OtherAssetDic[resname],
                                        info.Currency.Num);
                }
                else
                {
                    m_Txt_None.text = string.Format("{0}<color=#90ec70>{1}</color>", SetType(info.Currency.Operation, messagetype, info.Name), info.Currency.Num);
                }
                if (messagetype)
                {
                    m_Txt_None.ForceMeshUpdate(true, false);
                }
                break;
            case PROTO_MESSAGETIP_TYPE.PROTO_MESSAGETIP_TYPE_EXP:
                m_Txt_None.color = Color.white;
                m_Txt_None.text = "";
                // Every experience line uses the shared atlas and its "exp" sprite entry, which is
                // appended after the amount.
                m_Txt_None.spriteAsset = Manager<ChatManager>.Instance.OtherAsset;
                string expstr = "";
                switch (info.Exp.Type)
                {
                    case PROTO_EXP_TYPE.PROTO_EXP_TYPE_PLAYER:
                        // An empty sender name falls back to 您 ("you").
                        string playerName = string.IsNullOrEmpty(info.Name) ? "您" : info.Name;
                        if (messagetype)
                        {
                            expstr = string.Format("<indent=6px><pos=58px>{0}获得<color=#90ec70>{1}</color>", playerName, info.Exp.Total);
                        }
                        else
                        {
                            expstr = string.Format("{0}获得<color=#90ec70>{1}</color>", playerName, info.Exp.Total);
                        }
                        expstr += string.Format("<sprite={0}>", Manager<ChatManager>.Instance.OtherAssetDic["exp"]);
                        // Ex is treated as the bonus part of Total, and the multiplier is Total
                        // divided by the base part. For example, Total 300 and Ex 150 give
                        // 300/150, shown as "[2.0倍经验]" with one decimal.
                        if (info.Exp.Ex > 0)
                        {
                            float nums = (float)info.Exp.Total / (float)(info.Exp.Total - info.Exp.Ex);
                            expstr += string.Format("[<color=#90ec70>{0:F1}</color>倍经验]", nums);
                        }
                        break;
                    case PROTO_EXP_TYPE.PROTO_EXP_TYPE_PET:
                        // The pet is chosen by its position Exp.Index in the pet list for KUid.
                        List<PetData> petData = PlayerDataHolder.GetPetDatasFromUid(info.KUid);
                        if (messagetype)
                        {
                            expstr = string.Format("<indent=6px><pos=58px><color=#90ec70>{0}</color>获得了<color=#90ec70>{1}</color>", petData[info.Exp.Index].data.Name, info.Exp.Total);
                        }
                        else
                        {
                            expstr = string.Format("<color=#90ec70>{0}</color>获得了<color=#90ec70>{1}</color>", petData[info.Exp.Index].data.Name, info.Exp.Total);
                        }
                        expstr += string.Format("<sprite={0}>", Manager<ChatManager>.Instance.OtherAssetDic["exp"]);
                        if (info.Exp.Ex > 0)
                        {
                            float nums = (float)info.Exp.Total / (float)(info.Exp.Total - info.Exp.Ex);
                            expstr += string.Format("[<color=#90ec70>{0:F1}</color>倍经验]", nums);
                        }
                        break;
                    case PROTO_EXP_TYPE.PROTO_EXP_TYPE_SKILL:
                        // Skills are looked up by Exp.Index as a dictionary key, not as a list
                        // position.
                        Dictionary<int, MagicData> magicDatas = PlayerDataHolder.GetMagicDatasFromUid(info.KUid);
                        if (messagetype)
                        {
                            expstr = string.Format("<indent=6px><pos=58px><color=#90ec70>{0}</color>获得了<color=#90ec70>{1}</color>", magicDatas[info.Exp.Index].name, info.Exp.Total);
                        }
                        else
                        {
                            expstr = string.Format("<color=#90ec70>{0}</color>获得了<color=#90ec70>{1}</color>", magicDatas[info.Exp.Index].name, info.Exp.Total);
                        }
                        expstr += string.Format("<sprite={0}>", Manager<ChatManager>.Instance.OtherAssetDic["exp"]);
                        if (info.Exp.Ex > 0)
                        {
                            float nums = (float)info.Exp.Total / (float)(info.Exp.Total - info.Exp.Ex);
                            expstr += string.Format("[<color=#90ec70>{0:F1}</color>倍经验]", nums);
                        }
                        break;
                }
                // An experience type that no case handles leaves expstr empty, so the text is
                // blanked.
                m_Txt_None.text = expstr;
                if (messagetype)
                {
                    m_Txt_None.ForceMeshUpdate(true, false);
                }
                break;
            case PROTO_MESSAGETIP_TYPE.PROTO_MESSAGETIP_TYPE_LEVELUP:
                // Unlike the other cases, this one does not clear the text first, so a
                // Levelup.Type that no case handles leaves the previous string showing.
                m_Txt_None.color = Color.white;
                switch (info.Levelup.Type)
                {
                    case PROTO_EXP_TYPE.PROTO_EXP_TYPE_PLAYER:
                        if (messagetype)
                        {
                            // The player's own level-up always reads 您 (your) and ignores
                            // info.Name.
                            m_Txt_None.text = string.Format("<indent=6px><pos=58px>您的等级提升到了<color=#90ec70>{0}</color>级", info.Levelup.Level);
                            m_Txt_None.ForceMeshUpdate(true, false);
                        }
                        else
                        {
                            m_Txt_None.text = string.Format("您的等级提升到了<color=#90ec70>{0}</color>级", info.Levelup.Level);
                        }
                        break;
                    case PROTO_EXP_TYPE.PROTO_EXP_TYPE_PET:
                        List<PetData> petData = PlayerDataHolder.GetPetDatasFromUid(info.KUid);
                        if (messagetype)
                        {
                            m_Txt_None.text = string.Format("<indent=6px><pos=58px><color=#90ec70>{0}</color>的等级提升到了<color=#90ec70>{1}</color>级", petData[info.Levelup.Index].data.Name, info.Levelup.Level);
                            m_Txt_None.ForceMeshUpdate(true, false);
                        }
                        else
                        {
                            m_Txt_None.text = string.Format("<color=#90ec70>{0}</color>的等级提升到了<color=#90ec70>{1}</color>级", petData[info.Levelup.Index].data.Name, info.Levelup.Level);
                        }
                        break;
                    case PROTO_EXP_TYPE.PROTO_EXP_TYPE_SKILL:
                        Dictionary<int, MagicData> magicDatas = PlayerDataHolder.GetMagicDatasFromUid(info.KUid);
                        if (messagetype)
                        {
                            m_Txt_None.text = string.Format("<indent=6px><pos=58px><color=#90ec70>{0}</color>的等级提升到了<color=#90ec70>{1}</color>级", magicDatas[info.Levelup.Index].name, info.Levelup.Level);
                            m_Txt_None.ForceMeshUpdate(true, false);
                        }
                        else
                        {
                            m_Txt_None.text = string.Format("<color=#90ec70>{0}</color>的等级提升到了<color=#90ec70>{1}</color>级", magicDatas[info.Levelup.Index].name, info.Levelup.Level);
                        }
                        break;
                }
                break;
        }
    }

    private void OnInit()
    {
        m_Tweens = new List<Tween>();
    }

    private void OnClear()
    {
        for (int i = 0; i < m_Tweens.Count; i++)
        {
            m_Tweens[i].Kill(false);
        }
        m_Tweens.Clear();
        // After this, m_Tweens is null until OnInit runs again through InitGeneralObjects.
        m_Tweens = null;
    }

}
