/*
 * Keeps this text's height equal to its preferred height at the parent's width and, if a
 * CanvasGroup is present, sets its alpha to 0 when it lies outside a range measured against the
 * grandparent's height. Awake caches this object's components, Start caches the parent and
 * grandparent, and Refresh runs in Start and then every frame.
 */
using TMPro;
using UnityEngine;

public class TMP_SizeFitter : MonoBehaviour
{
    private TMP_Text m_Text;
    private RectTransform m_SelfRT;
    private RectTransform m_ParentRT;
    private RectTransform m_Viewport;
    private CanvasGroup m_CanvasGroup;
    private string m_LastText;
    private Vector2 m_LastSize;


    void Awake()
    {
        m_Text = GetComponent<TMP_Text>();
        m_CanvasGroup = GetComponent<CanvasGroup>();
        m_SelfRT = transform as RectTransform;
    }

    
    void Start()
    {
        // Start assumes a parent and a grandparent that are both RectTransforms; otherwise a cast
        // yields null and Refresh throws.
        m_ParentRT = transform.parent.transform as RectTransform;
        m_Viewport = m_ParentRT.parent as RectTransform;
        Refresh();
    }

    void Update()
    {
        Refresh();
    }

    private void Refresh()
    {
        if (m_LastSize != m_SelfRT.rect.size || m_Text.text != m_LastText)
        {
            // The size is recorded before the resize, so the next frame sees a changed size and
            // recomputes once more.
            m_LastSize = m_SelfRT.rect.size;
            m_LastText = m_Text.text;
            var width = m_ParentRT.rect.width;
            var height = 0f;
            var size = m_Text.GetPreferredValues(width, height);
            m_SelfRT.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, size.y);
        }

        if (m_CanvasGroup != null)
        {
            if (m_SelfRT.localPosition.y + m_ParentRT.anchoredPosition.y < 0
                || m_SelfRT.localPosition.y - m_SelfRT.rect.height + m_ParentRT.anchoredPosition.y >=
                m_Viewport.rect.height)
            {
                m_CanvasGroup.alpha = 0;
            }
            else
            {
                m_CanvasGroup.alpha = 1;
            }
        }
    }
}
