/*
 * Shows a code entry box with a submit button and sends the typed code to ActivityManager under
 * the stored uid. InitGeneralObjects binds the input and button by position in the collector's
 * ReferenceMap. OnShow attaches the submit handler and OnDestroy removes every listener from the
 * button. Open with a uid stores it before the base Open runs, and ChangeUid swaps it for later
 * submits.
 */
using TMPro;
using UnityEngine;

public class Com_Cdkey: UIChild,IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/activitypanel/com_cdkey.prefab";
    
    public ReferenceCollector collector;
    public TMP_InputField m_ITxt_Input;
    public CustomButton m_Btn_Submit;
    
    private string m_Uid;

    #region 通用接口
    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
        {
            InitGeneralObjects(collector);
        }
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        // ReferenceMap order must match the prefab: index 0 is the input and index 1 the button; a
        // type mismatch leaves the field null through "as".
        m_ITxt_Input = objs[0] as TMP_InputField;
        m_Btn_Submit = objs[1] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        m_ITxt_Input=null;
        m_Btn_Submit=null;
    }
    #endregion
    public void Open(UIBase ui,Transform trans,string uid)
    {
        // The handler reads m_Uid when the button is clicked, so the latest value from here or
        // ChangeUid is the one sent.
        m_Uid = uid;
        Open(ui,trans);
    }
    
    protected override void OnShow()
    {
        m_Btn_Submit.onClick.AddListener(() =>
        {
            // Empty input sends nothing.
            if (!string.IsNullOrEmpty(m_ITxt_Input.text))
            {
                // "N_" anywhere in the text picks the "giftCode" request (for example "N_ABC");
                // any other non-empty text goes out under the other label, with the same remaining
                // arguments.
                if (m_ITxt_Input.text.Contains("N_"))
                {
                    Manager<ActivityManager>.Instance.SendActivity("giftCode",m_Uid,0,4,m_ITxt_Input.text,0);
                }
                else
                {
                    Manager<ActivityManager>.Instance.SendActivity("CDKey兑换",m_Uid,0,4,m_ITxt_Input.text,0);
                }
            }
        });

    }

    protected override void OnDestroy()
    {
        m_Btn_Submit.onClick.RemoveAllListeners();
    }

    public void ChangeUid(string uid)
    {
        m_Uid = uid;
    }
}
