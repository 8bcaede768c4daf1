/*
 * Tracks every shown panel in a static list and, when one is shown, applies its repel flags to
 * each panel already open: closing it, hiding it, pausing it or calling its custom-repel hook.
 * Each effect other than closing is stored in the new panel's own record list, and the
 * OnAfterClose override undoes those records in reverse order. Counters on the affected panel let
 * several panels hide or pause it at once, and it is released only when the last of them closes. A
 * queue group makes Open wait while another panel of the same group is open, and closing a panel
 * opens the next waiting panel of its group.
 */
using System.Collections.Generic;
using DG.Tweening;
using ElravexUI;
using UnityEngine;

/// <summary>
/// 面板：显示在自己的层上；打开时按互斥标记处理已打开的面板，关闭时恢复
/// </summary>
public abstract class UIPanel : UIBase
{
    /// <summary>
    /// Shared by all panels, in the order they were shown; a panel is added in OnBeforeShow and
    /// removed in OnAfterClose.
    /// </summary>
    private static readonly List<UIPanel> openPanels = new List<UIPanel>();

    /// <summary>
    /// Bit flags: repelType is what this panel does to panels already open, and beRepelType is what
    /// it accepts from panels opened after it (the constructor's CelerType).
    /// </summary>
    public EUILayer eUILayer { get; private set; }
    public EUIRepelType repelType { get; private set; }
    public EUIRepelType beRepelType { get; private set; }

    /// <summary>
    /// 自定义互斥组（EUIRepelGroup按位），与后打开面板的组有交集时调用OnCustomRepel；同组面板（如主界面的ToolbarPanel与MiddleBtnsPanel）并存，不互斥
    /// </summary>
    protected int customRepelGroupId;

    /// <summary>
    /// 打开时是否播放面板音效(转场之类的面板不播)
    /// </summary>
    protected bool IsPlayPanelAudioEffect = true;

    /// <summary>
    /// Panels this one hid, paused or custom-repelled, kept so OnAfterClose can undo exactly those
    /// effects; a panel that was closed outright gets no record.
    /// </summary>
    private readonly List<RepelRecord> repelled = new List<RepelRecord>();

    private struct RepelRecord
    {
        public UIPanel panel;
        public bool hide;
        public bool pause;
        public bool custom;
    }

    /// <summary>
    /// 打开动画
    /// </summary>
    public EUIAnimaType eUIAnimaType { get; private set; }

    /// <summary>
    /// 排队组：同组的面板依次打开，前一个关闭后才打开下一个
    /// </summary>
    protected EUIQueueGroup eUIQueueGroup;

    /// <summary>
    /// Panels of every queue group waiting to open; openNextQueued scans from the front, so each
    /// group opens in the order its panels were queued.
    /// </summary>
    private static readonly List<UIPanel> queuedPanels = new List<UIPanel>();

    protected UIPanel(EUILayer layer = EUILayer.Default, EUIRepelType RepelType = EUIRepelType.None, EUIRepelType CelerType = EUIRepelType.None, EUIAnimaType animaType = EUIAnimaType.None)
    {
        eUILayer = layer;
        this.repelType = RepelType;
        this.beRepelType = CelerType;
        eUIAnimaType = animaType;
    }

    public void Open()
    {
        if ((repelType & EUIRepelType.RepetOpenClose) != 0 && eUIState == EUIState.Open)
        {
            // 已打开时再打开：关闭后重新打开，打开者刚设的数据（OnDestroy会清掉的）留给OnShow
            reopening = true;
            Close();
            reopening = false;
        }
        // Queueing only applies to a panel that isn't loaded yet; a second Open while it waits is
        // ignored, so the panel is queued at most once.
        if (eUIQueueGroup != EUIQueueGroup.None && eUIState == EUIState.Destroy)
        {
            if (queuedPanels.Contains(this))
            {
                return;
            }
            for (int i = 0; i < openPanels.Count; i++)
            {
                if (openPanels[i] != this && openPanels[i].eUIQueueGroup == eUIQueueGroup)
                {
                    queuedPanels.Add(this);
                    return;
                }
            }
        }
        LoadAndShow(null);
    }

    public override void Close()
    {
        // Removing it here also cancels a queued panel that never showed, so openNextQueued won't
        // open it later.
        queuedPanels.Remove(this);
        base.Close();
    }

    /// <summary>
    /// Called after this panel has left openPanels; if another panel of the group is still open,
    /// the panel taken here queues itself again at the end.
    /// </summary>
    private void openNextQueued()
    {
        for (int i = 0; i < queuedPanels.Count; i++)
        {
            if (queuedPanels[i].eUIQueueGroup == eUIQueueGroup)
            {
                var next = queuedPanels[i];
                // It must leave the queue before Open, otherwise the Contains check in Open would
                // return without showing it.
                queuedPanels.RemoveAt(i);
                next.Open();
                return;
            }
        }
    }

