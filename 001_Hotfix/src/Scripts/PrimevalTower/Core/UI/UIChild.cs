/*
 * Registers with the parent panel before loading, so the parent's Close also closes this child. It
 * loads under the given transform, or else under the parent's root, and unregisters itself in
 * OnAfterClose.
 */
using UnityEngine;

/// <summary>
/// 子界面：打开在父界面的某个节点下，父界面关闭时一起关闭
/// </summary>
public abstract class UIChild : UIBase
{
    private UIBase parentUI;

    public void Open(UIBase ui, Transform parent)
    {
        if (eUIState != EUIState.Destroy)
        {
            return;
        }
        parentUI = ui;
        if (ui != null)
        {
            ui.AddChild(this);
        }
        LoadAndShow(parent != null ? parent : ui?.transform);
    }

    protected override Transform GetParentTransform()
    {
        return parentUI?.transform;
    }

    internal override void OnAfterClose()
    {
        parentUI?.RemoveChild(this);
        parentUI = null;
    }
}
