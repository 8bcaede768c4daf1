/*
 * Holds a downsampled temporary RenderTexture that a RawImage shows as a panel's background,
 * reports whether that panel is still opened, shown and active, and returns the texture to Unity's
 * pool on Destroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBgBlurSetter
{
    public UIPanel requirePanel { get; private set; } //需要采集背景的UIPanel
    public RawImage bgRawImage { get; private set; }

    public RenderTexture renderTexture { get; private set; }

    public UIBgBlurSetter(UIPanel requirePanel, RawImage bgRawImg, int downSample)
    {
        this.requirePanel = requirePanel;
        bgRawImage = bgRawImg;
        // Each shift step halves the size: a width of 1920 with downSample 2 gives 480.
        var width = AppManager.ScreenWidth >> downSample;
        var height = AppManager.ScreenHeight >> downSample;
        renderTexture = RenderTexture.GetTemporary(width, height);
        bgRawImg.texture = renderTexture;
    }

    public bool isValid()
    {
        return requirePanel != null
                && requirePanel.eUIState == EUIState.Opened
                && requirePanel.isHided == false
                && requirePanel.active;
    }

    public void Destroy()
    {
        requirePanel = null;
        // A texture from GetTemporary has to go back through ReleaseTemporary.
        RenderTexture.ReleaseTemporary(renderTexture);
        renderTexture = null;

        bgRawImage.texture = null;
        bgRawImage = null;
    }
}
