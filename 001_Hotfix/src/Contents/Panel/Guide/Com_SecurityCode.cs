/*
 * Security-code widget placed inside a parent panel. Open stores the target uid and the latest
 * lock info before showing. OnShow wires the three buttons and draws the lock state. Refresh swaps
 * in a new Proto_SC_Lock and redraws. RefreshState draws only when the info's KUid equals the
 * stored uid, so info for any other uid leaves the display as it was. The buttons either open
 * SecurityCodePanel with a mode number or send a command string through RoleManager. ChangeUid
 * switches the uid and sends a request, leaving the display unchanged until Refresh is called.
 */
using UnityEngine.Events;
using UnityEngine;

public class Com_SecurityCode : UIChild, IUIGeneral
{
    public const string RESPATH ="assets/res/prefabs/ui/panels/securitycode/com_securitycode.prefab";
    public ReferenceCollector collector;
    public TMPro.TextMeshProUGUI m_Txt_State;
    public UnityEngine.GameObject m_Obj_LockState;
    public CustomButton m_Btn_UnLock;
    public CustomButton m_Btn_Passwd;
    public UnityEngine.GameObject m_Obj_UnLockState;
    public CustomButton m_Btn_Lock;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(UnityEngine.GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null) this.InitGeneralObjects(collector);
    }

    /// <summary>
    /// Slots are positional: ReferenceMap must hold these six objects at indices 0–5 in this order.
    /// An object of the wrong type at a slot leaves its field null because of the as cast.
    /// </summary>
    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        this.m_Txt_State = objs[0] as TMPro.TextMeshProUGUI;
        this.m_Obj_LockState = objs[1] as UnityEngine.GameObject;
        this.m_Btn_UnLock = objs[2] as CustomButton;
        this.m_Btn_Passwd = objs[3] as CustomButton;
        this.m_Obj_UnLockState = objs[4] as UnityEngine.GameObject;
        this.m_Btn_Lock = objs[5] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Txt_State = null;
        this.m_Obj_LockState = null;
        this.m_Btn_UnLock = null;
        this.m_Btn_Passwd = null;
        this.m_Obj_UnLockState = null;
        this.m_Btn_Lock = null;
    }

    string m_Uid;
    Proto_SC_Lock m_Info;
    /// <summary>
    /// uid and info are stored before the base open. RefreshState dereferences m_Info, so info must
    /// not be null once the widget is shown.
    /// </summary>
    public void Open(UIBase ui, Transform trans,string uid,Proto_SC_Lock info)
    {
        m_Uid = uid;
        m_Info = info;
        base.Open(ui, trans);
    }

    protected override void OnShow()
    {
        m_Btn_Lock.onClick.AddListener(OnClickLock);
        m_Btn_Passwd.onClick.AddListener(OnClickChangePswd);
        m_Btn_UnLock.onClick.AddListener(OnClickUnLock);
        RefreshState();
    }

    protected override void OnDestroy()
    {
       
    }

    public void ChangeUid(string uid)
    {
        m_Uid = uid;
        Manager<RoleManager>.Instance.SendCentralControlCode("获取安全信息", m_Uid);
    }

    void RefreshState()
    {
        // On a mismatch the previous text and objects stay as they were. For example, after
        // ChangeUid to a new uid, nothing changes until Refresh supplies info whose KUid equals
        // that uid.
        if (m_Uid != m_Info.KUid)
        {
            return;
        }
        if (m_Info.Flag)
        {
            m_Txt_State.text = "安全状态：<color=#FFD73E>开启</color>";
        }
        else
        {
            m_Txt_State.text = "安全状态：<color=#FF7E56>关闭</color>";
        }
        // The two groups are exclusive: Flag true shows the lock-state object and hides the
        // unlock-state one, and false does the reverse.
        m_Obj_UnLockState.SetActive(!m_Info.Flag);
        m_Obj_LockState.SetActive(m_Info.Flag);
    }

    public void Refresh(Proto_SC_Lock  info)
    {
        m_Info = info;
        RefreshState();
    }

    void OnClickLock()
    {
        // A lockFlag of 0 opens the code panel in mode 1, the same call the password button makes.
        // Any other value sends the command directly without opening the panel.
        if (PlayerDataHolder.GetPlayerFromUid(m_Uid).lockFlag == 0)
        {
            UIManager.GetUIPanel<SecurityCodePanel>().Open(m_Uid, 1);
        }
        else
        {
            Manager<RoleManager>.Instance.SendCentralControlCode("开启安全状态", m_Uid);
        }
        
    }

    void OnClickChangePswd()
    {
        UIManager.GetUIPanel<SecurityCodePanel>().Open(m_Uid,1);
    }

    void OnClickUnLock()
    {
        // Unlocking opens the same panel in mode 2.
        UIManager.GetUIPanel<SecurityCodePanel>().Open(m_Uid,2);
    }
}
