/*
 * Wraps one GameObject for the ECS layer. It caches the Transform, the RectTransform (null when
 * the transform is not one) and the starting local scale, and exposes setters for position,
 * anchored position, scale, rotation, activity and layer. Instances come from Create, which reuses
 * an object from the class pool when one is there. OnDestroy puts scale and rotation back before
 * dropping the references.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameObjectSystem:ECSSystem
{
    /// <summary>
    /// Private, so instances come only through Create.
    /// </summary>
    private GameObjectSystem() { }

    public static GameObjectSystem Create(GameObject gameObject)
    {
        // A null pop means nothing was pooled, so a new instance is built; either way init rebinds
        // it to the given object.
        var gameObjectSys = SingletonExt<Hotfix.Core.ClassPool>.Instance.Pop(typeof(GameObjectSystem)) as GameObjectSystem;
        if (gameObjectSys == null) gameObjectSys = new GameObjectSystem();
        gameObjectSys.init(gameObject);
        return gameObjectSys;
    }

    private void init(GameObject gameObject)
    {
        this.gameObject = gameObject;
        transform = gameObject.transform;
        // The as cast leaves rectTransform null for plain 3D transforms, so the anchored-position
        // setters need a UI object.
        rectTransform = transform as RectTransform;
        // The scale at bind time becomes the value SetToDefaultScale restores.
        originalLocalScale = transform.localScale;
    }
    /// <summary>
    /// 物体引用
    /// </summary>
    public GameObject gameObject { get; private set; }
    /// <summary>
    /// 3D物体的Transform
    /// </summary>
    public Transform transform { get; private set; }
    /// <summary>
    /// U3D提供的2Dtransform
    /// </summary>
    public RectTransform rectTransform { get; private set; }
    /// <summary>
    /// 3D物体设置世界坐标
    /// </summary>
    /// <param name="worldPos"></param>
    public void SetPosition(Vector3 worldPos)
    {
        transform.position = worldPos;
    }

    /// <summary>
    /// 设置本地坐标
    /// </summary>
    /// <param name="localPos"></param>
    public void SetLocalPosition(Vector3 localPos)
    {
        transform.localPosition = localPos;
    }

    public void SetLocalPosition(float x = 0f, float y = 0f, float z = 0f)
    {
        transform.localPosition = new Vector3(x, y, z);
    }

    public void Set2DLocalPosition(float x, float y)
    {
        // Copies the current local position so z is kept while x and y change.
        Vector3 v = transform.localPosition;
        v.x = x;
        v.y = y;
        transform.localPosition = v;
    }
    /// <summary>
    /// 设置锚点位置
    /// </summary>
    /// <param name="anchorPos"></param>
    public void SetAnchoredPosition(Vector2 anchorPos)
    {
        rectTransform.anchoredPosition = anchorPos;
    }

    public void SetAnchoredPosition(float x = 0f, float y = 0f)
    {
        rectTransform.anchoredPosition = new Vector2(x, y);
    }

    /// <summary>
    /// 设置为原始缩放
    /// </summary>
    public void SetToDefaultScale()
    {
        transform.localScale = originalLocalScale;
    }

    public Vector3 originalLocalScale { get; private set; } = Vector3.one;
    
    /// <summary>
    /// Updates both the remembered default and the live scale, so later SetToDefaultScale calls
    /// return to this value.
    /// </summary>
    public void SetOriginalScale(Vector3 scale)
    {
        originalLocalScale = scale;
        transform.localScale = scale;
    }

    /// <summary>
    /// 设置局部缩放
    /// </summary>
    /// <param name="scale"></param>
    public void SetScale(Vector3 scale)
    {
        transform.localScale = scale;
    }
    /// <summary>
    /// 设置物体的可见性
    /// </summary>
    /// <param name="active"></param>
    public void SetActive(bool active)
    {
        gameObject.SetActive(active);
    }
    /// <summary>
    /// 设置局部旋转
    /// </summary>
    /// <param name="localRotation"></param>
    public void SetLocalRotation(Quaternion localRotation)
    {
        transform.localRotation = localRotation;
    }

    /// <summary>
    /// 设置世界位置下的旋转
    /// </summary>
    /// <param name="worldRotation"></param>
    public void SetRotation(Quaternion worldRotation)
    {
        transform.rotation = worldRotation;
    }

    public void SetLayer(int layer)
    {
        // Skips the write when the object is gone or is already on that layer.
        if(this.gameObject!= null && this.gameObject.layer != layer)
        {
            this.gameObject.layer = layer;
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Scale and rotation are restored before the references are cleared, since both setters go
        // through transform.
        SetToDefaultScale();
        SetLocalRotation(Quaternion.identity);
        gameObject = null;
        transform = null;
        originalLocalScale = Vector3.one;
    }
}
