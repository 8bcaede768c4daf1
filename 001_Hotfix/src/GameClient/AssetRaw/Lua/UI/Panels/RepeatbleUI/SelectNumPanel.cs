/*
 * Pops up a quantity picker whose count is kept as text and edited within 1 and the data's
 * maxItemNum. Open stores a SelectNumData, then the base Open runs OnShow, which wires the buttons
 * and the input field and fills the texts through RefreshUI. The count lives either in the input
 * field when isPC is set or in a plain label fed by a small on-screen keyboard; OnShow sets isPC
 * to true and hides the keyboard button. Add, cut and max rewrite that text, and confirm parses
 * it, hands the number to the callback taken from the data and closes the panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using TMPro;
using Hotfix;

public class SelectNumPanel : UIPanel, IUIGeneral
{ 
/// <summary>
/// Prefab path handed to the UI loader through GetResPath.
/// </summary>
public const string RESPATH = "assets/res/prefabs/ui/panels/selectnumpanel.prefab";

    public ReferenceCollector collector;
    public Button m_Btn_Bg;
    public TextMeshProUGUI m_Txt_Title;
    public CustomButton m_Btn_Close;
    public Button m_Btn_Num;
    public TextMeshProUGUI m_Txt_Num;
    public TMP_InputField m_ITxt_Num;
    public CustomButton m_Btn_add;
    public CustomButton m_Btn_Cut;
    public CustomButton m_Btn_Max;
    public TextMeshProUGUI m_Txt_numText;
    public TextMeshProUGUI m_Txt_msg;
    public CustomButton m_Btn_confirm;
    public CustomButton m_Btn_Cancel;
    //控件变量

    public Action<int> doOnConfirm = null;
    /// <summary>
    /// Step for add and cut; reset to 1 on every call, so each long-press repeat moves the count by
    /// exactly one.
    /// </summary>
    private int speedNum;
    private SelectNumData m_Info;

    /// <summary>
    /// Chooses which widget holds the count; OnShow sets it before RefreshUI reads it, and every
    /// handler branches on it.
    /// </summary>
    private bool isPC;
	public  string GetResPath()
	{
		return RESPATH;
	}

	public  void InitGeneralObjects(GameObject collectorObj)
	{
		ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
		if(collector != null)
		{
			InitGeneralObjects(collector);
		}
	}

	/// <summary>
	/// Binds widgets by their position in ReferenceMap, so the index order must match the prefab's
	/// collector; a wrong type at a slot makes the cast yield null.
	/// </summary>
	public   void InitGeneralObjects(ReferenceCollector collector)
	{
        this.collector = collector;
		Object[] objs = collector.ReferenceMap;
		this.m_Btn_Bg = objs[0] as Button;
		this.m_Txt_Title = objs[1] as TextMeshProUGUI;
		this.m_Btn_Close = objs[2] as CustomButton;
		this.m_Btn_Num = objs[3] as Button;
		this.m_Txt_Num = objs[4] as TextMeshProUGUI;
		this.m_ITxt_Num = objs[5] as TMP_InputField;
		this.m_Btn_add = objs[6] as CustomButton;
		this.m_Btn_Cut = objs[7] as CustomButton;
		this.m_Btn_Max = objs[8] as CustomButton;
		this.m_Txt_numText = objs[9] as TextMeshProUGUI;
		this.m_Txt_msg = objs[10] as TextMeshProUGUI;
		this.m_Btn_confirm = objs[11] as CustomButton;
		this.m_Btn_Cancel = objs[12] as CustomButton;
	}

	public   void ClearGeneralObjects()
	{
        this.collector = null;
		this.m_Btn_Bg = null;
		this.m_Txt_Title = null;
		this.m_Btn_Close = null;
		this.m_Btn_Num = null;
		this.m_Txt_Num = null;
		this.m_ITxt_Num = null;
		this.m_Btn_add = null;
		this.m_Btn_Cut = null;
		this.m_Btn_Max = null;
		this.m_Txt_numText = null;
		this.m_Txt_msg = null;
		this.m_Btn_confirm = null;
		this.m_Btn_Cancel = null;
	}

    public SelectNumPanel() : base(EUILayer.PopUp,
        EUIRepelType.None,
        EUIRepelType.None,
        0)
    {

    }

    /// <summary>
    /// 打开界面
    /// </summary>
    /// <param name="info">Info.</param>
    public void Open(SelectNumData info)
    {
        // m_Info must be stored before Open, because OnShow and every clamp read it.
        m_Info = info;
        Open();
    }

    //固有方法。。。。。。。
    /// <summary>
    /// 显示刷新UI
    /// </summary>
    protected override void OnShow()
    {
        this.m_Btn_confirm.onClick.AddListener(OnConfirmBtnClick);
        this.m_Btn_Bg.onClick.AddListener(Close);
        m_Btn_Close.onClick.AddListener(Close);
        m_Btn_Cancel.onClick.AddListener(Close);
        m_Btn_Cut.onClick.AddListener(() => { OnClickCut(); });
        // Holding the button repeats the decrement at an interval of 0.02 on top of the single
        // click.
        m_Btn_Cut.SetLongPressListener((btn) => { OnClickCut(); }, longPressInterval: 0.02f);
        m_Btn_add.onClick.AddListener(() => { OnClickAdd(); });
        m_Btn_add.SetLongPressListener((btn) => { OnClickAdd(); }, longPressInterval: 0.02f);

        m_Btn_Num.onClick.AddListener(() =>
        {
            // The keyboard reports digits, max, delete and close back to the label-based handlers
            // below, offset by 450 on x.
            UIManager.GetUIPanel<SmallKeybordPanel>().Open(OnClickNum, OnClickMax, OnClickDel, OnCloseKeyBord, new Vector2(450, 0));
        });
        m_Btn_Max.onClick.AddListener(OnClickMax);
        m_Btn_Num.gameObject.SetActive(false);
        m_ITxt_Num.gameObject.SetActive(true);
        isPC = true;
        // Clamps while typing: with maxItemNum 50, typing "75" rewrites the field to "50".
        m_ITxt_Num.onValueChanged.AddListener((str) =>
        {
            if (str.ToInt(0) > m_Info.maxItemNum)
            {
                m_ITxt_Num.text = m_Info.maxItemNum.ToString();
            }
        });
        // When editing ends, an empty field or a value below 1 is reset to "1".
        m_ITxt_Num.onEndEdit.AddListener((str) => {
            if (string.IsNullOrEmpty(str) || str.ToInt(0) < 1)
            {
                m_ITxt_Num.text ="1";
            }
        });
        RefreshUI(m_Info);
    }

    /// <summary>
    /// 界面关闭时
    /// </summary>
    protected override void OnDestroy()
    {
        // Drops the caller's delegate so a closed panel does not keep it.
        doOnConfirm = null;
    }
    /// <summary>
    /// Fills title, default count, label and message, and takes the confirm callback from the data,
    /// replacing any doOnConfirm set before.
    /// </summary>
    private void RefreshUI(SelectNumData info)
    {
        m_Txt_Title.text = info.title;
        if (isPC)
        {
            m_ITxt_Num.text = info.defaultnum;
        }
        else
        {
            m_Txt_Num.text = info.defaultnum;
        }
        m_Txt_numText.text = info.numtext;
        m_Txt_msg.text = info.message;
        doOnConfirm = info._callback;
    }

    private void OnConfirmBtnClick()
    {
        // Reads the count from whichever widget isPC selects and passes it on before closing.
        int num = isPC ? m_ITxt_Num.text.ToInt() : m_Txt_Num.text.ToInt();
        doOnConfirm?.Invoke(num);
        Close();
    }

    private void OnClickCut()
    {
        speedNum = 1;
        int num = isPC ? m_ITxt_Num.text.ToInt() : m_Txt_Num.text.ToInt();
        num = num - speedNum;
        // Floor of 1: a count of "1" stays "1" after a cut.
        if (num < 1)
        {
            num = 1;
        }

        if (isPC)
        {
            m_ITxt_Num.text = num.ToString();
        }
        else
        {
            m_Txt_Num.text = num.ToString();
        }

    }

    private void OnClickAdd()
    {
        speedNum = 1;
        int num = isPC ? m_ITxt_Num.text.ToInt() : m_Txt_Num.text.ToInt();
        num = num + speedNum;
        // Cap at the maximum: with maxItemNum 10, "10" stays "10" after an add.
        if (num > m_Info.maxItemNum)
        {
            num = m_Info.maxItemNum;
        }

        if (isPC)
        {
            m_ITxt_Num.text = num.ToString();
        }
        else
        {
            m_Txt_Num.text = num.ToString();
        }
    }

    private void OnClickNum(int num)
    {
        // Appends the tapped digit: "4" plus 7 gives "47"; with maxItemNum 30 the label becomes
        // "30" instead.
        string str = m_Txt_Num.text + num;
        if (str.ToInt(0) > m_Info.maxItemNum)
        {
            m_Txt_Num.text = m_Info.maxItemNum.ToString();
            return;
        }
        m_Txt_Num.text = str;
    }
    private void OnClickMax()
    {
        if (isPC)
        {
            m_ITxt_Num.text = m_Info.maxItemNum.ToString();
            return;
        }        
        m_Txt_Num.text = m_Info.maxItemNum.ToString();
    }

    private void OnClickDel()
    {
        string itemNumStr = m_Txt_Num.text;
        if (itemNumStr.Length > 0)
        {
            // Removes the last character; an empty label is left unchanged.
            m_Txt_Num.text = (itemNumStr.Substring(0, itemNumStr.Length - 1));
        }
    }
    private void OnCloseKeyBord()
    {
        // When the keyboard closes, an empty label or "0" becomes "1".
        if (string.IsNullOrEmpty(m_Txt_Num.text) || m_Txt_Num.text == "0")
        {
            m_Txt_Num.text = "1";

        }
    }
}
