// Stands in for small UnityEngine classes: RectTransformUtility (screen/canvas point conversions; a null camera
// means screen space overlay, where world units are pixels), GUIUtility (the copy buffer, kept in memory),
// QualitySettings (settings kept), Hash128, BatteryStatus.
using System;

namespace UnityEngine
{
    public static class RectTransformUtility
    {
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
            => cam == null ? new Vector2(worldPoint.x, worldPoint.y) : (Vector2)cam.WorldToScreenPoint(worldPoint);

        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            if (cam == null) { worldPoint = new Vector3(screenPoint.x, screenPoint.y, rect.position.z); return true; }
            // intersect the camera ray with the rect's plane
            Ray ray = cam.ScreenPointToRay(screenPoint);
            Vector3 n = rect.rotation * Vector3.back;
            float denom = Vector3.Dot(ray.direction, n);
            if (Math.Abs(denom) < 1e-6f) { worldPoint = Vector3.zero; return false; }
            float d = Vector3.Dot(rect.position - ray.origin, n) / denom;
            worldPoint = ray.GetPoint(d);
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out var w)) return false;
            localPoint = rect.InverseTransformPoint(w);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
            => rect != null && ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out var l) && rect.rect.Contains(l);

    }

    public class GUIUtility
    {
        /// <summary>The clipboard: kept in memory (no desktop clipboard here).</summary>
        public static string systemCopyBuffer { get; set; } = "";
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }

    public enum BatteryStatus { Unknown = 0, Charging = 1, Discharging = 2, NotCharging = 3, Full = 4 }

    /// <summary>A 128-bit hash (the game names the type only).</summary>
    public struct Hash128 { }


}
