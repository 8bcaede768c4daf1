/// <summary>
/// Property bag holding a skill ID, PrevEffectNo and an array of SkillEffectNo values.
/// </summary>
public class SkillConfig
{
    public int SkillID { get; set; }
    public int PrevEffectNo { get; set; }
    public int[] SkillEffectNo { get; set; }
}
