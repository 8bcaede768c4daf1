/*
 * Shows a payment confirmation popup for one recharge item and, once the server answers, a QR code
 * for paying it. Open checks that the ID passed in matches RechargeManager's current
 * RechargeTipData and stores the available payment platforms, keyed by platform key with display
 * names as values. OnShow reads the recharge base config, fills the platform dropdown and picks
 * one Show* layout from the data's type. Confirm sends a fixed-item or custom-amount recharge
 * request. ShowPayCode is then called from outside to switch to the QR view. From there the QR
 * area can be captured and saved to the gallery, which closes the panel.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 充值确认界面
/// </summary>
public class RechargeTipPanel : UIPanel, IUIGeneral
{
    #region 常量
    /// <summary>
    /// 资源路径
    /// </summary>
    public const string RESPATH = "assets/res/prefabs/ui/panels/rechargepanel/rechargetippanel.prefab";

    #endregion

    #region 成员变量
    /// <summary>
    /// 获得的对象
    /// </summary>
    public ReferenceCollector collector;
    /// <summary>
    /// 关闭界面按钮
    /// </summary>
    public CustomButton m_Btn_CloseEx;
    /// <summary>
    /// 方式节点
    /// </summary>
    public GameObject m_Obj_Way;
    /// <summary>
    /// 商品类型标题
    /// </summary>
    public TextMeshProUGUI m_Txt_CommodityWay;
    /// <summary>
    /// 商品内容
    /// </summary>
    public TextMeshProUGUI m_Txt_Commodity;
    /// <summary>
    /// 商品数量输入框
    /// </summary>
    public TMP_InputField m_ITxt_Commodity;
    /// <summary>
    /// 商品图标
    /// </summary>
    public Image m_Img_Commodity;
    /// <summary>
    /// 充值金额
    /// </summary>
    public TextMeshProUGUI m_Txt_Money;
    /// <summary>
    /// 充值金额输入框
    /// </summary>
    public TMP_InputField m_ITxt_Money;
    /// <summary>
    /// 金额图标
    /// </summary>
    public Image m_Img_Money;
    /// <summary>
    /// 支付方式
    /// </summary>
    public TMP_CustomDropdown m_Drd_PayWay;
    /// <summary>
    /// 提示
    /// </summary>
    public TextMeshProUGUI m_Txt_Tip;
    /// <summary>
    /// 确认按钮
    /// </summary>
    public CustomButton m_Btn_Confirm;
    /// <summary>
    /// 二维码界面
    /// </summary>
    public GameObject m_Obj_PayCode;
    /// <summary>
    /// 支付金额
    /// </summary>
    public TextMeshProUGUI m_Txt_PayMoney;
    /// <summary>
    /// 支付金额图标
    /// </summary>
    public Image m_Img_PayMoney;
    /// <summary>
    /// 订单号
    /// </summary>
    public TextMeshProUGUI m_Txt_CommodityCode;
    /// <summary>
    /// 二维码
    /// </summary>
    public RawImage m_RImg_PayCode;
    /// <summary>
    /// 扫描提示语
    /// </summary>
    public TextMeshProUGUI m_Txt_PayMessage;
    /// <summary>
    /// 保存二维码
    /// </summary>
    public CustomButton m_Btn_SaveCode;
    #endregion

    #region 实例消息
    /// <summary>
    /// 充值数据
    /// </summary>
    private RechargeTip m_Data;
    /// <summary>
    /// 可用支付平台
    /// </summary>
    private Dictionary<string, string> m_canPlatsDic;
    /// <summary>
    /// 当前支付平台
    /// </summary>
    private string m_plat;
    /// <summary>
    /// 自定义数量
    /// </summary>
    private int m_customMoney;
    /// <summary>
    /// 最低充值数量
    /// </summary>
    private int m_minMoney;
    /// <summary>
    /// 最大充值数量
    /// </summary>
    private int m_maxMoney;
    /// <summary>
    /// 充值基础配置
    /// </summary>
    private cfg.Other.TbRechargeBaseConfig m_baseConfig;
    #endregion

    #region 功能函数
    /// <summary>
    /// 获得面板资源地址
    /// </summary>
    /// <returns>UI面板资源地址</returns>
    public string GetResPath() { return RESPATH; }
    /// <summary>
    /// 初始化UI控件
    /// </summary>
    /// <param name="collectorObj">挂在UI预制体上的ReferenceCollector脚本</param>
    public void InitGeneralObjects(GameObject collectorObj)
    {
        // When the object has no ReferenceCollector, nothing is assigned and every control field
        // stays as it was.
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }
    /// <summary>
    /// 初始化UI控件
    /// </summary>
    /// <param name="collector">挂在UI预制体上的ReferenceCollector脚本</param>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        // Each slot index must match the order of references stored in the prefab's collector. A
        // mismatched slot type makes the `as` cast yield null rather than throw.
        UnityEngine.Object[] Ref_Objs = collector.ReferenceMap;
        this.m_Btn_CloseEx = Ref_Objs[0] as CustomButton;	//关闭界面按钮
        this.m_Obj_Way = Ref_Objs[1] as GameObject;	//方式节点
        this.m_Txt_CommodityWay = Ref_Objs[2] as TextMeshProUGUI;	//商品类型标题
        this.m_Txt_Commodity = Ref_Objs[3] as TextMeshProUGUI;	//商品内容
        this.m_ITxt_Commodity = Ref_Objs[4] as TMP_InputField;	//商品数量输入框
        this.m_Img_Commodity = Ref_Objs[5] as Image;	//商品图标
        this.m_Txt_Money = Ref_Objs[6] as TextMeshProUGUI;	//充值金额
        this.m_ITxt_Money = Ref_Objs[7] as TMP_InputField;	//充值金额输入框
        this.m_Img_Money = Ref_Objs[8] as Image;	//金额图标
        this.m_Drd_PayWay = Ref_Objs[9] as TMP_CustomDropdown;	//支付方式
        this.m_Txt_Tip = Ref_Objs[10] as TextMeshProUGUI;
        this.m_Btn_Confirm = Ref_Objs[11] as CustomButton;	//确认按钮
        this.m_Obj_PayCode = Ref_Objs[12] as GameObject;	//二维码界面
        this.m_Txt_PayMoney = Ref_Objs[13] as TextMeshProUGUI;		//支付金额
        this.m_Img_PayMoney = Ref_Objs[14] as Image;		//支付金额图标
        this.m_Txt_CommodityCode = Ref_Objs[15] as TextMeshProUGUI;		//订单号
        this.m_RImg_PayCode = Ref_Objs[16] as RawImage;		//二维码
        this.m_Txt_PayMessage = Ref_Objs[17] as TextMeshProUGUI;		//扫描提示语
        this.m_Btn_SaveCode = Ref_Objs[18] as CustomButton;	//保存二维码
    }
    /// <summary>
    /// 清理所有的控件引用
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Btn_CloseEx = null;
        this.m_Obj_Way = null;
        this.m_Txt_CommodityWay = null;
        this.m_Txt_Commodity = null;
        this.m_ITxt_Commodity = null;
        this.m_Img_Commodity = null;
        this.m_Txt_Money = null;
        this.m_ITxt_Money = null;
        this.m_Img_Money = null;
        this.m_Drd_PayWay = null;
        this.m_Txt_Tip = null;
        this.m_Btn_Confirm = null;
        this.m_Obj_PayCode = null;
        this.m_Txt_PayMoney = null;
        this.m_Img_PayMoney = null;
        this.m_Txt_CommodityCode = null;
        this.m_RImg_PayCode = null;
        this.m_Txt_PayMessage = null;
        this.m_Btn_SaveCode = null;
    }
    #endregion

    #region 生命周期
    /// <summary>
    /// The panel sits on the PopUp layer and uses None for both repel types.
    /// </summary>
    public RechargeTipPanel() : base(EUILayer.PopUp, EUIRepelType.None, EUIRepelType.None)
    {
        //禁止返回键操作
        customRepelGroupId = (int)EUIRepelGroup.ALL;
    }
    /// <summary>
    /// 打开
    /// </summary>
    public void Open(int id, Dictionary<string, string> dic)
    {
        // Only the manager's single current tip record is accepted. On an ID mismatch a tip is
        // shown and Close is called, but base.Open still runs afterwards.
        RechargeTip data = Manager<RechargeManager>.Instance.RechargeTipData;
        if (data.ID == id)
        {
            m_Data = data;
            // The dictionary is stored by reference, so the Clear in OnDestroy also empties the
            // instance the caller passed in.
            m_canPlatsDic = dic;
            // The item's money number becomes the floor for custom amounts. OnShow also uses it as
            // the starting cap and as the initial text of the money input.
            m_minMoney = m_Data.MoneyNum;
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("数据错误");
            Close();
        }
        base.Open();
    }
    #endregion

    #region UI生命周期
    /// <summary>
    /// 界面打开执行，初始化数据
    /// </summary>
    protected override void OnShow()
    {
        m_baseConfig = Manager<cfg.ConfigManager>.Instance.GetTbRechargeBaseConfig();
        // The cap starts equal to the minimum. DropdownValueChanged replaces it only when the
        // selected platform has an entry in MagicCoreMaxClustom.
        m_maxMoney = m_minMoney;

        this.m_Btn_CloseEx.onClick.AddListener(Close);
        this.m_Btn_Confirm.onClick.AddListener(OnClickConfirmCallback);
        this.m_Btn_SaveCode.onClick.AddListener(OnClickSaveCodeCallback);

        this.m_ITxt_Money.onValueChanged.AddListener(OnValueChangeMoneyCallback);
        this.m_ITxt_Money.onEndEdit.AddListener(OnEndMoneyCallback);

        // Setting the text can raise onValueChanged, because the listener is already attached. For
        // example, a minimum of 6 sets m_customMoney to 6 here.
        m_ITxt_Money.text = m_minMoney.ToString();
        // The count shown is the money amount times MagicCoreMultiple. For example, 6 with a
        // multiple of 10 displays 60. Every layout except ShowMagicCoreCustom overwrites this
        // text.
        m_Txt_Commodity.text = (m_minMoney * m_baseConfig.MagicCoreMultiple).ToString();

        // Each opening starts on the selection view with the QR view hidden, and ShowPayCode
        // reverses this.
        m_Obj_Way.SetActive(true);
        m_Obj_PayCode.SetActive(false);
        // This must run before Confirm can be pressed, because it sets m_plat and m_maxMoney for
        // the first platform.
        SetPayWayValue();
        switch (m_Data.Type)
        {
            case RechargeTipType.common://普通项目
                ShowCommon();
                break;
            case RechargeTipType.invest://基金
                ShowInvest();
                break;
            case RechargeTipType.supreCard://特级卡
                ShowSuperCard();
                break;
            case RechargeTipType.superSell:
                ShowSuperSell();
                break;
            case RechargeTipType.treasureHunt://寻宝礼包
                ShowTreasureHuntSell();
                break;
            case RechargeTipType.magicCore://彩钻充值
                ShowMagicCore();
                break;
            case RechargeTipType.customMagicCore://自定义彩钻充值
                ShowMagicCoreCustom();
                break;
            case RechargeTipType.battleSpeed://战斗加速
                ShowBatttleSpeedSell();
                break;
            // An unknown type leaves the labels as they are in the prefab, apart from the
            // commodity text set above.
            default:
                break;
        }
    }
    /// <summary>
    /// 界面关闭执行
    /// </summary>
    protected override void OnDestroy()
    {
        m_canPlatsDic.Clear();
        m_canPlatsDic = null;
    }
    /// <summary>
    /// 设置支付方式
    /// </summary>
    private void SetPayWayValue()
    {
        m_Drd_PayWay.Rotation_Z = 180;
        // The options are rebuilt in the dictionary's enumeration order. DropdownValueChanged maps
        // an index back to a key by matching the option text against the dictionary values.
        m_Drd_PayWay.options.Clear();
        foreach (KeyValuePair<string, string> obj in m_canPlatsDic)
        {
            m_Drd_PayWay.options.Add(new TMP_Dropdown.OptionData(obj.Value));
        }
        m_Drd_PayWay.onValueChanged.AddListener(DropdownValueChanged);
        m_Drd_PayWay.value = 0;
        // Invoking the handler explicitly makes sure the platform for index 0 is resolved right
        // away, without waiting for user input.
        m_Drd_PayWay.onValueChanged?.Invoke(0);
    }
    /// <summary>
    /// 选项变化
    /// </summary>
    /// <param name="value"></param>
    private void DropdownValueChanged(int value)
    {
        // The platform is found by comparing display names. If two platforms share a name, the
        // first one enumerated wins. If no name matches, m_plat stays empty.
        m_plat = string.Empty;
        foreach (KeyValuePair<string, string> obj in m_canPlatsDic)
        {
            if (obj.Value == m_Drd_PayWay.options[value].text)
            {
                m_plat = obj.Key;
                break;
            }
        }

        //最大上限
        foreach (var item in m_baseConfig.MagicCoreMaxClustom)
        {
            if (m_plat == item.Key)
            {
                m_maxMoney = item.Value;
            }
        }
    }
    /// <summary>
    /// 普通充值项目
    /// </summary>
    private void ShowCommon()
    {
        // The six fixed-item layouts differ only in their labels, in whether the icon shows and
        // which currency sprite it loads, and in showing Info or CommodityNum. All of them hide
        // both input fields.
        m_Txt_CommodityWay.text = "彩钻数量";
        m_Txt_Commodity.text = m_Data.CommodityNum.ToString();
        m_Txt_Money.text = m_Data.MoneyNum.ToString();
        m_Txt_Tip.text = "如果支付遇到问题请截图联系客服处理！";
        m_Img_Commodity.LoadSpriteFromProject(Manager<RoleManager>.Instance.GetCurrenyRes(PROTO_CURRENCY.PROTO_CURRENCY_CRYSTAL));

        this.m_ITxt_Commodity.gameObject.SetActive(false);
        this.m_ITxt_Money.gameObject.SetActive(false);
        this.m_Txt_Commodity.gameObject.SetActive(true);
        this.m_Txt_Money.gameObject.SetActive(true);
        this.m_Img_Commodity.gameObject.SetActive(true);
    }
    /// <summary>
    /// 基金界面
    /// </summary>
    private void ShowInvest()
    {
        m_Txt_CommodityWay.text = "购买类型";
        m_Txt_Commodity.text = m_Data.Info;
        m_Txt_Money.text = m_Data.MoneyNum.ToString();
        m_Txt_Tip.text = "如果支付遇到问题请截图联系客服处理！";

        this.m_ITxt_Commodity.gameObject.SetActive(false);
        this.m_ITxt_Money.gameObject.SetActive(false);
        this.m_Txt_Commodity.gameObject.SetActive(true);
        this.m_Txt_Money.gameObject.SetActive(true);
        this.m_Img_Commodity.gameObject.SetActive(false);
    }
    /// <summary>
    /// 特级月卡
    /// </summary>
    private void ShowSuperCard()
    {
        m_Txt_CommodityWay.text = "购买类型";
        m_Txt_Commodity.text = m_Data.Info;
        m_Txt_Money.text = m_Data.MoneyNum.ToString();
        m_Txt_Tip.text = "如果支付遇到问题请截图联系客服处理！";

        this.m_ITxt_Commodity.gameObject.SetActive(false);
        this.m_ITxt_Money.gameObject.SetActive(false);
        this.m_Txt_Commodity.gameObject.SetActive(true);
        this.m_Txt_Money.gameObject.SetActive(true);
        this.m_Img_Commodity.gameObject.SetActive(false);
    }
    /// <summary>
    /// 超值专享
    /// </summary>
    private void ShowSuperSell()
    {
        m_Txt_CommodityWay.text = "购买类型";
        m_Txt_Commodity.text = m_Data.Info;
        m_Txt_Money.text = m_Data.MoneyNum.ToString();
        m_Txt_Tip.text = "如果支付遇到问题请截图联系客服处理！";

        this.m_ITxt_Commodity.gameObject.SetActive(false);
        this.m_ITxt_Money.gameObject.SetActive(false);
        this.m_Txt_Commodity.gameObject.SetActive(true);
        this.m_Txt_Money.gameObject.SetActive(true);
        this.m_Img_Commodity.gameObject.SetActive(false);
    }
    private void ShowTreasureHuntSell()
    {
        m_Txt_CommodityWay.text = "购买类型";
        m_Txt_Commodity.text = m_Data.Info;
        m_Txt_Money.text = m_Data.MoneyNum.ToString();
        m_Txt_Tip.text = "如果支付遇到问题请截图联系客服处理！";

        this.m_ITxt_Commodity.gameObject.SetActive(false);
        this.m_ITxt_Money.gameObject.SetActive(false);
        this.m_Txt_Commodity.gameObject.SetActive(true);
        this.m_Txt_Money.gameObject.SetActive(true);
        this.m_Img_Commodity.gameObject.SetActive(false);
    }
    private void ShowMagicCore()
    {
        m_Txt_CommodityWay.text = "彩钻数量";
        m_Txt_Commodity.text = m_Data.CommodityNum.ToString();
        m_Txt_Money.text = m_Data.MoneyNum.ToString();
        m_Txt_Tip.text = "如果支付遇到问题请截图联系客服处理！";
        m_Img_Commodity.LoadSpriteFromProject(Manager<RoleManager>.Instance.GetCurrenyRes(PROTO_CURRENCY.PROTO_CURRENCY_MAGIC_CORE));

        this.m_ITxt_Commodity.gameObject.SetActive(false);
        this.m_ITxt_Money.gameObject.SetActive(false);
        this.m_Txt_Commodity.gameObject.SetActive(true);
        this.m_Txt_Money.gameObject.SetActive(true);
        this.m_Img_Commodity.gameObject.SetActive(true);
    }
    private void ShowMagicCoreCustom()
    {
        // Only the money is editable here. The commodity text keeps the multiplied value from
        // OnShow, and OnEndMoneyCallback refreshes it after each edit.
        m_Txt_CommodityWay.text = "彩钻数量";
        m_Txt_Money.text = m_Data.MoneyNum.ToString();
        m_Txt_Tip.text = "如果支付遇到问题请截图联系客服处理！";
        m_Img_Commodity.LoadSpriteFromProject(Manager<RoleManager>.Instance.GetCurrenyRes(PROTO_CURRENCY.PROTO_CURRENCY_MAGIC_CORE));//新增彩钻图片

        this.m_ITxt_Commodity.gameObject.SetActive(false);
        this.m_ITxt_Money.gameObject.SetActive(true);
        this.m_Txt_Commodity.gameObject.SetActive(true);
        this.m_Txt_Money.gameObject.SetActive(false);
        this.m_Img_Commodity.gameObject.SetActive(true);
    }
    private void ShowBatttleSpeedSell()
    {
        m_Txt_CommodityWay.text = "购买类型";
        m_Txt_Commodity.text = m_Data.Info;
        m_Txt_Money.text = m_Data.MoneyNum.ToString();
        m_Txt_Tip.text = "如果支付遇到问题请截图联系客服处理！";

        this.m_ITxt_Commodity.gameObject.SetActive(false);
        this.m_ITxt_Money.gameObject.SetActive(false);
        this.m_Txt_Commodity.gameObject.SetActive(true);
        this.m_Txt_Money.gameObject.SetActive(true);
        this.m_Img_Commodity.gameObject.SetActive(false);
    }
    /// <summary>
    /// 购买回调
    /// </summary>
    private void OnClickConfirmCallback()
    {
        // A custom amount must satisfy minimum <= amount <= platform cap. For example, with a
        // minimum of 6 and a cap of 500, 50 is sent, while 3 or 600 only shows a tip.
        if (m_Data.Type == RechargeTipType.customMagicCore)
        {
            if (m_customMoney < m_minMoney)
            {
                Manager<NotifyManager>.Instance.Tip(string.Format("自定义充值不低于{0}哟", m_minMoney));
                return;
            }

            if (m_customMoney <= m_maxMoney)
            {
                //发送自定义信息
                Manager<RechargeManager>.Instance.SendC2SRechargeMagicCore(m_Data.Uid, this.m_plat, m_customMoney);
            }
            else
            {
                Manager<NotifyManager>.Instance.Tip(string.Format("当前平台自定义充值不高于{0}哟", m_maxMoney));
                return;
            }
        }
        else
        {
            // A fixed item is identified by its ID. The amount typed in the custom input is not
            // sent.
            Manager<RechargeManager>.Instance.SendC2SRecharge(m_Data.Uid, this.m_plat, m_Data.ID);
        }

        // The item's callback runs only after a request was sent. The early returns above skip it.
        m_Data.RechargeAction?.Invoke();
    }
    public void ShowPayCode(string url, string orderId, string message)
    {
        QRCodeTool qRCodeTool = new QRCodeTool();
        // The texture size is the raw image's rect size rounded down plus 13 on each axis. For
        // example, a size delta of 200.7 by 200.2 gives a 213 by 213 code.
        Vector2Int size = Vector2Int.FloorToInt(m_RImg_PayCode.rectTransform.sizeDelta) + Vector2Int.one * 13;
        Texture2D texture = qRCodeTool.NormalEncodeQRCode(url, size);

        m_RImg_PayCode.texture = texture;
        // The amount shown matches what Confirm sent: the custom value for custom recharges,
        // otherwise the item's money number.
        if (m_Data.Type == RechargeTipType.customMagicCore)
        {
            m_Txt_PayMoney.text = m_customMoney.ToString();
        }
        else
        {
            m_Txt_PayMoney.text = m_Data.MoneyNum.ToString();
        }
        m_Txt_CommodityCode.text = orderId;
        m_Txt_PayMessage.text = message;

        this.m_Obj_PayCode.SetActive(true);
        this.m_Obj_Way.SetActive(false);
    }
    private void OnClickSaveCodeCallback()
    {
        // Only the rect of the QR view is captured, and the result arrives asynchronously in
        // OnCaptureCallback.
        UIManager.CaptureScreenTexture(OnCaptureCallback, m_Obj_PayCode.transform.rectTransform());
    }
    private void OnCaptureCallback(Texture2D texture2D)//先压缩图片再保存
    {
        // The file name is built from minutes times 60 plus seconds of the current hour. For
        // example, 05:07 gives TestSave307.png, so names repeat every hour.
        NativeGallery.SaveImageToGallery(CommonUtils.ScaleImg(texture2D, 512), "Elravex", "TestSave" + (DateTime.Now.Minute * 60 + DateTime.Now.Second) + ".png", OnSaveImageCallback);
        // The captured texture is destroyed once the scaled image has been handed to the gallery
        // call.
        GameObject.Destroy(texture2D);
    }
    private void OnSaveImageCallback(bool success, string path)
    {
        if (success)
        {
            Manager<NotifyManager>.Instance.Tip("保存成功");
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("保存失败");
        }
        Log.Debug($"====================>SaveImageToGallery:{success}, path={path}, {Application.persistentDataPath}");
        // The panel closes whether or not the save succeeded.
        Close();
    }
    private void OnValueChangeCommodityCallback(string value)
    {
        // The value is divided by MagicCoreMultiple with integer division. For example, 65 with a
        // multiple of 10 gives 6. When the result is unchanged, the method returns early, which
        // stops the reset text below from looping.
        if (m_customMoney == HexStringExtensions.ToInt(value) / m_baseConfig.MagicCoreMultiple)
            return;

        m_customMoney = HexStringExtensions.ToInt(value) / m_baseConfig.MagicCoreMultiple;
        if (m_customMoney > m_maxMoney)
            m_ITxt_Commodity.text = (m_maxMoney * m_baseConfig.MagicCoreMultiple).ToString();
    }
    /// <summary>
    /// m_customMoney holds the value converted by HexStringExtensions.ToInt. The equality check
    /// stops re-entry when the text is reset below.
    /// </summary>
    private void OnValueChangeMoneyCallback(string value)
    {
        if (m_customMoney == HexStringExtensions.ToInt(value))
            return;

        m_customMoney = HexStringExtensions.ToInt(value);
        // Over the cap, the text is replaced with the cap. This raises the handler again, which
        // stores the cap itself. For example, typing 900 with a cap of 500 leaves 500.
        if (m_customMoney > m_maxMoney)
            m_ITxt_Money.text = m_maxMoney.ToString();
    }
    private void OnEndCommodityCallback(string value)
    {
        m_ITxt_Money.text = m_customMoney.ToString();
    }
    private void OnEndMoneyCallback(string value)
    {
        // The commodity text is updated only when editing ends, not on every keystroke. For
        // example, an amount of 50 with a multiple of 10 shows 500.
        m_Txt_Commodity.text = (m_customMoney * m_baseConfig.MagicCoreMultiple).ToString();
    }
    #endregion
}
