/*
 * Drives how an entity's sprite is drawn through either a SpriteRenderer or a UI Image. OnAdd
 * finds the entity's GameObjectSystem and picks the mode from whichever component it finds, and
 * every later sprite, flip, color, alpha and material call branches on that mode. Blend color,
 * gray strength, effect strength and the weather keyword are cached in fields, and updateMat
 * pushes them into curMat each time a material is set, so values set before a material exist are
 * not lost. SetMaterial installs a private copy that this system destroys when it is replaced or
 * destroyed; SetSharedMaterial installs the given material, which it never destroys. When the
 * material has _Center or _UVRect, changes to the sprite, the flip and (in Image mode) the
 * position recompute those vectors; OnDestroy restores the original color, clears the sprite and
 * flip, frees owned objects and resets most fields.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;

public class RenderSystem : ECSSystem
{
    /// <summary>
    /// Set once in OnAdd; every method that touches spriteRender or img branches on it.
    /// </summary>
    public ERenderSysMode renderModel { get; private set; } = ERenderSysMode.SpriteRenderer;
    public bool FlipX { get; private set; } = false;
    public float grayStrength { get; private set; } = 0;
    public float effectStrength { get; private set; } = 0;
    public Color blendColor { get; private set; } = Color.white;
    /// <summary>
    /// Packed vector sent to _Center: x carries the horizontal flip sign (-1 or 1), z and w carry
    /// the sprite center, and y stays 1.
    /// </summary>
    private Vector4 flip = Vector4.one;
    /// <summary>
    /// Last material given to SetMaterial or SetSharedMaterial, compared by reference so that
    /// passing the same material again does nothing.
    /// </summary>
    protected Material originalMat = null;
    /// <summary>
    /// Component color captured in OnAdd and written back in OnDestroy.
    /// </summary>
    private Color originalColor;
    private GameObjectSystem objSys;
    private SpriteLoader spLoader = null;
    /// <summary>
    /// True while curMat is not owned here; when false, curMat is a copy that is destroyed when
    /// replaced or when the system is destroyed.
    /// </summary>
    private bool isSharedMat = true;
    private Material curMat = null;
    private Sprite curSprite = null;
    private bool isLoadModel = false;
    protected SpriteRenderer spriteRender { get; private set; }
    protected Image img { get; private set; }
    /// <summary>
    /// This flag and the next cache HasProperty results. updateMat refreshes them, and they guard
    /// every _Center and _UVRect write.
    /// </summary>
    private bool hasCenterProperty = false;
    private bool hasUVRectProperty = false;
    private static int UVRectPropertyId = Shader.PropertyToID("_UVRect");
    private static int CenterPropertyId = Shader.PropertyToID("_Center");
    private static int ColorEffPropertyId = Shader.PropertyToID("_ColorEff");
    private static int GrayStrengthPropertyId = Shader.PropertyToID("_GrayStrength");
    private static int EffectStrengthPropertyId = Shader.PropertyToID("_EffectStrength");
    /// <summary>
    /// Mirrors an Image by turning its object half a turn around the Y axis.
    /// </summary>
    private static Quaternion Rotation180 = Quaternion.Euler(0, 180, 0);
    /// <summary>
    /// Exists only in Image mode when the material has _Center, so that a move recomputes the
    /// center.
    /// </summary>
    private PositionChangeHelp posHelper = null;
    private RenderOcclusionShowEffect renderOccEff = null;
    private bool isReceiveWeather = false;
    protected override void OnAdd()
    {
        base.OnAdd();
        // GameObjectSystem must already be on the entity; without it the method returns with both
        // components left null.
        objSys = entity.GetSystem<GameObjectSystem>();
        if (objSys == null)
        {
            Debug.LogError("RenderSystem要求其Entity必须要有GameObjectSystem组件");
            return;
        }

        spriteRender = objSys.gameObject.GetComponent<SpriteRenderer>();
        // SpriteRenderer takes priority, and this branch returns before a SpriteLoader is fetched,
        // so spLoader stays null in this mode until one of the LoadSprite calls creates it.
        if (spriteRender != null)
        {
            curMat = spriteRender.sharedMaterial;
            curSprite = spriteRender.sprite;
            originalColor = spriteRender.color;
            renderModel = ERenderSysMode.SpriteRenderer;
            return;
        }
        else
        {
            img = objSys.gameObject.GetComponent<Image>();
            if (img == null)
            {
                Debug.LogError(objSys.gameObject.name + " 没有Image组件");
            }
            else
            {
                curMat = img.material;
                originalColor = img.color;
                curSprite = img.sprite;
            }
            renderModel = ERenderSysMode.Image;
        }

        // In Image mode the loader is fetched right away, so SetSprite and SetNativeSize go
        // through it.
        spLoader = SpriteLoader.Get(entity.GetSystem<GameObjectSystem>().gameObject);
    }
    /// <summary>
    /// 设置Sprite（直接设置，不会走加载流程，可以用于设置动画和图片）
    /// </summary>
    /// <param name="sprite"></param>
    public void SetSprite(Sprite sprite)
    {
        if (isDestroyed)
        {
            return;
        }
        curSprite = sprite;
        // The UV rect and center are refreshed from the new sprite before it is handed out, so the
        // shader gets values for the sprite being shown.
        if (hasUVRectProperty && curSprite != null)
        {
            curMat.SetVector(UVRectPropertyId, Util.GetSpriteUVRect(curSprite));
        }
        if (hasCenterProperty)
        {
            updateCenterProperty();
        }
        // Without a loader the sprite goes straight onto the component; with one, the loader
        // receives it.
        if (spLoader == null)
        {
            if (renderModel == ERenderSysMode.SpriteRenderer)
            {
                spriteRender.sprite = curSprite;
            }
            else
            {
                img.sprite = curSprite;
            }
        }
        else
        {
            spLoader.SetSprite(curSprite);
        }
    }
    private void updateCenterProperty()
    {
        if (hasCenterProperty && curSprite != null)
        {
            // Bounds center is in sprite units; in Image mode it is multiplied by 100, taken to
            // world space through the object's transform, then into the canvas's local space, e.g.
            // (0.5, 1.2) becomes (50, 120) before the transforms.
            var pos = curSprite.bounds.center;
            if (renderModel == ERenderSysMode.Image)
            {
                pos = objSys.transform.TransformPoint(pos * 100);
                pos = img.canvas.transform.InverseTransformPoint(pos);
            }
            // Only z and w change here, so the flip sign in flip.x is kept.
            flip.z = pos.x;
            flip.w = pos.y;
            curMat.SetVector(CenterPropertyId, flip);
        }
    }
    /// <summary>
    /// 设置水平方向翻转
    /// </summary>
    /// <param name="bl"></param>
    public void SetFlipX(bool bl)
    {
        if (isDestroyed)
        {
            return;
        }
        FlipX = bl;
        if (renderModel == ERenderSysMode.SpriteRenderer)
        {
            // With a _Center material the renderer's own flipX stays off and the shader gets the
            // mirroring from flip.x instead.
            spriteRender.flipX = bl && !hasCenterProperty;
            flip.x = bl ? -1 : 1;
        }
        else if (renderModel == ERenderSysMode.Image)
        {
            // Image mode mirrors by rotating the object, so flip.x stays 1 to avoid mirroring
            // twice.
            objSys.SetRotation(bl ? Rotation180 : Quaternion.identity);
            flip.x = 1;
        }
        if (hasCenterProperty && curMat != null)
        {
            updateCenterProperty();
            curMat.SetVector(CenterPropertyId, flip);
        }
    }
    /// <summary>
    /// 通过资源ID加载Sprite（异步）
    /// </summary>
    /// <param name="staticPicId"></param>
    public void LoadSprite(uint staticPicId, bool asyncLoad = true)
    {
        if (isDestroyed)
        {
            return;
        }
        // Created lazily, which covers SpriteRenderer mode where OnAdd does not fetch a loader.
        if (spLoader == null)
        {
            spLoader = SpriteLoader.Get(entity.GetSystem<GameObjectSystem>().gameObject);
        }

        // The id is turned into a bundle path by ExternalAbManager.GetStaticPicPath, then loaded
        // the same way as the path overload.
        spLoader.LoadSprite(ExternalAbManager.GetStaticPicPath(staticPicId), null, true, asyncLoad);
    }
    /// <summary>
    /// 通过资源路径加载Sprite（AB包路径）
    /// </summary>
    /// <param name="spritePath"></param>
    public void LoadSprite(string spritePath, bool asyncLoad = true)
    {
        if (spLoader == null)
        {
            spLoader = SpriteLoader.Get(entity.GetSystem<GameObjectSystem>().gameObject);
        }

        spLoader.LoadSprite(spritePath, null, true, asyncLoad);
    }

    public void LoadSpriteFromProject(string spritePath)
    {
        if (spLoader == null)
        {
            spLoader = SpriteLoader.Get(entity.GetSystem<GameObjectSystem>().gameObject);
        }

        // Switches the loader to ResourceManager.Instance before loading; this load is always
        // asynchronous.
        spLoader.resMgr = ResourceManager.Instance;
        spLoader.LoadSprite(spritePath, null, true, true);
    }
    /// <summary>
    /// 获取Sprite
    /// </summary>
    /// <returns></returns>
    public Sprite GetSprite()
    {
        return curSprite;
    }

    public void SetNativeSize()
    {
        if (isDestroyed)
        {
            return;
        }
        // Only Image mode resizes; in SpriteRenderer mode the call does nothing.
        if (renderModel == ERenderSysMode.Image)
        {
            if (spLoader == null)
            {
                img.SetNativeSize();
            }
            else
            {
                spLoader.SetNativeSize(true);
            }
        }
    }
    /// <summary>
    /// 设置材料球（会拷贝出一个新的）
    /// </summary>
    /// <param name="mat"></param>
    public virtual void SetMaterial(Material mat, bool isReceiveWeather = false)
    {
        // The reference check means that repeating the current material, null included, is a
        // no-op.
        if (isDestroyed || originalMat == mat)
        {
            return;
        }
        originalMat = mat;
        this.isReceiveWeather = isReceiveWeather;
        Material last = null;
        // The previous material is captured for destruction only if it was an owned copy; a shared
        // one is left alone.
        if (!isSharedMat)
        {
            last = curMat;
        }
        isSharedMat = false;

        if (renderModel == ERenderSysMode.SpriteRenderer)
        {
            spriteRender.material = mat;
            // Unity's Renderer.material getter clones a material shared with other renderers and
            // starts using the clone, so curMat is treated as owned.
            curMat = spriteRender.material;
        }
        else
        {
            if (mat != null)
            {
                // Image has no such getter, so the copy is made explicitly.
                curMat = new Material(mat);
                img.material = curMat;
            }
            else
            {
                img.material = mat;
                curMat = null;
            }
        }
        // The old copy is destroyed only after the new material is in place on the component.
        if (last != null)
        {
            GameObject.Destroy(last);
            last = null;
        }
        updateMat();
    }
    private void updateMat()
    {
        // With no material both property flags are cleared, so later calls skip every shader
        // write.
        if (curMat == null)
        {
            hasCenterProperty = false;
            hasUVRectProperty = false;
            return;
        }
        if (isReceiveWeather)
        {
            curMat.EnableKeyword("RECEIVE_WEATHER");
        }
        else
        {
            curMat.DisableKeyword("RECEIVE_WEATHER");
        }
        curMat.SetColor(ColorEffPropertyId, blendColor);
        curMat.SetFloat(GrayStrengthPropertyId, grayStrength);
        curMat.SetFloat(EffectStrengthPropertyId, effectStrength);

        hasCenterProperty = curMat.HasProperty(CenterPropertyId);
        hasUVRectProperty = curMat.HasProperty(UVRectPropertyId);
        // Re-run so that renderer.flipX and flip.x follow the new hasCenterProperty value.
        SetFlipX(FlipX);
        if (hasUVRectProperty && curSprite != null)
        {
            curMat.SetVector(UVRectPropertyId, Util.GetSpriteUVRect(curSprite));
        }
        if (hasCenterProperty)
        {
            updateCenterProperty();
        }
        // The canvas-space center depends on the object's position only in Image mode, so the
        // position helper is created once when needed and destroyed when a new material no longer
        // has _Center.
        bool needPosHelper = renderModel == ERenderSysMode.Image && hasCenterProperty;
        if (needPosHelper && posHelper == null)
        {
            posHelper = PositionChangeHelp.Get(objSys.gameObject, false, onPosChange);
        }
        else if (!needPosHelper && posHelper != null)
        {
            GameObject.Destroy(posHelper);
            posHelper = null;
        }

        // Lets the occlusion effect rebuild its render commands for the new material.
        if (renderOccEff != null)
        {
            renderOccEff.RefreshRenderCmd();
        }
    }
    /// <summary>
    /// 设置图片的混合色彩
    /// </summary>
    /// <param name="color"></param>
    public void SetBlendColor(Color color)
    {
        if (isDestroyed)
        {
            return;
        }
        // Stored even without a material; updateMat applies it when one is set.
        this.blendColor = color;
        if (curMat != null)
        {
            curMat.SetColor(ColorEffPropertyId, blendColor);
        }
    }
    /// <summary>
    /// 恢复图片的混合色彩
    /// </summary>
    public void SetToDefaultEffectColor()
    {
        if (isDestroyed)
        {
            return;
        }
        // Resets to white, the same value the field starts with and returns to in OnDestroy.
        blendColor = Color.white;
        if (curMat != null)
        {
            curMat.SetColor(ColorEffPropertyId, blendColor);
        }
    }
    /// <summary>
    /// 设置灰度
    /// </summary>
    /// <param name="grayStrength"></param>
    public void SetGrayStrength(float grayStrength)
    {
        if (isDestroyed)
        {
            return;
        }
        // Cached so that a later material receives it too.
        this.grayStrength = grayStrength;
        if (curMat != null)
        {
            curMat.SetFloat(GrayStrengthPropertyId, grayStrength);
        }
    }
    /// <summary>
    /// 设置颜色反向叠加程度
    /// </summary>
    /// <param name="effectStrength"></param>
    public void SetEffectStrength(float effectStrength)
    {
        if (isDestroyed)
        {
            return;
        }
        this.effectStrength = effectStrength;
        if (curMat != null)
        {
            curMat.SetFloat(EffectStrengthPropertyId, effectStrength);
        }
    }
    /// <summary>
    /// 设置渲染的颜色
    /// </summary>
    /// <param name="col"></param>
    public void SetRenderColor(Color col)
    {
        // Changes the component's own color, separate from the shader's _ColorEff blend color.
        if (renderModel == ERenderSysMode.SpriteRenderer)
        {
            spriteRender.color = col;
        }
        else if (renderModel == ERenderSysMode.Image)
        {
            img.color = col;
        }
    }
    /// <summary>
    /// 获取渲染的颜色
    /// </summary>
    /// <returns></returns>
    public Color GetRenderColor()
    {
        if (renderModel == ERenderSysMode.SpriteRenderer)
        {
            return spriteRender.color;
        }
        else if (renderModel == ERenderSysMode.Image)
        {
            return img.color;
        }
        // Returned when the mode is neither SpriteRenderer nor Image.
        return Color.white;
    }
    /// <summary>
    /// 获取材料球
    /// </summary>
    /// <returns></returns>
    public Material GetMaterial()
    {
        return curMat;
    }
    /// <summary>
    /// 设置材料球(共享，如果用null，必须要和setmaterial一起用，不然内存泄漏，setmaterial一起用，不会释放材料球，材料球就变成共享了)
    /// </summary>
    /// <param name="mat"></param>
    public virtual void SetSharedMaterial(Material mat, bool isReceiveWeather = false)
    {
        // The material is installed as given, without a copy, and isSharedMat set to true keeps it
        // from being destroyed here.
        if (isDestroyed || originalMat == mat)
        {
            return;
        }
        originalMat = mat;
        this.isReceiveWeather = isReceiveWeather;
        Material last = null;
        if (!isSharedMat)
        {
            last = curMat;
        }
        isSharedMat = true;
        if (renderModel == ERenderSysMode.SpriteRenderer)
        {
            // sharedMaterial is used so that Unity does not clone it.
            spriteRender.sharedMaterial = mat;
            curMat = mat;
        }
        else
        {
            img.material = mat;
            curMat = mat;
        }
        if (last != null)
        {
            GameObject.Destroy(last);
            last = null;
        }
        updateMat();
    }
    /// <summary>
    /// 获取共享材料
    /// </summary>
    /// <returns></returns>
    public Material GetSharedMaterial()
    {
        // Reads the component directly, so after SetMaterial in SpriteRenderer mode this is not
        // the same object as curMat.
        if (renderModel == ERenderSysMode.SpriteRenderer)
        {
            return spriteRender.sharedMaterial;
        }
        return img.material;
    }
    /// <summary>
    /// Called by posHelper when the Image moves, because the canvas-space center then changes.
    /// </summary>
    private void onPosChange(PositionChangeHelp helper)
    {
        if (hasCenterProperty && curSprite != null)
        {
            updateCenterProperty();
        }
    }
    /// <summary>
    /// 设置透明度
    /// </summary>
    /// <param name="alpha"></param>
    public virtual void SetAlpha(float alpha)
    {
        if (isDestroyed)
        {
            return;
        }
        // Only the alpha channel changes; RGB is kept, e.g. SetAlpha(0.5f) on (1, 0, 0, 1) gives
        // (1, 0, 0, 0.5).
        if (renderModel == ERenderSysMode.SpriteRenderer)
        {
            var col = spriteRender.color;
            col.a = alpha;
            spriteRender.color = col;
        }
        else if (renderModel == ERenderSysMode.Image)
        {
            var col = img.color;
            col.a = alpha;
            img.color = col;
        }
    }
    /// <summary>
    /// 打开遮挡显示效果（只有渲染2D时支持）
    /// </summary>
    public virtual void OpenOcclusionShowEffect(CameraEvent cameraEvent = CameraEvent.BeforeImageEffects)
    {
        if (isDestroyed)
        {
            return;
        }
        // Only SpriteRenderer mode is handled; in Image mode the call does nothing.
        if (renderModel == ERenderSysMode.SpriteRenderer)
        {
            // Created once on the main camera; later calls re-apply the state only when the camera
            // event differs.
            if (renderOccEff == null)
            {
                renderOccEff = RenderOcclusionShowEffect.Get(objSys.gameObject);
                renderOccEff.SetRenderState(CameraManager.instance.MainCamera, cameraEvent, 1);
            }
            else
            {
                if (cameraEvent != renderOccEff.curCameraEvent)
                {
                    renderOccEff.SetRenderState(CameraManager.instance.MainCamera, cameraEvent, 1);
                }
            }
        }
    }
    /// <summary>
    /// 关闭遮挡显示效果
    /// </summary>
    public virtual void CloseOcclusionShowEffect()
    {
        if (renderOccEff != null)
        {
            // DestroyImmediate removes the component at once, so a later Open creates a fresh one.
            GameObject.DestroyImmediate(renderOccEff);
            renderOccEff = null;
        }
    }
    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Closed first, while objSys and the components are still referenced.
        CloseOcclusionShowEffect();
        FlipX = false;
        flip = Vector4.one;
        if (renderModel == ERenderSysMode.SpriteRenderer)
        {
            if (spriteRender != null)
            {
                spriteRender.flipX = false;
                spriteRender.sprite = null;
                spriteRender.color = originalColor;
                // Only an owned copy is detached from the component; a shared material stays
                // assigned.
                if (!isSharedMat)
                {
                    spriteRender.material = null;
                }
            }
        }
        else if (renderModel == ERenderSysMode.Image)
        {
            if (img != null)
            {
                img.sprite = null;
                img.color = originalColor;
                if (!isSharedMat)
                {
                    img.material = null;
                }
            }
        }
        spriteRender = null;
        img = null;
        if (spLoader != null)
        {
            // The loader is reset through SetToNull before the reference is dropped.
            spLoader.SetToNull();
            spLoader = null;
        }
        objSys = null;
        // The owned copy is destroyed; a shared material is only forgotten.
        if (!isSharedMat && curMat != null)
        {
            UnityEngine.Object.Destroy(curMat);
        }
        curMat = null;
        isSharedMat = true;
        originalMat = null;
        curSprite = null;
        isLoadModel = false;
        hasCenterProperty = false;
        hasUVRectProperty = false;
        // Only the reference is dropped here; the helper component is not destroyed.
        posHelper = null;
        grayStrength = 0;
        effectStrength = 0;
        blendColor = Color.white;
    }
}
