// Stands in for UnityEngine.UI.CanvasScaler: works out the canvas's scale factor from the screen size
// and the reference resolution by its scale mode (match width or height, expand, shrink).
using System;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode { ConstantPixelSize, ScaleWithScreenSize, ConstantPhysicalSize }
        public enum ScreenMatchMode { MatchWidthOrHeight = 0, Expand = 1, Shrink = 2 }
        public enum Unit { Centimeters, Millimeters, Inches, Points, Picas }

        [SerializeField] ScaleMode m_UiScaleMode = ScaleMode.ConstantPixelSize;
        [SerializeField] protected float m_ReferencePixelsPerUnit = 100f;
        [SerializeField] protected float m_ScaleFactor = 1f;
        [SerializeField] protected Vector2 m_ReferenceResolution = new Vector2(800, 600);
        [SerializeField] protected ScreenMatchMode m_ScreenMatchMode = ScreenMatchMode.MatchWidthOrHeight;
        [SerializeField] protected float m_MatchWidthOrHeight;

        public ScaleMode uiScaleMode { get => m_UiScaleMode; set => m_UiScaleMode = value; }
        public float referencePixelsPerUnit { get => m_ReferencePixelsPerUnit; set => m_ReferencePixelsPerUnit = value; }
        public float scaleFactor { get => m_ScaleFactor; set => m_ScaleFactor = Math.Max(0.01f, value); }
        public Vector2 referenceResolution { get => m_ReferenceResolution; set => m_ReferenceResolution = value; }
        public ScreenMatchMode screenMatchMode { get => m_ScreenMatchMode; set => m_ScreenMatchMode = value; }
        public float matchWidthOrHeight { get => m_MatchWidthOrHeight; set => m_MatchWidthOrHeight = value; }

        // the scale the canvas is drawn at for the current screen
        public float currentScaleFactor
        {
            get
            {
                // The ConstantPhysicalSize mode also gives the stored scaleFactor in this stub,
                // unlike Unity, which works the factor out from the screen's DPI and the chosen
                // physical unit.
                if (m_UiScaleMode != ScaleMode.ScaleWithScreenSize || m_ReferenceResolution.x <= 0 || m_ReferenceResolution.y <= 0) return m_ScaleFactor;
                float w = Screen.width / m_ReferenceResolution.x, h = Screen.height / m_ReferenceResolution.y;
                switch (m_ScreenMatchMode)
                {
                    case ScreenMatchMode.Expand: return Math.Min(w, h);
                    case ScreenMatchMode.Shrink: return Math.Max(w, h);
                    default:
                        float lw = (float)Math.Log(w, 2), lh = (float)Math.Log(h, 2);
                        return (float)Math.Pow(2, Mathf.Lerp(lw, lh, m_MatchWidthOrHeight));
                }
            }
        }
    }
}
