/*
 * Loads a GameObject asset by path through ResourceManager, either asynchronously or at once, then
 * instantiates it a single time. Parent, position, anchored position, rotation, scale and active
 * state set before the instance exists are cached and applied in CreateInstance. Values never set
 * fall back to the asset's own transform. Ready callbacks run once when loading ends, whether it
 * succeeded or failed. Destroy cancels a pending load, releases an uninstantiated asset and
 * destroys the instance. It also runs when the instance is destroyed from elsewhere, through
 * ObjectHelper.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class MPrefab
{
    private Vector2 _anchoredPosition;
    /// <summary>
    /// These flags mark values set explicitly; in CreateInstance, unset ones are taken from the
    /// asset's transform.
    /// </summary>
    private bool _anchorPosBl;
    private GameObject _orginalGameObject;
    private Transform _parent;
    private bool _posBl;
    private RectTransform _rectTransform;
    private bool _rotBl;
    private bool _sclBl;

    /// <summary>
    /// Non-zero only while an asynchronous load is pending; OnDestroy uses it to cancel that load.
    /// </summary>
    private int assetLoadHandle;
    private Action<MPrefab> assetReadyCallBack;
    /// <summary>
    /// When false, the caller must call CreateInstance after IsReady becomes true.
    /// </summary>
    private readonly bool createInstanceImmediate;
    private bool dontDestroy;
    private ObjectHelper objHelper;
    private Vector2 offsetMax;
    private Vector2 offsetMin;
    /// <summary>
    /// 资源路径
    /// </summary>
    protected string resPath;
    public string Sign;
    private bool _active = true;
    private Vector3 _position = Vector3.zero;
    private Quaternion _rotation = Quaternion.identity;
    private Vector3 _scale = Vector3.one;

    /// <summary>
    /// 创建时自动加载资源
    /// </summary>
    /// <param name="resPath"></param>
    /// <param name="assetReadyCallBack"></param>
    public MPrefab(string resPath, Action<MPrefab> assetReadyCallBack = null, bool asynCreate = true, bool createInstanceImmediate = true)
    {
        this.resPath = resPath;
        this.assetReadyCallBack = assetReadyCallBack;
        this.createInstanceImmediate = createInstanceImmediate;

        if (asynCreate)
            this.assetLoadHandle = ResourceManager.Instance.LoadAssetAsync(resPath, typeof(GameObject), assetReady);
        else
        {
            // The synchronous path runs assetReady, and so the ready callback, before the
            // constructor returns.
            assetReady(ResourceManager.Instance.LoadAsset(resPath, typeof(GameObject)));
        }
    }

    public GameObject gameObject { get; private set; }

    public Transform transform { get; private set; }

    public bool IsDestroy { get; private set; }

    public bool IsReady { get; private set; }

    public string ResPath
    {
        get { return resPath; }
    }

    public void AddReadyCallBack(Action<MPrefab> readyCallBack)
    {
        if (readyCallBack == null)
        {
            return;
        }

        // Already loaded: the callback runs at once. After a failed load IsReady stays false, so a
        // callback added later is only stored.
        if (IsReady)
        {
            readyCallBack(this);
            return;
        }

        assetReadyCallBack += readyCallBack;
    }

    private void assetReady(UnityEngine.Object assetObj)
    {
        // Cleared first so a later OnDestroy does not try to cancel a load that has finished.
        this.assetLoadHandle = 0;

        // A load that finishes after Destroy is ignored, and no callback runs.
        if (this.IsDestroy)
        {
            return;
        }

        // Callbacks below still run after a failure, so they must check IsReady.
        if (assetObj == null)
        {
            Log.Error(string.Format("资源加载失败:{0}", resPath));
        }
        else
        {
            this.IsReady = true;
            this._orginalGameObject = assetObj as GameObject;
            if (createInstanceImmediate)
            {
                CreateInstance();

            }
        }

        if (assetReadyCallBack != null)
        {
            // The callbacks are detached before invoking, so each runs once. One added during the
            // invoke sees IsReady and runs immediately.
            Action<MPrefab> callback = assetReadyCallBack;
            this.assetReadyCallBack = null;
            callback.Invoke(this);
        }
    }

    public virtual bool CreateInstance()
    {
        if (IsDestroy || !IsReady)
            return false;

        // Only one instance per MPrefab. A second call returns false, as does a call after the
        // asset reference was released.
        if (this.gameObject != null || this._orginalGameObject == null)
            return false;


        gameObject = GameObject.Instantiate(_orginalGameObject, _parent);


        if (!this._posBl)
            this._position = this._orginalGameObject.transform.localPosition;
        if (!this._sclBl)
            this._scale = this._orginalGameObject.transform.localScale;
        if (!this._rotBl)
            this._rotation = this._orginalGameObject.transform.localRotation;

        transform = gameObject.transform;

        // For UI objects the asset's offsets are kept for SetParent and the anchored position is
        // applied. localPosition is applied only if set explicitly, because it would override the
        // anchored position.
        if (transform is RectTransform)
        {
            _rectTransform = transform as RectTransform;
            var resrectTransform = _orginalGameObject.transform as RectTransform;
            this.offsetMin = resrectTransform.offsetMin;
            this.offsetMax = resrectTransform.offsetMax;
            if (!this._anchorPosBl)
                this._anchoredPosition = resrectTransform.anchoredPosition;
            SetAnchorPosition(this._anchoredPosition);
            if (this._posBl)
                SetPosition(this._position);
        }
        else
        {
            SetPosition(this._position);
        }


        SetScale(this._scale);
        SetRotation(this._rotation);
        SetActive(this._active);
        // Hooks the instance's destruction so that destroying the GameObject elsewhere also runs
        // Destroy.
        objHelper = ObjectHelper.Get(gameObject);
        objHelper.AddDestroyCallBack(onDestroy);

        if (dontDestroy)
        {
            GameObject.DontDestroyOnLoad(this.gameObject);
        }

        // Once instantiated, the asset is no longer held, so OnDestroy calls DisposeAsset only
        // when no instance was made.
        _orginalGameObject = null;
        return true;
    }
    /// <summary>
    /// 设置不销毁
    /// </summary>
    public void DontDestroyOnLoad()
    {
        this.dontDestroy = true;
        if (this.gameObject)
            GameObject.DontDestroyOnLoad(this.gameObject);
    }

    /// <summary>
    /// 设置父级
    /// </summary>
    /// <param name="parent"></param>
    public void SetParent(Transform parent)
    {
        _parent = parent;
        if (gameObject != null)
        {
            // SetParent keeps the world position by default, which changes local values, so the
            // cached anchors, offsets and transform values are re-applied afterwards.
            gameObject.transform.SetParent(parent);

            if (_rectTransform != null)
            {
                _rectTransform.anchoredPosition = _anchoredPosition;
                _rectTransform.offsetMax = offsetMax;
                _rectTransform.offsetMin = offsetMin;
            }

            SetPosition(_position);
            SetScale(_scale);
            SetRotation(_rotation);
        }
    }

    /// <summary>
    /// 设置物体坐标
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="z"></param>
    public void SetPosition(float x, float y, float z)
    {
        SetPosition(new Vector3(x, y, z));
    }

    internal void SetPosition(Vector3 vPos)
    {
        // Each internal setter also raises its flag, so CreateInstance keeps this value instead of
        // the asset's.
        _position = vPos;
        _posBl = true;
        if (transform != null)
            transform.localPosition = this._position;
    }
    /// <summary>
    /// 设置物体坐标
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    public void SetAnchorPosition(float x, float y)
    {
        SetAnchorPosition(new Vector2(x, y));
    }

    internal void SetAnchorPosition(Vector2 vPos)
    {
        _anchoredPosition = vPos;
        _anchorPosBl = true;
        if (_rectTransform != null)
            _rectTransform.anchoredPosition = this._anchoredPosition;
    }
    /// <summary>
    /// 设置物体缩放
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="z"></param>
    public void SetScale(float x, float y, float z)
    {
        SetScale(new Vector3(x, y, z));
    }

    internal void SetScale(Vector3 vScale)
    {
        _scale = vScale;
        _sclBl = true;
        if (transform != null)
            transform.localScale = _scale;
    }

    /// <summary>
    /// 设置物体旋转
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="z"></param>
    public void SetRotate(float x, float y, float z)
    {
        SetRotation(Quaternion.Euler(x, y, z));
    }

    public void SetRotation(float x, float y, float z, float w)
    {
        SetRotation(new Quaternion(x, y, z, w));
    }

    internal void SetRotation(Quaternion rotation)
    {
        _rotation = rotation;
        _rotBl = true;
        if (transform != null)
            transform.localRotation = _rotation;
    }
    /// <summary>
    /// 设置模型隐藏
    /// </summary>
    public void SetActive(bool bActive)
    {
        _active = bActive;
        if (gameObject != null)
            gameObject.SetActive(_active);
    }
    private void onDestroy(GameObject obj)
    {
        Destroy();
    }
    public void Destroy()
    {
        // Repeat calls do nothing; IsDestroy is set only after teardown completes.
        if (this.IsDestroy)
            return;

        this.OnDestroy();

        this.IsDestroy = true;
    }

    protected virtual void OnDestroy()
    {
        if (objHelper != null)
        {
            // The destroy hook is removed before GameObject.Destroy below, so destroying the
            // instance does not call Destroy again.
            objHelper.RemoveDestroyCallBack(onDestroy);
            objHelper = null;
        }

        if (assetLoadHandle != 0)
        {
            ResourceManager.Instance.RemoveAssetLoadHandle(assetLoadHandle);
            assetLoadHandle = 0;
        }
        if (_orginalGameObject != null)
        {
            ResourceManager.Instance.DisposeAsset(_orginalGameObject);
            _orginalGameObject = null;
        }
        resPath = null;
        _parent = null;
        transform = null;
        if (gameObject != null)
        {
            // GetComponentsInChildren without includeInactive finds only active children, so
            // IDestroy on inactive children is not called here.
            var destroylist = gameObject.GetComponentsInChildren<IDestroy>();
            for (int i = 0, max = destroylist.Length; i < max; ++i)
            {
                destroylist[i].Destroy();
            }
            GameObject.Destroy(gameObject);
        }
        this.IsReady = false;

        this.assetReadyCallBack = null;
    }
}
