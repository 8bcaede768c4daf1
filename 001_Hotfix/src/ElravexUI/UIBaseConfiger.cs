/*
 * Static settings hub for the UI framework. Callers install the asset load, dispose and
 * handle-removal delegates, register a Canvas for each EUILayer, and subscribe to the panel show
 * and close events and to the per-frame UpdateBeat. Panels find their parent through GetLayer. It
 * tries the requested layer first, then the Default layer's canvas, and returns null if neither is
 * registered. The layers share one dictionary, so registering a layer again replaces its canvas.
 */
using System;
using System.Collections.Generic;
using Hotfix.Core;
using UnityEngine;
using Object = UnityEngine.Object;

namespace ElravexUI
{
    /// <summary>
    /// UI框架配置：层Canvas、资源加载/释放接口（由UIManager.Init注入）、面板显示/关闭事件、每帧更新
    /// </summary>
    public static class UIBaseConfiger
    {
        public static Func<string, Type, Action<Object>, int> AssetLoader;
        public static Action<Object> AssetDisposer;
        public static Action<int> AssetLoadHandleRemover;
        public static event Action<UIPanel> UIPanelOnShowEvent;
        public static event Action<UIPanel> UIPanelOnCloseEvent;
        public static readonly MEvent<float> UpdateBeat = MEvent<float>.Create();

        /// <summary>
        /// A layer whose canvas has been destroyed keeps its key. The canvas != null checks below
        /// treat it as missing, so GetLayer falls back to Default.
        /// </summary>
        private static readonly Dictionary<EUILayer, Canvas> layers = new Dictionary<EUILayer, Canvas>();

        public static void CreateLayer(Canvas canvas, EUILayer layer)
        {
            layers[layer] = canvas;
        }

        public static void SetLayerHide(EUILayer layer, bool hide)
        {
            Canvas canvas;
            if (layers.TryGetValue(layer, out canvas) && canvas != null)
            {
                canvas.gameObject.SetActive(!hide);
            }
        }

        internal static Transform GetLayer(EUILayer layer)
        {
            Canvas canvas;
            if (layers.TryGetValue(layer, out canvas) && canvas != null)
            {
                return canvas.transform;
            }
            if (layers.TryGetValue(EUILayer.Default, out canvas) && canvas != null)
            {
                return canvas.transform;
            }
            return null;
        }

        internal static void DispatchPanelShow(UIPanel panel)
        {
            UIPanelOnShowEvent?.Invoke(panel);
        }

        internal static void DispatchPanelClose(UIPanel panel)
        {
            UIPanelOnCloseEvent?.Invoke(panel);
        }
    }
}
