/*
 * Confirmation popup shown before a pet is reset, displaying the pet name, a cost amount and a
 * cost icon. Open stores these values together with a callback and a cost type, then shows the
 * panel. OnShow wires the confirm, cancel and close buttons, fills the texts and picks the icon by
 * type. Confirm runs the callback, records the toggle state into PlayerDataHolder, and closes.
 * Cancel and close only close. OnDestroy drops the callback.
 */
using System;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using cfg;

public class PetResetConfirmPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/petmainpanel/petresetconfirmpanel.prefab";

    #region UI

    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_Title;
    public TextMeshProUGUI m_Txt_Name;
    public CustomButton m_Btn_Close;
    public Image m_Img_Icon;
    public TextMeshProUGUI m_Txt_Num;
    public Toggle m_Tog_Select;
    public CustomButton m_Btn_Cancel;
    public CustomButton m_Btn_Confirm;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var comp = collectorObj.GetComponent<ReferenceCollector>();
        if (comp != null)
        {
            InitGeneralObjects(comp);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        // Indices 0 to 7 must follow the prefab's ReferenceCollector order; a mismatched entry
        // becomes null.
        m_Txt_Title = objs[0] as TextMeshProUGUI;
        m_Txt_Name = objs[1] as TextMeshProUGUI;
        m_Btn_Close = objs[2] as CustomButton;
        m_Img_Icon = objs[3] as Image;
        m_Txt_Num = objs[4] as TextMeshProUGUI;
        m_Tog_Select = objs[5] as Toggle;
        m_Btn_Cancel = objs[6] as CustomButton;
        m_Btn_Confirm = objs[7] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Txt_Title = null;
        m_Txt_Name = null;
        m_Btn_Close = null;
        m_Img_Icon = null;
        m_Txt_Num = null;
        m_Tog_Select = null;
        m_Btn_Cancel = null;
        m_Btn_Confirm = null;
    }

    public PetResetConfirmPanel() : base(EUILayer.Bottom)
    {

    }

    #endregion

    private Action m_ConfirmCallback;
    private string m_Name;
    private int m_Num;
    private int m_Type;
    private int m_ItemId;

    /// <summary>
    /// itemid is read only when type is 1, and it defaults to -1 for the other cost types.
    /// </summary>
    public void Open(string name, int num, Action _callback, int type, int itemid = -1)
    {
        m_ConfirmCallback = _callback;
        m_Name = name;
        m_Num = num;
        m_Type = type;
        m_ItemId = itemid;
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_Confirm.onClick.AddListener(OnSubmit);
        m_Btn_Cancel.onClick.AddListener(OnCancel);
        m_Btn_Close.onClick.AddListener(OnClickClose);

        // The pet name is wrapped in a TextMeshPro color tag inside the fixed prompt.
        m_Txt_Name.text = "是否确定对【" + "<color=#3AE84A>" + m_Name + "</color>" + "】进行洗档";
        m_Txt_Num.text = m_Num.ToString();
        // Type 0 and type 2 load fixed sprites, type 1 uses the item config. Any other type leaves
        // the icon showing whatever it had before.
        if (m_Type == 0)
        {
            //钻石
            m_Img_Icon.LoadSpriteFromProject("assets/res/art/ui/atlastex/commoniconresource/diamond.png");
        }
        else if (m_Type == 1)
        {
            //宝珠
            var configItem = Manager<ConfigManager>.Instance.GetTbItemConfig().GetOrDefault(m_ItemId);
            // If the config lookup for m_ItemId gives null, the icon is left unchanged instead of
            // being loaded.
            if (configItem != null)
            {
                // The config's Imagenumber is cast to uint for the item manager's sprite loader.
                Manager<ItemManager>.Instance.LoadSprite(m_Img_Icon, (uint)configItem.Imagenumber, true);
            }
        }
        else if (m_Type == 2)
        {
            //元宝
            m_Img_Icon.LoadSpriteFromProject("assets/res/art/ui/atlastex/commoniconresource/coin.png");
        }
    }

    protected override void OnDestroy()
    {
        m_ConfirmCallback = null;
    }

    private void OnClickBack()
    {
        OnClickClose();
    }

    private void OnClickClose()
    {
        Close();
    }

    private void OnSubmit()
    {
        // The callback runs before the flag is written, so it still sees the earlier
        // ResetPetTipFlag value. A missing callback is skipped.
        m_ConfirmCallback?.Invoke();
        // The flag is only ever set to true here; leaving the toggle off does not clear an earlier
        // true.
        if (m_Tog_Select.isOn)
        {
            PlayerDataHolder.ResetPetTipFlag = true;
        }
        Close();
    }

    private void OnCancel()
    {
        Close();
    }
}
