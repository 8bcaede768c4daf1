/*
 * Camera helpers: the world area an orthographic camera sees, and whether a point lies in the
 * viewport.
 */
using UnityEngine;

public static class CameraExtension
{
    /// <summary>
    /// 正交相机看到的世界范围（中心为相机位置，高为2倍orthographicSize，宽按相机宽高比）
    /// </summary>
    public static Bounds OrthographicBounds(this Camera camera)
    {
        float height = camera.orthographicSize * 2f;
        // Example: size 5 and aspect 1.6 give a box 16 wide and 10 high.
        return new Bounds(camera.transform.position, new Vector3(height * camera.aspect, height, 0f));
    }

    /// <summary>
    /// 世界坐标是否在相机视野内
    /// </summary>
    public static bool ContainsWorldPosition(this Camera camera, Vector3 worldPosition)
    {
        Vector3 viewport = camera.WorldToViewportPoint(worldPosition);
        // The viewport runs 0..1 on both axes, with the edges included.
        return viewport.x >= 0f && viewport.x <= 1f && viewport.y >= 0f && viewport.y <= 1f;
    }
}
