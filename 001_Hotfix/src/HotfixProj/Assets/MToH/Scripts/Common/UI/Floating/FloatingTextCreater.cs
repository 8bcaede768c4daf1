/*
 * Spawns FloatingText instances from a pool and offers static entry points for common
 * floating-text setups. The scene instance stores itself in a static field on Awake, so every
 * static call needs that instance to exist first. Each spawned text gets a completion listener
 * that returns it to the pool.
 */
using DG.Tweening;
using PathologicalGames;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class FloatingTextCreater : MonoBehaviour
{
    public SpawnPool floatingTextPool;
    public Font[] fonts;

    private static FloatingTextCreater s_Instance;

    void Awake()
    {
        s_Instance = this;
    }

    private FloatingText InternalCreate()
    {
        Transform item = floatingTextPool.Spawn("FloatingText");
        // Made the last sibling so it draws above earlier siblings under the same parent.
        item.SetAsLastSibling();
        return item.GetComponent<FloatingText>().OnComplete(delegate ()
        {
            floatingTextPool.Despawn(item);
        });
    }

    public static FloatingText Create()
    {
        return s_Instance.InternalCreate();
    }

    public static FloatingText CreateWithRandomDirection(float minAngle = -30, float maxAngle = 30)
    {
        FloatingText floatingText = FloatingTextCreater.Create();
        Vector2 direction = Vector2.up;
        float angle = Random.Range(minAngle, maxAngle);
        // Integer overload of Random.Range, so the noise is a whole number from -10 to 9.
        float noise = Random.Range(-10, 10);
        // Only x comes from the angle while y stays 1, and Show normalizes the result. Example: 30
        // degrees gives (0.5,1), about (0.45,0.89).
        direction.x = Mathf.Sin(angle * Mathf.Deg2Rad);

        floatingText.SetDirection(direction)
            .SetDistanceNoise(noise);

        return floatingText;
    }

    public static void CreateAndShowMultiTexts(int value, FontStyleColor color, Transform target, Vector2 position = default)
    {
        int count = 9;
        List<FloatingText> floatingTexts = new List<FloatingText>(count);
        List<int> values = new List<int>(count);

        // Splits the absolute value into decimal digits, lowest first, keeping at most nine.
        // Example: 305 gives 5, 0, 3, and 0 gives a single 0.
        value = Mathf.Abs(value);
        for (int i = 0; i < count; i++)
        {
            int tempValue = value % 10;
            FloatingText floatingText = FloatingTextCreater.Create();
            floatingText.SetDistance(50)
                .SetTarget(target, false)
                .SetFont(color)
                .SetStartAnchoredPosition(position)
                .SetAnimationType(FloatingAnimationType.Multiply)
                .SetShowHideDuration(0.15f, 0.1f)
                .SetShowHideEaseType(Ease.OutSine, Ease.InExpo);

            floatingTexts.Add(floatingText);
            values.Add(tempValue);
            if (value < 10)
                break;
            value /= 10;
        }
        //反过来拿  是因为这样才是正确的数值
        for (int i = 0; i < floatingTexts.Count; i++)
        {
            // Text i shows the i-th most significant digit, delayed by 0.05 s per index. The X
            // offsets 0.08·(1+2i-count) centre the digits, so three digits sit at -0.16, 0 and
            // 0.16.
            int signIndex = floatingTexts.Count - i - 1;
            float offsetX = .08f;
            float offsetDuration = .05f;
            floatingTexts[i].SetStayDuration(offsetDuration * i)
                .Set3DOffset(new Vector3(offsetX * (1 + 2 * i - floatingTexts.Count), 0.6f, 0));
            floatingTexts[i].Show(values[signIndex].ToString());
        }
    }

    /// <summary>
    ///根据类型获取固定字体内容 
    /// </summary>
    /// <param name="fontStyle"></param>
    /// <returns></returns>
    public static Font GetFontWithStyle(FontStyleColor fontStyle)
    {
        // Uses the enum value as an index into fonts; an out-of-range index gives null.
        int index = (int)fontStyle;
        if (index >= s_Instance.fonts.Length || index < 0)
            return null;
        return s_Instance.fonts[index];
    }
}
