using UnityEngine;

public static class CameraExtension
{
    /// <summary>
    /// 正交相机看到的世界范围（中心为相机位置，高为2倍orthographicSize，宽按相机宽高比）
    /// </summary>
    public static Bounds OrthographicBounds(this Camera camera)
    {
        float height = camera.orthographicSize * 2f;
        return new Bounds(camera.transform.position, new Vector3(height * camera.aspect, height, 0f));
    }
}
