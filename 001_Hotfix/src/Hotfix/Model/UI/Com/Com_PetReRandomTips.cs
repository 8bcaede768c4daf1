/*
 * Holds a popup of five stat bars (vital, attack, toughness, quick, magic) where the player sets
 * the targets for continuous rerolling, with the bars' combined total capped at MaxValue. OnInit
 * registers OnValueChange on every bar with the bar's position. SetData loads each bar from the
 * Auto fields of a Proto_PetResetBaseInfo and remembers the uid and pet index needed for the
 * request. OnValueChange lowers other bars whenever the total goes over the cap. OnUpdate is
 * called every frame by the owning panel: a click outside the open popup hides it and sends the
 * bar values only if at least one differs from the loaded info.
 */
using Proto;
using UnityEngine;
using UnityEngine.UI;

public partial class Com_PetReRandomTips : IUIGeneral
{
    /// <summary>
    /// Upper limit for the sum of all five bars' nowValue.
    /// </summary>
    private readonly int MaxValue = 10;
    private string m_Uid;
    /// <summary>
    /// Values loaded by SetData; OnUpdate compares the bars against them to decide whether a
    /// request is needed.
    /// </summary>
    private Proto_PetResetBaseInfo m_Info;
    private int m_PetIndex;
    /// <summary>
    /// Bars in a fixed order; a bar's position here is the index its callback passes to
    /// OnValueChange.
    /// </summary>
    private Com_SettingPetBar[] m_Bar;
    private void OnInit()
    {
        // This order (vital, attack, toughness, quick, magic) must match the order OnUpdate reads
        // the bars in and the order they are sent in.
        m_Bar = new Com_SettingPetBar[] { m_Com_SettingPetBar_Vital, m_Com_SettingPetBar_Atk, m_Com_SettingPetBar_Tgh,
        m_Com_SettingPetBar_Quick,m_Com_SettingPetBar_Magic};
        for (int i = 0; i < m_Bar.Length; i++)
        {
            int index = i;
            m_Bar[i].SetCallback(OnValueChange, index);
        }
    }
    private void OnClear()
    {
        m_Info = null;
        m_Uid = "";
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="info"></param>
    public void SetData(string uid, Proto_PetResetBaseInfo info, int petindex)
    {
        m_Uid = uid;
        m_Info = info;
        m_PetIndex = petindex;

        // Each bar is filled from the matching Auto target in the same order as m_Bar.
        m_Com_SettingPetBar_Vital.SetData(info.VitalAuto, false);
        m_Com_SettingPetBar_Atk.SetData(info.StrAuto, false);
        m_Com_SettingPetBar_Tgh.SetData(info.TghAuto, false);
        m_Com_SettingPetBar_Quick.SetData(info.QuickAuto, false);
        m_Com_SettingPetBar_Magic.SetData(info.MagicAuto, false);
    }
    /// <summary>
    /// 有数值变化
    /// </summary>
    /// <param name="index"></param>
    private void OnValueChange(int index)
    {
        // 1. 判断是否超出最大值
        int valueCount = 0;
        for (int i = 0; i < m_Bar.Length; i++)
        {
            valueCount += m_Bar[i].nowValue;
        }
        // The bar that was just changed is never lowered; the excess is taken from the other bars
        // in array order.
        if (valueCount > MaxValue)
        {
            // Example: bars 3,4,2,2,1 after raising bar 1 give a total of 12 and an excess of 2;
            // bar 0 holds 3, which covers it, so bar 0 drops to 1 and the method returns.
            int temp = valueCount - MaxValue;
            for (int i = 0; i < m_Bar.Length; i++)
            {
                if (i != index)
                {
                    if (m_Bar[i].nowValue > 0)
                    {
                        if (m_Bar[i].nowValue >= temp)
                        {
                            m_Bar[i].SetData(m_Bar[i].nowValue - temp, false);
                            return;
                        }
                        else
                        {
                            // A bar holding less than the excess is set to zero and the walk
                            // continues to the next bar.
                            m_Bar[i].SetData(0, false);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// 每帧刷新
    /// </summary>
    public void OnUpdate()
    {
        // 监听点击自己空白区域则直接关闭界面，并保存数据
        if (Input.GetMouseButtonDown(0))
        {
            // Outside clicks are handled only while the popup is visible.
            if (collector.gameObject.activeSelf)
            {
                // The hit test uses the UI camera, so the popup rect is checked in the same space
                // the UI is drawn in.
                if (!RectTransformUtility.RectangleContainsScreenPoint(
                   collector.gameObject.GetComponent<RectTransform>(),
                   Input.mousePosition, UIManager.UICamera))
                {
                    collector.gameObject.SetActive(false);
                    bool b = false;
                    int vitalTemp = m_Com_SettingPetBar_Vital.nowValue;
                    int strTemp = m_Com_SettingPetBar_Atk.nowValue;
                    int tghTemp = m_Com_SettingPetBar_Tgh.nowValue;
                    int quickTemp = m_Com_SettingPetBar_Quick.nowValue;
                    int magicTemp = m_Com_SettingPetBar_Magic.nowValue;
                    // The else-if chain stops at the first difference; b ends up true if any of
                    // the five values differs from the loaded targets.
                    if (vitalTemp != m_Info.VitalAuto)
                    {
                        b = true;
                    }
                    else if (strTemp != m_Info.StrAuto)
                    {
                        b = true;
                    }
                    else if (tghTemp != m_Info.TghAuto)
                    {
                        b = true;
                    }
                    else if (quickTemp != m_Info.QuickAuto)
                    {
                        b = true;
                    }
                    else if (magicTemp != m_Info.MagicAuto)
                    {
                        b = true;
                    }

                    if (b)
                    {
                        // Sends all five bar values together with the pet index and uid; when
                        // nothing changed, closing the popup sends no request.
                        Manager<PetManager>.Instance.SendResetBaseAttr("设置连续", m_PetIndex, m_Uid, vitalTemp, strTemp, tghTemp, quickTemp, magicTemp);
                    }
                }
            }
        }
    }
}
