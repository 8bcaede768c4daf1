/*
 * Runs a panel for sending a paid world broadcast message. InitGeneralObjects binds the widgets
 * from a ReferenceCollector and must run before OnShow. OnShow builds the slot array and the emoji
 * cache, hooks the buttons and fills up to four item slots from the acoustic config table.
 * Selecting a slot stores propId and sets the cost shown by m_Com_Money, which OnClickSend checks
 * before passing the typed text and propId to ChatManager. Emoji cells get one wrapper per
 * GameObject, cached until OnDestroy.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using cfg.Other;
using System;

public class ChatWorldPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/chatpanel/chatworldpanel.prefab";

    public string GetResPath()
    {
        return RESPATH;
    }

    public ReferenceCollector collector;
    public CustomButton m_Btn_BackGround;
    public CustomButton m_Btn_Close;
    public Com_StoreItem m_Com_PropItem1;
    public Com_StoreItem m_Com_PropItem2;
    public Com_StoreItem m_Com_PropItem3;
    public Com_StoreItem m_Com_PropItem4;
    public CustomButton m_Btn_Emoji;
    public GameObject m_Obj_Emoji;
    public Button m_Btn_CloseEmoji;
    public LoopGridScroll m_GRoll_Emoji;
    public TextMeshProUGUI m_Txt_Name;
    public Image m_Img_Box;
    public TextMeshProUGUI m_Txt_Preview;
    public TMP_InputField m_ITxt_Input;
    public TextMeshProUGUI m_Txt_Count;
    public CustomButton m_Btn_Send;
    public Com_Money m_Com_Money;
    public TextMeshProUGUI m_Txt_Title;

    /// <summary>
    /// Does nothing when the object has no ReferenceCollector, which leaves every field null.
    /// </summary>
    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        var tempCollector = collectorObj.GetComponent<ReferenceCollector>();
        if (tempCollector != null)
        {
            this.InitGeneralObjects(tempCollector);
        }
    }
    /// <summary>
    /// Fields are read from ReferenceMap by position, so indices 0 to 17 must follow the prefab's
    /// export order. An entry of the wrong type becomes null through `as` rather than throwing. The
    /// four store items and the money widget each get their own wrapper, initialised from their
    /// ExportUI entry.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
		
        var temp = collector.ReferenceMap;
        m_Btn_BackGround = temp[0] as CustomButton;
        m_Btn_Close = temp[1] as CustomButton;
        m_Com_PropItem1 = new Com_StoreItem();
        m_Com_PropItem1.InitGeneralObjects((temp[2] as ExportUI));
        m_Com_PropItem2 = new Com_StoreItem();
        m_Com_PropItem2.InitGeneralObjects((temp[3] as ExportUI));
        m_Com_PropItem3 = new Com_StoreItem();
        m_Com_PropItem3.InitGeneralObjects((temp[4] as ExportUI));
        m_Com_PropItem4 = new Com_StoreItem();
        m_Com_PropItem4.InitGeneralObjects((temp[5] as ExportUI));
        m_Btn_Emoji = temp[6] as CustomButton;
        m_Obj_Emoji = temp[7] as GameObject;
        m_Btn_CloseEmoji = temp[8] as Button;
        m_GRoll_Emoji = temp[9] as LoopGridScroll;
        m_Txt_Name = temp[10] as TextMeshProUGUI;
        m_Img_Box = temp[11] as Image;
        m_Txt_Preview = temp[12] as TextMeshProUGUI;
        m_ITxt_Input = temp[13] as TMP_InputField;
        m_Txt_Count = temp[14] as TextMeshProUGUI;
        m_Btn_Send = temp[15] as CustomButton;
        m_Com_Money = new Com_Money();
        m_Com_Money.InitGeneralObjects((temp[16] as ExportUI));
        m_Txt_Title = temp[17] as TextMeshProUGUI;
    }
    /// <summary>
    /// Nested wrappers are cleared before they are dropped, so calling this before
    /// InitGeneralObjects throws on the null store items.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Btn_BackGround = null;
        this.m_Btn_Close = null;
        this.m_Com_PropItem1.ClearGeneralObjects();
        this.m_Com_PropItem1 = null;
        this.m_Com_PropItem2.ClearGeneralObjects();
        this.m_Com_PropItem2 = null;
        this.m_Com_PropItem3.ClearGeneralObjects();
        this.m_Com_PropItem3 = null;
        this.m_Com_PropItem4.ClearGeneralObjects();
        this.m_Com_PropItem4 = null;
        this.m_Btn_Emoji = null;
        this.m_Obj_Emoji = null;
        this.m_Btn_CloseEmoji = null;
        this.m_GRoll_Emoji = null;
        this.m_Txt_Name = null;
        this.m_Img_Box = null;
        this.m_Txt_Preview = null;
        this.m_ITxt_Input = null;
        this.m_Txt_Count = null;
        this.m_Btn_Send = null;
        this.m_Com_Money.ClearGeneralObjects();
        this.m_Com_Money = null;
        this.m_Txt_Title = null;
    }
    
    #region 模板方法

    /// <summary>
    /// Places the panel on the Bottom layer, with None for both repel types.
    /// </summary>
    public ChatWorldPanel() : base(EUILayer.Bottom, EUIRepelType.None, EUIRepelType.None)
    {
    }

    protected override void OnShow()
    {
        // Array order is the order in which RefreshPropList matches slots to config rows.
        this.m_propItems = new Com_StoreItem[]
           {
                m_Com_PropItem1,
                m_Com_PropItem2,
                m_Com_PropItem3,
                m_Com_PropItem4,
           };
        m_EmojiPool = new Dictionary<int, Com_Emoji>();
        // RefreshPropList reads this list's Count and rows by index.
        this.acousticConfigs = Manager<cfg.ConfigManager>.Instance.GetTbAcousticConfig().DataList;
        this.m_Uid = PlayerDataHolder.MainPlayerUid;
        this.m_Btn_Send.onClick.AddListener(this.OnClickSend);
        this.m_Btn_CloseEmoji.onClick.AddListener(this.OnClickCloseEmojiCallback);
        this.m_Btn_Close.onClick.AddListener(this.Close);
        this.m_Btn_BackGround.onClick.AddListener(this.Close);


        // Both text fields start empty on every show.
        m_ITxt_Input.text = string.Empty;
        m_Txt_Preview.text = string.Empty;
        this.RefreshPropList();
    }


    protected override void OnDestroy()
    {
        this.m_Uid = "";
        // Relies on OnShow having created m_EmojiPool. Each cached emoji wrapper is cleared before
        // the dictionary is emptied and dropped.
        foreach (var item in m_EmojiPool)
        {
            item.Value.ClearGeneralObjects();
        }
        m_EmojiPool.Clear();
        m_EmojiPool = null;
    }
    #endregion

    private void OnInputChangedCallback(string value)
    {
        // The preview is four spaces, the player's name, a colon and the raw input, e.g. name N
        // and input "hi" give "    N: hi".
        this.m_Txt_Preview.text = "    " + PlayerDataHolder.playerData.name + ": " + value;
    }

    private void OnClickSend()
    {
        // Sending needs m_Com_Money.IsFlag. Otherwise the currency type and amount set by the
        // selected slot are passed to NotCurrencyTip.
        if (m_Com_Money.IsFlag)
        {
            // Input that contains the opening of a TextMeshPro color tag is rejected: the field is
            // cleared and the panel stays open without sending.
            if (m_ITxt_Input.text.IndexOf("<color=#") != -1)
            {
                Manager<NotifyManager>.Instance.Tip("请勿输入非法字符");
                m_ITxt_Input.text = "";
                return;
            }
            // propId is the Id stored by the last selected slot, and it stays 0 if no slot was
            // ever selected.
            Manager<ChatManager>.Instance.SendAcoustic(this.m_Uid, m_ITxt_Input.text, this.propId);
            this.Close();
        }
        else
        {
            Manager<NotifyManager>.Instance.NotCurrencyTip(m_Com_Money.m_Type, m_Com_Money.m_Num, this.m_Uid);
        }
    }

    /// <summary>
    /// Slot i shows config row i. Rows past the fourth are ignored and slots past the row count are
    /// hidden, e.g. two rows show slots 0 and 1 and hide slots 2 and 3.
    /// </summary>
    private void RefreshPropList()
    {
        
        for (int i = 0; i < this.m_propItems.Length; i++)
        {
            // The copy keeps each listener tied to its own slot, because a for-loop variable
            // captured by a closure is shared across iterations.
            int index  = i;
            if (index < this.acousticConfigs.Count)
            {
                var data = this.acousticConfigs[index];
                // The slot is hidden while its data and listener are replaced, then shown again.
                this.m_propItems[index].collector.gameObject.SetActive(false);
                this.m_propItems[index].SetChatWorldPropData(data);
                // RemoveAllListeners keeps repeated refreshes from stacking handlers on the same
                // toggle.
                this.m_propItems[index].toggle.onValueChanged.RemoveAllListeners();
                this.m_propItems[index].toggle.onValueChanged.AddListener(delegate (bool ison)
                {
                    // Selection requires data.SendCost to have at least one entry and ItemDic to
                    // contain data.ItemId, otherwise the indexers throw. The background sprite
                    // path is data.BgName plus ".png" under the big-image folder.
                    if (ison)
                    {
                        this.propId = data.Id;
                        this.m_Com_Money.SetData(PlayerDataHolder.MainPlayerUid, (PROTO_CURRENCY)data.SendCost[0].Id, (int)data.SendCost[0].Count, true, "#8E460F", "#FF7E56");
                        this.m_Txt_Count.text = string.Format("传音持续：<color=#E14E27>{0}秒</color>", data.LongTime);
                        this.m_Txt_Name.text = Manager<ItemManager>.Instance.ItemDic[data.ItemId].Secretname;
                        this.m_Img_Box.LoadSpriteFromProject("assets/res/art/ui/SpriteBG/UIBigImage/" + data.BgName + ".png");
                    }
                    // Runs on both select and deselect, so the name colour follows the toggle
                    // state.
                    this.m_propItems[index].SetNameColor(ison);
                });
                this.m_propItems[index].collector.gameObject.SetActive(true);
                // The first slot is selected by default.
                if(index == 0)
                {
                    this.m_propItems[index].toggle.IsOn = true;
                }
            }
            else
            {
                this.m_propItems[index].collector.gameObject.SetActive(false);
            }
        }
    }

    private void OnClickEmojiCallback()
    {
        // The grid gets one cell per glyph in ChatManager's emoji sprite asset.
        m_GRoll_Emoji.Load(Manager<ChatManager>.Instance.EmojiAsset.spriteGlyphTable.Count);
        m_Obj_Emoji.SetActive(true);
    }

    private void OnEMojiCellCallback(int index, GameObject _obj)
    {
        // Cells are keyed by GameObject instance id, so a recycled cell reuses its wrapper and
        // only its index and AddEmoji callback are refreshed.
        var ins_id = _obj.GetInstanceID();
        Com_Emoji obj;
        if(false == m_EmojiPool.ContainsKey(ins_id))
        {
            obj = new Com_Emoji();
            obj.InitGeneralObjects(_obj);
            m_EmojiPool.Add(ins_id, obj);
        }
        m_EmojiPool[ins_id].SetData(index, AddEmoji);
    }

    private void AddEmoji(string msg)
    {
        // An emoji string counts as its length divided by 11, rounded, and is checked against
        // MaxLength. For example, a 22-character string counts as 2, so it is appended only while
        // the text has at most 48 characters.
        var len = Mathf.RoundToInt(msg.Length / (float)11);
        if (this.m_ITxt_Input.text.Length + len <= MaxLength )
        {
            this.m_ITxt_Input.text += msg;
        }
        else
        {
            // Over the limit a tip is shown and nothing is appended.
            Manager<NotifyManager>.Instance.Tip("超过最大输入长度");
        }
    }

    private void OnClickCloseEmojiCallback()
    {
        m_Obj_Emoji.SetActive(false);
    }

    private Com_StoreItem[] m_propItems;
    private int propId;
    private List<AcousticConfig> acousticConfigs;
    private string m_Uid;
    private static int MaxLength = 50;

    /// <summary>
    /// Created in OnShow and emptied in OnDestroy.
    /// </summary>
    private Dictionary<int, Com_Emoji> m_EmojiPool;
}
