/*
 * Top-layer panel that covers the screen while it is shown. Each show resets the
 * ScreenLockerHandle component found on the lock object. NeedUpdate turns on the per-frame Update,
 * which moves the panel to the last sibling whenever another child has been added after it.
 */
using UnityEngine;
using Hotfix;

/// <summary>
/// 锁屏
/// </summary>
public class ScreenLocker : UIPanel, IUIGeneral
{
    public const string RESPATH = "assets/res/prefabs/ui/panels/screenlocker.prefab";
    public ReferenceCollector collector;
    public GameObject m_Obj_LockHandle;

    private ScreenLockerHandle m_LockHandle;

    public string GetResPath()
    {
        return RESPATH;
    }

    public void InitGeneralObjects(GameObject collectorObj)
    {
        var collector = collectorObj.GetComponent<ReferenceCollector>();
        if (collector != null) this.InitGeneralObjects(collector);
    }

    public void InitGeneralObjects(ReferenceCollector collector)
    {
        this.collector = collector;
        var objs = collector.ReferenceMap;
        this.m_Obj_LockHandle = objs[0] as GameObject;
    }

    public void ClearGeneralObjects()
    {
        this.collector = null;
        this.m_Obj_LockHandle = null;
    }

    public ScreenLocker() : base(EUILayer.Top, EUIRepelType.None, EUIRepelType.None)
    {
    }

    protected override void OnShow()
    {
        // The lock object must carry a ScreenLockerHandle, or the reset call fails.
        m_LockHandle = m_Obj_LockHandle.GetComponent<ScreenLockerHandle>();
        m_LockHandle.ResetHandle();
        NeedUpdate = true;
    }

    protected override void OnDestroy()
    {
        m_LockHandle = null;
    }

    protected override void Update()
    {
        // In Unity's UI ordering the last sibling draws on top. The check avoids reordering every
        // frame when the panel is already last.
        if (transform.GetSiblingIndex() != transform.parent.childCount - 1)
            transform.SetAsLastSibling();     
    }
}
