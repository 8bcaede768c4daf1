/*
 * Drives the scene's main camera. OnAwake finds or creates an orthographic camera, the PPU setting
 * sizes its view, SetCameraPos stores the follow point, and Update jitters the camera around that
 * stored point while a shake runs. cameraPos is the shared resting position. Every path that ends
 * a shake writes it back to the transform. A position set mid-shake becomes the centre of the
 * jitter and is applied exactly once the shake ends.
 */
using System;
using UnityEngine;

/// <summary>
/// 相机管理：场景主相机（按PPU设置正交视距、跟随位置、抖动），UI相机由UIManager设置
/// </summary>
public class CameraManager : MonoSingleton<CameraManager>
{
    public static Camera UICamera { get; set; }

    public Camera MainCamera { get; private set; }

    /// <summary>
    /// 主相机每单位像素数（视距）
    /// </summary>
    public int CurPPU { get; private set; } = (int)ECameraPPU.Middle;

    /// <summary>
    /// 遮挡剔除只作用于建筑
    /// </summary>
    private bool occlusionOnlyBuilding = true;

    private Vector3 cameraPos;
    private float shakeLeftTime;
    private float shakeStrength;
    private float shakeInterval;
    private float shakeTick;
    private readonly System.Random random = new System.Random();

    protected override void OnAwake()
    {
        MainCamera = Camera.main;
        if (MainCamera == null)
        {
            var cameraObj = new GameObject("MainCamera");
            cameraObj.tag = "MainCamera";
            cameraObj.transform.SetParent(transform, false);
            MainCamera = cameraObj.AddComponent<Camera>();
            MainCamera.orthographic = true;
        }
        cameraPos = MainCamera.transform.position;
        SetMainCameraPPU(CurPPU);
    }

    public void SetMainCameraPPU(int ppu)
    {
        CurPPU = ppu;
        // Half the screen height in world units. Example: a 1080-pixel-high screen at PPU 100
        // gives orthographicSize 5.4, so one world unit spans 100 screen pixels.
        MainCamera.orthographicSize = Screen.height / 2f / ppu;
    }

    public void SetCameraPos(Vector3 pos)
    {
        // Keeps the camera's own z so the orthographic camera stays at its depth.
        cameraPos = new Vector3(pos.x, pos.y, MainCamera.transform.position.z);
        if (shakeLeftTime <= 0)
        {
            MainCamera.transform.position = cameraPos;
        }
    }

    /// <summary>
    /// 战斗镜头：结束抖动，回到战斗视角位置
    /// </summary>
    public void SetBattleCamera()
    {
        StopShake();
        MainCamera.transform.position = cameraPos;
    }

    public void OcclusionOnlyCullingBuilding(bool onlyBuilding)
    {
        occlusionOnlyBuilding = onlyBuilding;
    }

    /// <summary>
    /// 镜头抖动
    /// </summary>
    /// <param name="duration">持续时间（秒）</param>
    /// <param name="strength">抖动幅度（像素）</param>
    /// <param name="interval">每次偏移的间隔（秒）</param>
    public void Shake(float duration, float strength = 10f, float interval = 0f)
    {
        shakeLeftTime = duration;
        shakeStrength = strength;
        shakeInterval = interval;
        shakeTick = 0f;
    }

    public void StopShake()
    {
        if (shakeLeftTime > 0)
        {
            shakeLeftTime = 0;
            MainCamera.transform.position = cameraPos;
        }
    }

    void Update()
    {
        if (shakeLeftTime <= 0)
        {
            return;
        }
        shakeLeftTime -= Time.deltaTime;
        if (shakeLeftTime <= 0)
        {
            shakeLeftTime = 0;
            MainCamera.transform.position = cameraPos;
            return;
        }
        // shakeTick starts at 0, so the first frame of a shake already moves the camera. With an
        // interval of 0, the camera moves every frame.
        shakeTick -= Time.deltaTime;
        if (shakeTick > 0)
        {
            return;
        }
        shakeTick = shakeInterval;
        double angle = random.NextDouble() * Math.PI * 2;
        // Strength is in pixels and is divided by PPU to get world units. Example: strength 10 at
        // PPU 100 gives an offset of up to 0.1 units in a random direction.
        float radius = (float)random.NextDouble() * shakeStrength / CurPPU;
        MainCamera.transform.position = cameraPos + new Vector3((float)Math.Cos(angle) * radius, (float)Math.Sin(angle) * radius, 0);
    }
}
