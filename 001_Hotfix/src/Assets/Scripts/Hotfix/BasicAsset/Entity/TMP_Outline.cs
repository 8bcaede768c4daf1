/*
 * Pushes an outline colour and width onto the TMP_Text on the same GameObject. Refresh runs on
 * enable and whenever effectColor is assigned, and the text component is looked up lazily and
 * cached.
 */
using TMPro;
using UnityEngine;

/// <summary>
/// TMP 文字描边：描边颜色、宽度与字面膨胀，作用在同一节点的 TMP 文字上
/// </summary>
public class TMP_Outline : MonoBehaviour
{
    [SerializeField]
    private Color m_EffectColor = Color.black;
    /// <summary>
    /// Changing this field directly takes effect only at the next Refresh, through OnEnable or the
    /// effectColor setter.
    /// </summary>
    public float outlineWidth = 0.2f;
    public float faceDilate;

    private TMP_Text m_Text;

    public Color effectColor
    {
        get { return m_EffectColor; }
        set
        {
            m_EffectColor = value;
            Refresh();
        }
    }

    /// <summary>
    /// 把当前的描边设置交给文字
    /// </summary>
    public void Refresh()
    {
        // The lookup is retried on every Refresh until a TMP_Text is found. With none on the
        // object, Refresh does nothing.
        if (m_Text == null)
        {
            m_Text = GetComponent<TMP_Text>();
        }
        if (m_Text == null)
        {
            return;
        }
        m_Text.outlineColor = m_EffectColor;
        m_Text.outlineWidth = outlineWidth;
    }

    private void OnEnable()
    {
        Refresh();
    }
}
