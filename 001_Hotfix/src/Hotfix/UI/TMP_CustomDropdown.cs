/*
 * Dropdown that turns its Arrow child to Rotation_Z when the list is built and back to 0 when the
 * list is destroyed. It does this by hooking the base create and destroy steps.
 */
using TMPro;
using UnityEngine;

/// <summary>
/// 下拉框：展开时箭头（子节点 Arrow）绕 Z 轴转到 Rotation_Z，收起时转回
/// </summary>
public class TMP_CustomDropdown : TMP_Dropdown
{
    /// <summary>
    /// 展开时箭头的 Z 轴角度
    /// </summary>
    public float Rotation_Z;

    private Transform m_Arrow;

    private void SetArrow(float z)
    {
        // The child is found once and cached. If it is missing, the search repeats on each call
        // and no rotation is applied.
        if (m_Arrow == null)
        {
            m_Arrow = transform.Find("Arrow");
        }
        if (m_Arrow != null)
        {
            m_Arrow.localEulerAngles = new Vector3(0, 0, z);
        }
    }

    protected override GameObject CreateDropdownList(GameObject template)
    {
        SetArrow(Rotation_Z);
        return base.CreateDropdownList(template);
    }

    protected override void DestroyDropdownList(GameObject dropdownList)
    {
        SetArrow(0);
        base.DestroyDropdownList(dropdownList);
    }
}
