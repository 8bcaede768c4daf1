// Stands in for UnityEngine.Camera, Canvas, CanvasGroup, Font and RenderTexture: no rendering; a camera maps
// between world and screen points (orthographic or perspective), a root canvas covers the screen, a canvas group
// keeps its alpha.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float distance) => origin + direction * distance;
    }

    public class Camera : Behaviour
    {
        static readonly List<Camera> s_All = new List<Camera>();
        public Camera() { s_All.Add(this); }

        public static Camera main
        {
            get
            {
                foreach (var c in s_All) if (c != null && c.isActiveAndEnabled && c.CompareTag("MainCamera")) return c;
                return null;
            }
        }

        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public RenderTexture targetTexture { get; set; }
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        public Rect pixelRect => new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
        public int pixelWidth => (int)pixelRect.width;
        public int pixelHeight => (int)pixelRect.height;
        /// <summary>
        /// The setter ignores the value here, so aspect always follows the pixel rect; in Unity,
        /// setting aspect overrides the ratio until ResetAspect is called.
        /// </summary>
        public float aspect { get => pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight; set { } }

        float HalfHeightAt(float z) => orthographic ? orthographicSize : Math.Max(z, 1e-5f) * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);

        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            Vector3 l = transform.InverseTransformPoint(world);
            float hh = HalfHeightAt(l.z), hw = hh * aspect;
            Rect pr = pixelRect;
            return new Vector3(pr.x + (l.x / hw * 0.5f + 0.5f) * pr.width, pr.y + (l.y / hh * 0.5f + 0.5f) * pr.height, l.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            Rect pr = pixelRect;
            float hh = HalfHeightAt(screen.z), hw = hh * aspect;
            var l = new Vector3(((screen.x - pr.x) / pr.width - 0.5f) * 2f * hw, ((screen.y - pr.y) / pr.height - 0.5f) * 2f * hh, screen.z);
            return transform.TransformPoint(l);
        }
        public Vector3 WorldToViewportPoint(Vector3 world) { var s = WorldToScreenPoint(world); var pr = pixelRect; return new Vector3((s.x - pr.x) / pr.width, (s.y - pr.y) / pr.height, s.z); }
        public Ray ScreenPointToRay(Vector3 pos)
        {
            var near = ScreenToWorldPoint(new Vector3(pos.x, pos.y, nearClipPlane));
            var far = ScreenToWorldPoint(new Vector3(pos.x, pos.y, nearClipPlane + 1f));
            return new Ray(near, far - near);
        }
        /// <summary>
        /// Does nothing in this stub; Unity's Camera.Render draws the camera's view into its target
        /// at once.
        /// </summary>
        public void Render() { }
    }


    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        RenderMode m_RenderMode;
        float m_ScaleFactor = 1f;
        public RenderMode renderMode { get => m_RenderMode; set { m_RenderMode = value; FitScreen(); } }
        public Camera worldCamera { get; set; }
        public float scaleFactor { get => m_ScaleFactor; set { m_ScaleFactor = value > 0f ? value : 1f; FitScreen(); } }

        internal override void OnGameObjectActivated() => FitScreen();

        // A root canvas in screen space covers the screen, as the engine lays it out: centred, screen-sized
        // (divided by scaleFactor), scaled by scaleFactor; screen pixels are then its world units.
        void FitScreen()
        {
            if (m_RenderMode == RenderMode.WorldSpace || gameObject == null || !(transform is RectTransform rt)) return;
            for (var p = rt.parent; p != null; p = p.parent) if (p.GetComponent<Canvas>() != null) return;
            rt.anchorMin = Vector2.zero; rt.anchorMax = Vector2.zero; rt.pivot = new Vector2(0.5f, 0.5f);
            rt.sizeDelta = new Vector2(Screen.width / m_ScaleFactor, Screen.height / m_ScaleFactor);
            rt.localScale = new Vector3(m_ScaleFactor, m_ScaleFactor, m_ScaleFactor);
            rt.position = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0f);
        }
        public bool overrideSorting { get; set; }
        public int sortingOrder { get; set; }
        public bool isRootCanvas => rootCanvas == this;
        public Canvas rootCanvas
        {
            get
            {
                Canvas root = this;
                for (var t = transform.parent; t != null; t = t.parent)
                {
                    var c = t.GetComponent<Canvas>();
                    if (c != null) root = c;
                }
                return root;
            }
        }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { m_Width = width; m_Height = height; this.depth = depth; }
        public int depth { get; set; }
        public static RenderTexture active { get; set; }
        /// <summary>
        /// Each call makes a new texture here and ReleaseTemporary does nothing, whereas Unity
        /// hands temporary textures out from a shared pool and takes them back into it.
        /// </summary>
        public static RenderTexture GetTemporary(int width, int height) => new RenderTexture(width, height, 0);
        public static void ReleaseTemporary(RenderTexture temp) { }
    }

    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }

    public sealed class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }
    }
}
