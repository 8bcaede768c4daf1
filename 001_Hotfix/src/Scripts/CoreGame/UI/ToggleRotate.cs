/*
 * Rotates the object about Z to angle when on, and back to 0 when off.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 开关按钮的箭头：打开时转到angle，关闭时转回0（MenuButton的isRotate按钮切换时调用Rotate）
/// </summary>
public class ToggleRotate : MonoBehaviour
{
    public float angle = 180f;
    public float duration = 0.2f;

    public void Rotate(bool isOn)
    {
        // Cancels the previous turn first.
        transform.DOKill();
        transform.DORotate(new Vector3(0f, 0f, isOn ? angle : 0f), duration);
    }
}
