/*
 * One row in a list of saved accounts: it shows the account with its middle characters masked. It
 * reports the account string to the select or delete callback that the owner sets through
 * SetSelectCallback. The row's root CustomButton selects the account, and a separate delete button
 * removes it.
 */
using DG.Tweening;
using Hotfix;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
public class Com_LoginAccount : IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/loginpanel/com_loginaccount.prefab";
    public ReferenceCollector collector;
    public TextMeshProUGUI m_Txt_PhoneNumber;
    public CustomButton m_Btn_Delete;
    Action<string> m_action;
    Action<string> m_deleteAction;
    private string m_account;
    private Button m_button;
    private void OnInit()
    {
        // The select button is the CustomButton on the row's root object.
        m_button = collector.GetComponent<CustomButton>();
        m_button.onClick.AddListener(OnClickAccountBtn);
        m_Btn_Delete.SetClickListener(OnClickDeleteBtn);
    }

    private void OnClear()
    {

    }

    public string GetResPath() { return RESPATH; }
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
        var objs = collector.ReferenceMap;
        m_Txt_PhoneNumber = objs[0] as TextMeshProUGUI;
        m_Btn_Delete = objs[1] as CustomButton;
        OnInit();
    }

    public void ClearGeneralObjects()
    {
        OnClear();
        collector = null;
        m_Txt_PhoneNumber = null;
        m_Btn_Delete = null;
    }

    private string MaskPhoneNumber(string phoneNumber)
    {
        
        // Keeps the first three and last three characters of an 11-character number, e.g.
        // "12345678901" becomes "123*****901"; it needs at least 8 characters.
        return phoneNumber.Substring(0, 3) + "*****" + phoneNumber.Substring(8);
    }

    public void SetData(string account)
    {
        m_account = account;
        // Only 11-character accounts are masked and written; any other length leaves the text as
        // it was, though m_account is still updated.
        if (account.Length == 11)
        {
            string charsToMask = MaskPhoneNumber(account);
            m_Txt_PhoneNumber.text = charsToMask;
        }

    }
    /// <summary>
    /// Both callbacks receive the account passed to the last SetData call, not the masked text.
    /// </summary>
    public void SetSelectCallback(Action<string> action, Action<string> deleteAction)
    {
        m_action = action;
        m_deleteAction = deleteAction;
    }
    private void OnClickAccountBtn()
    {
        m_action?.Invoke(m_account);
    }
    private void OnClickDeleteBtn(CustomButton btn)
    {
        m_deleteAction?.Invoke(m_account);
    }
}
