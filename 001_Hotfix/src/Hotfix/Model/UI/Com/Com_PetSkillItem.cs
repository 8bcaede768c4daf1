/*
 * Fills one skill row from a Proto_TechData and hides the row when the skill is not marked in use.
 */
using System;
using Proto;
using UnityEngine.UI;

public partial class Com_PetSkillItem : IUIGeneral
{
    private void OnInit()
    {
    }

    private void OnClear()
    {
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="data"></param>
    public void SetData(Proto_TechData data, Action<object> _callback, int haveIndex = -1, Image dragimg = null, bool isdrag = false)
    {
        if (data.Use)
        {
            m_Com_Skill.SetData(data, _callback, haveIndex, dragimg, isdrag, false, true);
            m_Txt_Describe.text = data.Memo;
        }
        // Only rows that are in use get new content; hidden rows keep whatever they showed before.
        collector.gameObject.SetActive(data.Use);
    }
}
