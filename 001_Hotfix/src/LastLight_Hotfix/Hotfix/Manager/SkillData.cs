/*
 * Data for one skill shown in the skill tip: texts, icon, level, MP cost and the RectTransform
 * placement of the tip.
 */
using UnityEngine;

/// <summary>
/// 技能提示面板(SkillPanel)显示的一条技能，由 SkillManager.ShowSkill 填写
/// </summary>
public class SkillData
{
    public string name;
    public string memo;
    public int icon;
    public int level;
    public int mp;
    public Vector2 anchoredPosition;
    public Vector2 anchorMin;
    public Vector2 anchorMax;
    public Vector2 Pivot;
}
