/*
 * Drives a panel through EUIState. LoadAndShow moves Destroy to Loading and requests the prefab.
 * onAssetLoaded instantiates it or a UIPlaceholder layout, binds it through IUIGeneral, registers
 * the update callback and moves to Open. Close tears everything down back to Destroy. A Close
 * during Loading only cancels the pending load, and an asset that arrives afterwards is released,
 * not shown. Update and UpdateStep run only while NeedUpdate is set and pauseCount is zero.
 */
using System;
using System.Collections.Generic;
using ElravexUI;
using Hotfix.Core;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// 界面基类：按GetResPath()加载预制体、实例化、通过InitGeneralObjects绑定，关闭时解绑并销毁；
/// 预制体缺失时用按绑定代码生成的空白布局（UIPlaceholder）
/// </summary>
public abstract class UIBase
{
    public GameObject gameObject { get; private set; }
    public Transform transform { get; private set; }
    public int instanceID { get; private set; }
    public EUIState eUIState { get; private set; }
    public bool isHided { get; private set; }
    public bool active { get { return gameObject != null && gameObject.activeSelf; } }

    /// <summary>
    /// 为true时每帧调用Update
    /// </summary>
    protected bool NeedUpdate { get; set; }

    private Object asset;
    private int loadHandle;
    private Transform openParent;
    private MEventHandle updateHandle;
    private List<MEventHandle> trustedHandles;
    private List<UIChild> children;
    /// <summary>
    /// Raised outside this class. While it is above zero, refreshActive keeps the node inactive
    /// whatever isHided says; Close resets it to 0.
    /// </summary>
    internal int repelHideCount;
    /// <summary>
    /// While above zero, onUpdate skips both Update and UpdateStep.
    /// </summary>
    internal int pauseCount;
    /// <summary>
    /// When set, Close skips OnDestroy; the rest of the teardown is unchanged.
    /// </summary>
    internal bool reopening;

    protected abstract Transform GetParentTransform();

    protected void LoadAndShow(Transform parent)
    {
        // Opening is only possible from Destroy; calls made while loading or open are ignored.
        if (eUIState != EUIState.Destroy)
        {
            return;
        }
        eUIState = EUIState.Loading;
        openParent = parent;
        var general = this as IUIGeneral;
        string resPath = general != null ? general.GetResPath() : null;
        // Without a configured loader or a resource path, the placeholder path runs immediately
        // and synchronously.
        if (UIBaseConfiger.AssetLoader != null && !string.IsNullOrEmpty(resPath))
        {
            loadHandle = UIBaseConfiger.AssetLoader(resPath, typeof(GameObject), onAssetLoaded);
        }
        else
        {
            onAssetLoaded(null);
        }
    }

    private void onAssetLoaded(Object loaded)
    {
        loadHandle = 0;
        // The state is no longer Loading because Close ran meanwhile, so the late asset is
        // released instead of shown.
        if (eUIState != EUIState.Loading)
        {
            if (loaded != null) UIBaseConfiger.AssetDisposer?.Invoke(loaded);
            return;
        }
        Transform parent = openParent != null ? openParent : GetParentTransform();
        GameObject go = loaded as GameObject;
        // A loaded prefab without a ReferenceCollector cannot be bound by the generated code, so
        // it is released and the generated layout is used instead.
        if (go != null && this is IUIGeneral && go.GetComponent<ReferenceCollector>() == null)
        {
            // 缺失预制体的空白占位：改用按绑定代码生成的布局
            UIBaseConfiger.AssetDisposer?.Invoke(loaded);
            loaded = null;
            go = null;
        }
        // Keeps the source prefab so that Close can release it; it stays null when the placeholder
        // is used.
        asset = loaded;
        if (go != null)
        {
            go = Object.Instantiate(go, parent, false);
        }
        else
        {
            go = UIPlaceholder.Create(GetType(), parent);
        }
        go.name = GetType().Name;
        gameObject = go;
        transform = go.transform;
        instanceID = go.GetInstanceID();
        transform.SetAsLastSibling();

        var general = this as IUIGeneral;
        if (general != null)
        {
            general.InitGeneralObjects(go);
        }
        eUIState = EUIState.Open;
        // Applies a hide state set by SetHide before loading finished, which had no node to act on
        // at the time.
        refreshActive();
        updateHandle = UIBaseConfiger.UpdateBeat.Add(onUpdate);
        OnBeforeShow();
        OnShow();
    }