    protected override Transform GetParentTransform()
    {
        return UIBaseConfiger.GetLayer(eUILayer);
    }

    internal override void OnBeforeShow()
    {
        // A snapshot is needed because repel may Close panels, and closing can change openPanels
        // while the loop runs.
        var others = openPanels.ToArray();
        openPanels.Add(this);
        for (int i = 0; i < others.Length; i++)
        {
            repel(others[i]);
        }
        // ScaleCur starts the panel at 80% of its current scale and tweens back over 0.2 s, e.g.
        // scale 1 goes to 0.8 and then back to 1.
        if (eUIAnimaType == EUIAnimaType.ScaleCur)
        {
            Vector3 scale = transform.localScale;
            transform.localScale = scale * 0.8f;
            transform.DOScale(scale, 0.2f);
        }
        UIBaseConfiger.DispatchPanelShow(this);
    }

    private void repel(UIPanel other)
    {
        if (other.eUIState != EUIState.Open)
        {
            return;
        }
        // Only flags present on both sides apply, e.g. repelType HideOther|Pausable against
        // beRepelType HideOther gives HideOther alone, so the other panel is hidden but not
        // paused.
        EUIRepelType common = repelType & other.beRepelType;
        var record = new RepelRecord { panel = other };
        // A Closable target is closed unless it is also Stackable; a Stackable target is hidden
        // instead, so it can come back when this panel closes.
        if ((common & EUIRepelType.Closable) != 0)
        {
            if ((other.beRepelType & EUIRepelType.Stackable) == 0)
            {
                other.Close();
                return;
            }
            record.hide = true;
        }
        if ((common & EUIRepelType.HideOther) != 0)
        {
            record.hide = true;
        }
        if ((common & EUIRepelType.Pausable) != 0)
        {
            record.pause = true;
        }
        // Groups must overlap without being equal: 0b011 against 0b001 repels, while 0b001 against
        // 0b001 lets the two panels coexist.
        if ((customRepelGroupId & other.customRepelGroupId) != 0 && customRepelGroupId != other.customRepelGroupId)
        {
            record.custom = true;
        }
        if (!record.hide && !record.pause && !record.custom)
        {
            return;
        }
        // Counters let several panels repel the same one; OnCustomRepel fires only on the change
        // from 0 to 1.
        repelled.Add(record);
        if (record.hide)
        {
            other.repelHideCount++;
            other.refreshActive();
        }
        if (record.pause)
        {
            other.pauseCount++;
        }
        if (record.custom)
        {
            other.customRepelCount++;
            if (other.customRepelCount == 1)
            {
                other.OnCustomRepel();
            }
        }
    }

    private int customRepelCount;

    /// <summary>
    /// Records held by other open panels that point at this one are dropped first, so their later
    /// closes don't change counters on a closed panel.
    /// </summary>
    internal override void OnAfterClose()
    {
        openPanels.Remove(this);
        for (int i = 0; i < openPanels.Count; i++)
        {
            openPanels[i].repelled.RemoveAll(r => r.panel == this);
        }
        var list = repelled.ToArray();
        repelled.Clear();
        // Effects are undone newest first, and panels that are no longer open are skipped;
        // OnCustomCancelRepel fires only when a panel's count returns to 0.
        for (int i = list.Length - 1; i >= 0; i--)
        {
            var record = list[i];
            var other = record.panel;
            if (other.eUIState != EUIState.Open)
            {
                continue;
            }
            if (record.hide)
            {
                other.repelHideCount--;
                other.refreshActive();
            }
            if (record.pause)
            {
                other.pauseCount--;
            }
            if (record.custom)
            {
                other.customRepelCount--;
                if (other.customRepelCount == 0)
                {
                    other.OnCustomCancelRepel();
                }
            }
        }
        // Cleared so a later reopen starts with no custom repel left over from repellers that were
        // still open when this panel closed.
        customRepelCount = 0;
        UIBaseConfiger.DispatchPanelClose(this);
        if (eUIQueueGroup != EUIQueueGroup.None)
        {
            openNextQueued();
        }
    }

    /// <summary>
    /// 被同组面板互斥时调用
    /// </summary>
    protected virtual void OnCustomRepel() { }

    /// <summary>
    /// 互斥它的面板关闭后调用
    /// </summary>
    protected virtual void OnCustomCancelRepel() { }
}
