/*
 * Shows a confirm/cancel dialog on the top UI layer and hands the choice to whoever opened it.
 * Open(callback) stores the callback before opening. OnShow wires both buttons to onChose, which
 * clears the stored callback and closes the panel before invoking it. A second click or a reopen
 * from inside the callback therefore cannot fire the old callback again.
 */
using System;
using UnityEngine;

/// <summary>
/// 寻路要经过传送(回记录点)时的确认框：确定/取消把结果交给打开它的人(WalkSystem、TaskManager)
/// </summary>
public class PlayerTransportPanel : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/playertransportpanel.prefab";
    public ReferenceCollector collector;
    public CustomButton m_Btn_Ok;
    public CustomButton m_Btn_Cancel;

    private Action<bool> m_Callback;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        ReferenceCollector collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null)
            InitGeneralObjects(collector);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        // Buttons are bound by position in the collector's ReferenceMap: index 0 is OK and index 1
        // is Cancel. An entry of another type becomes null through 'as'.
        m_Btn_Ok = objs[0] as CustomButton;
        m_Btn_Cancel = objs[1] as CustomButton;
    }

    public void ClearGeneralObjects()
    {
        collector = null;
        m_Btn_Ok = null;
        m_Btn_Cancel = null;
    }

    public PlayerTransportPanel() : base(EUILayer.Top, EUIRepelType.None, EUIRepelType.None)
    {
    }

    public void Open(Action<bool> callback)
    {
        m_Callback = callback;
        Open();
    }

    protected override void OnShow()
    {
        m_Btn_Ok.onClick.AddListener(() => onChose(true));
        m_Btn_Cancel.onClick.AddListener(() => onChose(false));
    }

    private void onChose(bool isOk)
    {
        var callback = m_Callback;
        m_Callback = null;
        Close();
        callback?.Invoke(isOk);
    }
}
