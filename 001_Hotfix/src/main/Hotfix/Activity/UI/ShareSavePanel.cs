/*
 * Shows a share card with a QR code built from the player's uid and zone, and lets the player save
 * the card to the device gallery. Open(uid) stores the uid, and then OnShow wires the close and
 * save buttons, creates the QR encoder and draws the code through OnClickJiFen and GetArg. Saving
 * captures the area under the background image and scales it before writing it to the gallery. The
 * save callback then closes the panel and shows a success or failure tip.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

using System;
using DG.Tweening;
using Newtonsoft.Json.Linq;
using Google.Protobuf.Collections;

public class ShareSavePanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/sharesavepanel.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
    public TextMeshProUGUI m_Txt_Title;
    public GameObject m_Obj_TabList;
    public CustomToggle m_Tog_Tab_1;
    public CustomToggle m_Tog_Tab_2;
    public CustomToggle m_Tog_Tab_3;
    public CustomToggle m_Tog_Tab_4;
    public CustomToggle m_Tog_Tab_5;
    public Com_Mulit m_Com_Mulit;
    public GameObject m_Obj_Default;
    public Image m_Img_Back;
    public CustomButton m_Btn_Save;
    public RawImage m_RImg_Icon;
    public TextMeshProUGUI m_Txt_GiftCode1;
    public TextMeshProUGUI m_Txt_GiftCode2;
    public TextMeshProUGUI m_Txt_GiftCode3;
    public Com_Currency m_Currency;

    private string m_Uid;
    private QRCodeTool m_QrCodeTool;

    public string GetResPath()
    {
        return RESPATH;
    }
    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector refObject = collectorObj.GetComponent<ReferenceCollector>();
        if (refObject != null)
        {
            this.InitGeneralObjects(refObject);
        }
    }

    /// <summary>
    /// Binds prefab references by their fixed position in ReferenceMap, so this order must match
    /// the prefab's collector; slots 8 and 16 are composite widgets wrapped in their own component
    /// objects.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var uiObjs = collector.ReferenceMap;
        this.m_Btn_Close = uiObjs[0] as CustomButton;
        this.m_Txt_Title = uiObjs[1] as TextMeshProUGUI;
        this.m_Obj_TabList = uiObjs[2] as GameObject;
        this.m_Tog_Tab_1 = uiObjs[3] as CustomToggle;
        this.m_Tog_Tab_2 = uiObjs[4] as CustomToggle;
        this.m_Tog_Tab_3 = uiObjs[5] as CustomToggle;
        this.m_Tog_Tab_4 = uiObjs[6] as CustomToggle;
        this.m_Tog_Tab_5 = uiObjs[7] as CustomToggle;
        this.m_Com_Mulit = new Com_Mulit();
        this.m_Com_Mulit.InitGeneralObjects(uiObjs[8] as ExportUI);
        this.m_Obj_Default = uiObjs[9] as GameObject;
        this.m_Img_Back = uiObjs[10] as Image;
        this.m_Btn_Save = uiObjs[11] as CustomButton;
        this.m_RImg_Icon = uiObjs[12] as RawImage;
        this.m_Txt_GiftCode1 = uiObjs[13] as TextMeshProUGUI;
        this.m_Txt_GiftCode2 = uiObjs[14] as TextMeshProUGUI;
        this.m_Txt_GiftCode3 = uiObjs[15] as TextMeshProUGUI;
        this.m_Currency = new Com_Currency();
        this.m_Currency.InitGeneralObjects(uiObjs[16] as ExportUI);
    }
    /// <summary>
    /// Releases every binding made in InitGeneralObjects, letting the two wrapped components clear
    /// their own references first.
    /// </summary>
    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Btn_Close = null;
        this.m_Txt_Title = null;
        this.m_Obj_TabList = null;
        this.m_Tog_Tab_1 = null;
        this.m_Tog_Tab_2 = null;
        this.m_Tog_Tab_3 = null;
        this.m_Tog_Tab_4 = null;
        this.m_Tog_Tab_5 = null;
        this.m_Com_Mulit.ClearGeneralObjects();
        this.m_Com_Mulit = null;
        this.m_Obj_Default = null;
        this.m_Img_Back = null;
        this.m_Btn_Save = null;
        this.m_RImg_Icon = null;
        this.m_Txt_GiftCode1 = null;
        this.m_Txt_GiftCode2 = null;
        this.m_Txt_GiftCode3 = null;
        this.m_Currency.ClearGeneralObjects();
        this.m_Currency = null;
    }

    public ShareSavePanel() : base(EUILayer.Bottom, EUIRepelType.None, EUIRepelType.None)
    {
    }

    /// <summary>
    /// Use this instead of the plain Open: GetArg reads m_Uid while the panel shows, so the uid has
    /// to be stored before the base Open runs.
    /// </summary>
    public void Open(string uid)
    {
        m_Uid = uid;
        this.Open();
    }

    protected override void OnShow()
    {
        m_Txt_Title.text = "分 享";
        m_Btn_Close.onClick.AddListener(Close);
        // The encoder must exist before OnClickJiFen below uses it; it is created on each show and
        // dropped in OnDestroy.
        m_QrCodeTool = new QRCodeTool();
        m_Btn_Save.onClick.AddListener(OnClickSaveImg);
        OnClickJiFen();
    }

    protected override void OnDestroy()
    {
        m_QrCodeTool = null;
    }

    private void OnClickSaveImg()
    {
        // Captures only the region of the background image's rect and scales it to 1024 with
        // CommonUtils.ScaleImg before passing it to the gallery; the raw capture is destroyed
        // after the scaled copy is handed on.
        UIManager.CaptureScreenTexture((_texture) =>
        {
            var targetTexture = CommonUtils.ScaleImg(_texture, 1024);
            // The number in the file name is minutes*60+seconds, the second within the current
            // hour: at 10:34:56 it is 34*60+56 = 2096, giving TestSave2096.png.
            NativeGallery.SaveImageToGallery(targetTexture, "cross", $"TestSave{DateTime.Now.Minute * 60 + DateTime.Now.Second}.png", OnSaveImageCallback);
            GameObject.Destroy(_texture);
        }, m_Img_Back.rectTransform);
    }

    private void OnSaveImageCallback(bool success, string path)
    {
        // The panel closes whether or not the save worked; the tip then reports which.
        Close();
        if (success)
        {
            Manager<NotifyManager>.Instance.Tip("保存成功", false);
        }
        else
        {
            Manager<NotifyManager>.Instance.Tip("保存失败", false);
        }
    }

    private void OnClickJiFen()
    {
        // The QR texture is 100 pixels larger per axis than the icon's floored size: a sizeDelta
        // of 300.6 by 300.2 floors to 300,300 and yields a 400 by 400 texture.
        Vector2Int size = Vector2Int.FloorToInt(m_RImg_Icon.rectTransform.sizeDelta) + Vector2Int.one * 100;
        Texture2D tex = m_QrCodeTool.NormalEncodeQRCode(GetArg(), size);
        m_RImg_Icon.texture = tex;
    }

    /// <summary>
    /// Zone ids above 900 get a link built on the configured server URL, and every other zone gets
    /// a fixed external share address; both carry uid and zoneId as query parameters.
    /// </summary>
    private string GetArg()
    {
        string arg = "";
        if (Manager<NetManager>.Instance.GetZoneId() > 900)
        {
            arg = $"{GameSetting.Instance.ServerUrl}Index/shareAccess?uid={m_Uid}&zoneId={Manager<NetManager>.Instance.GetZoneId()}";
        }
        else
        {
            arg = $"https://www.share-site.example/share?uid={m_Uid}&zoneId={Manager<NetManager>.Instance.GetZoneId()}";
        }
        return arg;
    }
}