    internal virtual void OnBeforeShow() { }

    internal virtual void OnAfterClose() { }

    public virtual void Close()
    {
        if (eUIState == EUIState.Destroy)
        {
            return;
        }
        if (eUIState == EUIState.Loading)
        {
            eUIState = EUIState.Destroy;
            if (loadHandle != 0)
            {
                UIBaseConfiger.AssetLoadHandleRemover?.Invoke(loadHandle);
                loadHandle = 0;
            }
            return;
        }
        eUIState = EUIState.Destroy;

        if (children != null)
        {
            // The list is copied and cleared first because each child's OnAfterClose calls
            // RemoveChild on this panel, which would otherwise change the list during the loop.
            var list = children.ToArray();
            children.Clear();
            for (int i = 0; i < list.Length; i++)
            {
                list[i].Close();
            }
        }

        // OnAfterClose and update removal run before OnDestroy, and bindings are cleared only
        // after OnDestroy, so OnDestroy can still reach bound objects.
        OnAfterClose();
        updateHandle?.Destroy();
        updateHandle = null;
        if (!reopening)
        {
            OnDestroy();
        }
        if (trustedHandles != null)
        {
            for (int i = 0; i < trustedHandles.Count; i++)
            {
                trustedHandles[i].Destroy();
            }
            trustedHandles.Clear();
        }

        var general = this as IUIGeneral;
        if (general != null)
        {
            general.ClearGeneralObjects();
        }
        if (gameObject != null)
        {
            Object.Destroy(gameObject);
        }
        gameObject = null;
        transform = null;
        // Resets the per-open state so the same instance can be opened again with LoadAndShow.
        NeedUpdate = false;
        isHided = false;
        repelHideCount = 0;
        pauseCount = 0;
        if (asset != null)
        {
            UIBaseConfiger.AssetDisposer?.Invoke(asset);
            asset = null;
        }
    }

    /// <summary>
    /// 隐藏/显示界面（不关闭）
    /// </summary>
    public void SetHide(bool hide = true)
    {
        isHided = hide;
        refreshActive();
    }

    /// <summary>
    /// 显示/隐藏界面（不关闭），同SetHide(!active)
    /// </summary>
    public void SetActive(bool active)
    {
        SetHide(!active);
    }

    internal void refreshActive()
    {
        if (gameObject != null)
        {
            // Example: with isHided false but repelHideCount 1, the node stays inactive; it is
            // active only when both allow it.
            gameObject.SetActive(!isHided && repelHideCount == 0);
        }
    }

    /// <summary>
    /// 托管事件句柄，界面关闭时自动移除
    /// </summary>
    public void TrustEventHandle(MEventHandle handle)
    {
        if (handle == null)
        {
            return;
        }
        if (trustedHandles == null)
        {
            trustedHandles = new List<MEventHandle>();
        }
        trustedHandles.Add(handle);
    }

    internal void AddChild(UIChild child)
    {
        if (children == null)
        {
            children = new List<UIChild>();
        }
        if (!children.Contains(child))
        {
            children.Add(child);
        }
    }

    internal void RemoveChild(UIChild child)
    {
        children?.Remove(child);
    }

    private void onUpdate(float deltaTime)
    {
        if (NeedUpdate && pauseCount == 0 && eUIState == EUIState.Open)
        {
            Update();
            // stepTime grows only while updating runs, so paused time does not count. Example:
            // with 0.4s frames, UpdateStep fires on the third frame at 1.2s and the timer restarts
            // at 0, dropping the 0.2s excess.
            stepTime += deltaTime;
            if (stepTime >= StepInterval)
            {
                stepTime = 0f;
                UpdateStep();
            }
        }
    }

    /// <summary>
    /// NeedUpdate时每StepInterval秒调用一次UpdateStep
    /// </summary>
    private const float StepInterval = 1f;
    private float stepTime;

    protected virtual void OnShow() { }

    protected virtual void OnDestroy() { }

    protected virtual void Update() { }

    protected virtual void UpdateStep() { }
}
