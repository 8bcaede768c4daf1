/*
 * Shows map-wide visual effects that follow the main camera: a background sprite chosen per floor,
 * and rain, snow and cloud particle objects. Awake caches the sprite and camera transforms and
 * stores the static instance that ChangeEffect relies on. Floor-based particles go through
 * ShowParticalEffect and weather codes through ChangeEffect; both toggle the same snowy and cloudy
 * objects, so the later call wins. LateUpdate moves each layer whose switch flag is set, using the
 * camera position reached after this frame's Update calls.
 */
using UnityEngine;

public class MapEffectManager : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer m_SpriteRenderer;
    private Transform m_EffectTransform;

    [SerializeField]
    private Transform m_ParticalEffectParentTransform;
    [SerializeField]
    private GameObject m_SnowyEffect;
    [SerializeField]
    private GameObject m_CloudyEffect;
    [SerializeField]
    private GameObject m_RainEffect;
    
    private Vector2Int m_PlayerLocationOffset;
    private Vector2Int m_PreviousPlayerLocation = Vector2Int.zero;

    private Transform m_MainCameraTrans;
    private static MapEffectManager s_Instance;

    /// <summary>
    /// mapEffectSwitch is set by the floor particle selection and weatherEffectSwitch by
    /// ChangeEffect; either one keeps the particle parent following the camera.
    /// </summary>
    private bool mapEffectSwitch;
    private bool bottomEffectSwitch;
    private bool weatherEffectSwitch;

    /// <summary>
    /// Values match the codes in ChangeEffect's switch (0, 1, 2, 3, 8), where RainSnow turns rain
    /// and snow on together. ShowParticalEffect only has cases for None, Snowy and Cloudy.
    /// </summary>
    public enum ParticalEffectType
    {
        None = 0,
        Rainy = 1,
        Snowy = 2,
        RainSnow = 3,
        Cloudy = 8,
    } 

    private void Awake()
    {
        m_EffectTransform = m_SpriteRenderer.transform;
        // Needs CameraManager's main camera to exist before this Awake runs.
        m_MainCameraTrans = MonoSingleton<CameraManager>.instance.MainCamera.transform;
        // ChangeEffect is static and reads s_Instance, so it needs this Awake to have run; a later
        // instance replaces the stored one.
        s_Instance = this;
    }
    void Start() 
    {
    }

    private void Instance_OnMapLoaded(MapPoint obj)
    {
        // Only map ID 0 is handled; on other maps the existing effect state is left untouched.
        if (MonoSingleton<MapManager>.instance.currentMapID == 0)
        {
            int floorNum = obj.mapIndex;
            // A result of 0 means no background sprite, so the sprite object is hidden and stops
            // following the camera.
            uint mapEffectGraphicsNo = GetMapEffectGraphicsNo(floorNum);
            if (mapEffectGraphicsNo != 0)
            {
                bottomEffectSwitch = true;
                m_EffectTransform.gameObject.SetActive(true);
                ShowBackgroundEffect(mapEffectGraphicsNo);
                // forceSet false makes the particle type come from the floor table.
                ShowParticalEffect(floorNum, false, ParticalEffectType.None);
            }
            else
            {
                ShowParticalEffect(floorNum, false, ParticalEffectType.None);
                bottomEffectSwitch = false;
                m_EffectTransform.gameObject.SetActive(false);
            }
        }
    }

    private void LateUpdate()
    {
        // 背景エフェクト用
        if (bottomEffectSwitch)
        {
            SetMapBackgroundEffectPosition();
        }

        // パーティクルエフェクト用
        if (mapEffectSwitch || weatherEffectSwitch)
        {
            SetMapParticalEffectPosition();
        }
    }

    /// <summary>背景エフェクトの位置更新処理</summary>
    private void SetMapBackgroundEffectPosition()
    {
        // Slerp with t 0.5 covers half the remaining distance each frame, so the sprite trails the
        // camera. Scaling y by 0.8 gives parallax: with the camera at (10, 20) the target is (10,
        // 16) with z 0.
        m_EffectTransform.position = Vector3.Slerp(m_EffectTransform.position, new Vector2(m_MainCameraTrans.position.x, m_MainCameraTrans.position.y * 0.8f), 0.5f);
    }

    /// <summary>背景エフェクトの表示／更新処理</summary>
    public void ShowBackgroundEffect(uint graphicsNo)
    {
        ExternalAbManager.LoadSpriteAsync(m_SpriteRenderer, graphicsNo);
    }

    /// <summary>背景エフェクトを取得処理</summary>
    public uint GetMapEffectGraphicsNo(int floor)
    {
        // Every floor, including 0, yields 0 here, so the caller takes the hidden-background
        // branch.
        uint effectGraphicsNo = 0;
        switch (floor)
        {
            case 0:
                effectGraphicsNo = 0;
                break;
        }
        return effectGraphicsNo;
    }

    /// <summary>パーティクルエフェクトの表示／更新処理</summary>
    public void ShowParticalEffect(int floor, bool forceSet = false, ParticalEffectType targetType = ParticalEffectType.None)
    {
        // Set first and cleared only for None, so any other type keeps the particle parent
        // tracking the camera.
        mapEffectSwitch = true;
        ParticalEffectType targetParType = GetParticalEffectType(floor, forceSet, targetType);
        switch (targetParType)
        {
            case ParticalEffectType.None:
                m_CloudyEffect.SetActive(false);
                m_SnowyEffect.SetActive(false);
                mapEffectSwitch = false;
                break;
            case ParticalEffectType.Snowy:
                m_CloudyEffect.SetActive(false);
                m_SnowyEffect.SetActive(true);
                break;
            case ParticalEffectType.Cloudy:
                m_CloudyEffect.SetActive(true);
                m_SnowyEffect.SetActive(false);
                break;
        }
    }

    /// <summary>パーティクルエフェクトの位置更新処理</summary>
    private void SetMapParticalEffectPosition()
    {
        // Unlike the background, this snaps straight to the camera each frame, with z fixed at 0.
        m_ParticalEffectParentTransform.position = new Vector3(m_MainCameraTrans.position.x, m_MainCameraTrans.position.y, 0);
    }

    private ParticalEffectType GetParticalEffectType(int floor, bool forceSet, ParticalEffectType targetType)
    {
        // forceSet lets the caller bypass the floor table; targetType is ignored otherwise.
        if (forceSet)
        {
            return targetType;
        }
        else
        {
            return GetParticalEffectType(floor);
        }
    }

    /// <summary>パーティクルエフェクトを取得処理</summary>
    private ParticalEffectType GetParticalEffectType(int floor)
    {
        // Floors not listed below get None.
        ParticalEffectType effectType = ParticalEffectType.None;
        switch (floor)
        {
            case 30689:
            case 30691:
            case 30692:
            case 30693:
            case 30694:
            case 30695:
                effectType = ParticalEffectType.Cloudy;
                break;
        }
        return effectType;
    }

    private void OnDestroy()
    {
    }

    public static void ChangeEffect(int effect, int level, string option)
    {
        // Left on for every code but 0; a code with no case keeps the flag on and leaves all three
        // objects as they were.
        s_Instance.weatherEffectSwitch = true;
        switch (effect)
        {
            case 0:
                s_Instance.weatherEffectSwitch = false;
                s_Instance.m_RainEffect.SetActive(false);
                s_Instance.m_SnowyEffect.SetActive(false);
                s_Instance.m_CloudyEffect.SetActive(false);
                break;
            case 1:
                s_Instance.m_RainEffect.SetActive(true);
                s_Instance.m_SnowyEffect.SetActive(false);
                s_Instance.m_CloudyEffect.SetActive(false);
                break;
            case 2:
                s_Instance.m_RainEffect.SetActive(false);
                s_Instance.m_SnowyEffect.SetActive(true);
                s_Instance.m_CloudyEffect.SetActive(false);
                break;
            case 3:
                s_Instance.m_RainEffect.SetActive(true);
                s_Instance.m_SnowyEffect.SetActive(true);
                s_Instance.m_CloudyEffect.SetActive(false);
                break;
            case 8:
                s_Instance.m_RainEffect.SetActive(false);
                s_Instance.m_SnowyEffect.SetActive(false);
                s_Instance.m_CloudyEffect.SetActive(true);
                break;
        }
  
    }


}
