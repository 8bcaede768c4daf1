/*
 * A top-layer confirm panel: the back button closes it, and the exit button quits the application.
 */
using UnityEngine;

public partial class ExitPanel : UIPanel {
    public ExitPanel() : base(EUILayer.Top, EUIRepelType.Closable, EUIRepelType.Closable) {
    }

    protected override void OnShow() {
        m_Btn_Back.onClick.AddListener(Close);
        m_Btn_Exit.onClick.AddListener(OnClickExit);
    }

    private void OnClickExit() {
        Application.Quit();
    }
}
