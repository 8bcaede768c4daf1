/*
 * Cycles through an inspector-set sprite array at a fixed interval and hands each sprite to a
 * caller-supplied callback instead of drawing it. Play starts at frame 0, and Update loops
 * endlessly on Time.deltaTime until Stop clears the callback.
 */
using UnityEngine;

/// <summary>
/// 简单的帧动画，绑定到数组，
/// </summary>
public class SimpleFrameAnim : MonoBehaviour
{
    public Sprite[] frameSprites;
    public float frameTimeDelta = 0.06f;

    private bool autoNativeSize;

    private int totalFrameCount;
    private int curFrame;
    private bool isPlaying;
    private float curFrameDelta;
    private System.Action<Sprite> onSpriteChange;
    public void Play(System.Action<Sprite> onSpriteChange)
    {
        if (onSpriteChange == null)
        {
            return;
        }
        // A null callback or an empty or null array returns early and leaves any current playback
        // unchanged.
        if (frameSprites == null || frameSprites.Length == 0)
        {
            return;
        }

        this.onSpriteChange = onSpriteChange;

        isPlaying = true;

        totalFrameCount = frameSprites.Length;
        curFrameDelta = 0;
        setFrame(0);
    }

    /// <summary>
    /// Length of one loop in seconds, for example 10 sprites × 0.06 = 0.6 s. It does not depend on
    /// whether the animation is playing.
    /// </summary>
    public float GetPlayTime()
    {
        return frameTimeDelta * frameSprites.Length;
    }

    public void Stop()
    {
        isPlaying = false;
        onSpriteChange = null;
    }

    void setFrame(int frame)
    {
        // The modulo wraps the index, so the loop restarts at sprite 0.
        curFrame = frame % totalFrameCount;
        onSpriteChange(frameSprites[curFrame]);
    }

    private void Update()
    {
        if (isPlaying)
        {
            curFrameDelta += Time.deltaTime;
            if (curFrameDelta >= frameTimeDelta)
            {
                curFrameDelta -= frameTimeDelta;
                setFrame(++curFrame);
            }
        }
    }

    private void OnDestroy()
    {
        Stop();
        frameSprites = null;
    }
}
