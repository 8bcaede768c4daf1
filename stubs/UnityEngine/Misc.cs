// Stands in for small UnityEngine classes: RectTransformUtility (screen/canvas point conversions; a null camera
// means screen space overlay, where world units are pixels), GUIUtility (the copy buffer, kept in memory),
// QualitySettings (settings kept), Hash128 (hex string, MD5 of a string), LayerMask, BatteryStatus,
// ISerializationCallbackReceiver.
using System;
using System.Globalization;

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

        public static Bounds CalculateRelativeRectTransformBounds(Transform root, Transform child)
        {
            var corners = new Vector3[4];
            var b = new Bounds();
            bool first = true;
            foreach (var rt in child.GetComponentsInChildren<RectTransform>())
            {
                rt.GetWorldCorners(corners);
                foreach (var c in corners)
                {
                    var p = root.InverseTransformPoint(c);
                    if (first) { b = new Bounds(p, Vector3.zero); first = false; } else b.Encapsulate(p);
                }
            }
            return b;
        }
        public static Vector2 PixelAdjustPoint(Vector2 point, Transform elementTransform, Canvas canvas) => point;
        public static Rect PixelAdjustRect(RectTransform rectTransform, Canvas canvas) => rectTransform.rect;
        public static void FlipLayoutOnAxis(RectTransform rect, int axis, bool keepPositioning, bool recursive)
        {
            Vector2 p = rect.pivot; p[axis] = 1f - p[axis]; rect.pivot = p;
            if (!keepPositioning) { Vector2 a = rect.anchoredPosition; a[axis] = -a[axis]; rect.anchoredPosition = a; }
            Vector2 mn = rect.anchorMin, mx = rect.anchorMax; float t = mn[axis]; mn[axis] = 1f - mx[axis]; mx[axis] = 1f - t;
            rect.anchorMin = mn; rect.anchorMax = mx;
        }
    }

    public class GUIUtility
    {
        /// <summary>The clipboard: kept in memory (no desktop clipboard here).</summary>
        public static string systemCopyBuffer { get; set; } = "";
    }

    public static class QualitySettings
    {
        static readonly string[] s_Names = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
        static int s_Level = 3;
        public static int vSyncCount { get; set; } = 1;
    }

    public enum BatteryStatus { Unknown = 0, Charging = 1, Discharging = 2, NotCharging = 3, Full = 4 }

    [Serializable]
    public struct Hash128 : IEquatable<Hash128>, IComparable<Hash128>
    {
        ulong m_U64_0, m_U64_1;
        public Hash128(ulong u64_0, ulong u64_1) { m_U64_0 = u64_0; m_U64_1 = u64_1; }
        public Hash128(uint u32_0, uint u32_1, uint u32_2, uint u32_3) { m_U64_0 = ((ulong)u32_1 << 32) | u32_0; m_U64_1 = ((ulong)u32_3 << 32) | u32_2; }

        /// <summary>Reads 32 hex digits (shorter strings are zero-padded).</summary>
        public static Hash128 Parse(string hashString)
        {
            var s = (hashString ?? "").Trim().PadRight(32, '0');
            ulong a = 0, b = 0;
            // the inverse of ToString: 16 bytes as hex pairs, the first eight are the low word
            for (int i = 0; i < 8; i++) a |= (ulong)(HexVal(s[2 * i]) * 16 + HexVal(s[2 * i + 1])) << (8 * i);
            for (int i = 0; i < 8; i++) b |= (ulong)(HexVal(s[16 + 2 * i]) * 16 + HexVal(s[16 + 2 * i + 1])) << (8 * i);
            return new Hash128(a, b);
        }
        static int HexVal(char c) => c >= '0' && c <= '9' ? c - '0' : c >= 'a' && c <= 'f' ? c - 'a' + 10 : c >= 'A' && c <= 'F' ? c - 'A' + 10 : 0;
        public static Hash128 Compute(string data)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                var h = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(data ?? ""));
                return new Hash128(BitConverter.ToUInt64(h, 0), BitConverter.ToUInt64(h, 8));
            }
        }
        public override string ToString()
        {
            var sb = new System.Text.StringBuilder(32);
            for (int i = 0; i < 8; i++) sb.Append(((byte)(m_U64_0 >> (8 * i))).ToString("x2"));
            for (int i = 0; i < 8; i++) sb.Append(((byte)(m_U64_1 >> (8 * i))).ToString("x2"));
            return sb.ToString();
        }
        public static bool operator ==(Hash128 a, Hash128 b) => a.m_U64_0 == b.m_U64_0 && a.m_U64_1 == b.m_U64_1;
        public static bool operator !=(Hash128 a, Hash128 b) => !(a == b);
        public bool Equals(Hash128 o) => this == o;
        public override bool Equals(object o) => o is Hash128 h && this == h;
        public override int GetHashCode() => m_U64_0.GetHashCode() ^ m_U64_1.GetHashCode();
        public int CompareTo(Hash128 o) => m_U64_1 != o.m_U64_1 ? m_U64_1.CompareTo(o.m_U64_1) : m_U64_0.CompareTo(o.m_U64_0);
    }

    public struct LayerMask
    {
        int m_Mask;
        public int value { get => m_Mask; set => m_Mask = value; }
        public static implicit operator int(LayerMask mask) => mask.m_Mask;
        public static implicit operator LayerMask(int intVal) => new LayerMask { m_Mask = intVal };
        static readonly string[] s_Layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        public static int NameToLayer(string layerName) => string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(s_Layers, layerName);
        public static int GetMask(params string[] layerNames)
        {
            int m = 0;
            foreach (var n in layerNames) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; }
            return m;
        }
    }

    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();
        void OnAfterDeserialize();
    }
}
