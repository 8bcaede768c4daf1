using System;
using UnityEngine;

/// <summary>
/// 传送确认面板：寻路要经传送点(回记录点)或任务目标走不到要传送时，询问玩家是否传送；结果交给回调(确定为true，取消或关闭为false)
/// </summary>
public class PlayerTransportPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/playertransportpanel.prefab";

    #region UI

    public ReferenceCollector collector;
    public CustomButton m_Btn_Close;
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
        m_Btn_Close = objs[0] as CustomButton;
        m_Btn_Cancel = objs[1] as CustomButton;
        m_Btn_Confirm = objs[2] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Close = null;
        m_Btn_Cancel = null;
        m_Btn_Confirm = null;
    }

    public PlayerTransportPanel() : base(EUILayer.PopUp)
    {

    }

    #endregion

    private Action<bool> m_Callback;

    public void Open(Action<bool> _callback)
    {
        m_Callback = _callback;
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_Confirm.onClick.AddListener(OnConfirm);
        m_Btn_Cancel.onClick.AddListener(OnCancel);
        m_Btn_Close.onClick.AddListener(OnCancel);
    }

    protected override void OnDestroy()
    {
        m_Callback = null;
    }

    private void OnConfirm()
    {
        Answer(true);
    }

    private void OnCancel()
    {
        Answer(false);
    }

    private void Answer(bool isOk)
    {
        Action<bool> callback = m_Callback;
        m_Callback = null;
        Close();
        callback?.Invoke(isOk);
    }
}
