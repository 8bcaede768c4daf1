/*
 * Handles skill learn and forget replies for the player and for pets, builds a per-skill list of
 * tech levels from config, and shows any of several skill data shapes in SkillPanel. Replies whose
 * type names player learning or forgetting go to PlayerLearnSkillPanel, and pet ones go to
 * PetLearnSkillPanel. Each opens its panel when it is closed, or otherwise raises the matching
 * SKILL_EVENT_TYPE on OnEvent. The ShowSkill overloads copy name, memo, icon, level and mp from
 * different source fields into one SkillData, and differ in whether they set anchors and pivot.
 */
using System.Collections.Generic;
using Hotfix.Core;
using UnityEngine;
using Hotfix;

/// <summary>
/// 技能模块Manager
/// </summary>
public class SkillManager : Manager<SkillManager>
{
    public MEvent<SKILL_EVENT_TYPE, object> OnEvent;
    
    /// <summary>
    /// Maps each skill config Id to its tech configs in level order; the map is built once in
    /// OnInit.
    /// </summary>
    public Dictionary<int, List<cfg.Skill.TechConfig>> SkillToTechMaps;
    
    protected override void OnInit()
    {
        base.OnInit();
        OnEvent = MEvent<SKILL_EVENT_TYPE, object>.Create();
        Manager<NetManager>.Instance.Register(LSSPROTO.LSSPROTO_SKILL_FUNC, OnSkillMessageCallback);
    
        SkillToTechMaps = new Dictionary<int, List<cfg.Skill.TechConfig>>();
        var skillConfig = Manager<cfg.ConfigManager>.Instance.GetTbSkillConfig();
        var cfgs = skillConfig.DataList;
        for (int i = 0; i < cfgs.Count; i++)
        {
            var techList = new List<cfg.Skill.TechConfig>();
            var skillId = cfgs[i].Id;
            // Dictionary.Add throws on a repeated key, so skill Ids in the skill table must be
            // unique.
            SkillToTechMaps.Add(skillId, techList);
            // Levels 1 through 10 are looked up by (skillId, level), and the loop stops at the
            // first missing level. A skill with levels 1, 2 and 3 but no 4 gets three entries. A
            // gap cuts off every later level, and at most ten entries are kept.
            for (int x = 0; x < 10; x++)
            {
                var techConfig = Manager<cfg.ConfigManager>.Instance.GetTbTechConfig().Get(skillId, x+1);
                if (techConfig == null) break;
                techList.Add(techConfig);
            }
        }
    }

    protected override void OnDestroy()
    {
        OnEvent.Destroy();
        OnEvent = null;
        Manager<NetManager>.Instance.Unregister(LSSPROTO.LSSPROTO_SKILL_FUNC);
        
        SkillToTechMaps.Clear();
        SkillToTechMaps = null;
    }

    protected override void OnDisConnect()
    {
    }

    /// <summary>
    /// 技能消息回调
    /// </summary>
    /// <param name="data"></param>
    private void OnSkillMessageCallback(byte[] data)
    {
        Proto_SC_Skill msg = NetManager.ReadMsg<Proto_SC_Skill>(data);
        // Reply types other than these four are ignored.
        if (msg.Type == "人物学习技能" || msg.Type == "人物技能遗忘")
        {
            var ui = UIManager.GetUIPanel<PlayerLearnSkillPanel>();
            // A closed panel is opened with the reply as its data; an open one is updated through
            // the PLAYER event instead.
            if (ui.eUIState != EUIState.Open)
            {
                ui.Open(msg);
            }
            else
            {
                OnEvent.Dispatch(SKILL_EVENT_TYPE.PLAYER, msg);
            }
        }
        else if (msg.Type == "宠物学习技能" || msg.Type == "宠物技能遗忘")
        {
            var ui = UIManager.GetUIPanel<PetLearnSkillPanel>();
            // Same open-or-notify rule as the player branch, but with PetLearnSkillPanel and the
            // PET event.
            if (ui.eUIState != EUIState.Open)
            {
                ui.Open(msg);
            }
            else
            {
                OnEvent.Dispatch(SKILL_EVENT_TYPE.PET, msg);
            }
        }
    }

    /// <summary>
    /// 技能消息拉取函数
    /// </summary>
    /// <param name="type">类型，人物学习技能、人物技能遗忘、宠物学习技能、宠物技能遗忘</param>
    /// <param name="skillIndex">技能下标</param>
    /// <param name="objIndex">物品下标</param>
    /// <param name="petIndex">宠物下标</param>
    public void SendSkillMessage(string type,int skillIndex, int objIndex, int buyIndex, int petIndex)
    {
        Proto_CS_Skill msg = new Proto_CS_Skill();
        // Both overloads send Func 2000; this one also fills Buyindex.
        msg.Func = 2000;
        msg.Type = type;
        msg.Petindex = petIndex;
        msg.Skillindex = skillIndex;
        msg.Objindex = objIndex;
        msg.Buyindex = buyIndex;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_SKILL_FUNC, msg);
    }
    
    /// <summary>
    /// 技能消息拉取函数
    /// </summary>
    /// <param name="type">类型，人物学习技能、人物技能遗忘、宠物学习技能、宠物技能遗忘</param>
    /// <param name="skillIndex">技能下标</param>
    /// <param name="objIndex">物品下标</param>
    public void SendSkillMessage(string type,int skillIndex, int objIndex, int petIndex)
    {
        // Identical to the other overload except that Buyindex is not set.
        Proto_CS_Skill msg = new Proto_CS_Skill();
        msg.Func = 2000;
        msg.Type = type;
        msg.Petindex = petIndex;
        msg.Skillindex = skillIndex;
        msg.Objindex = objIndex;
        Manager<NetManager>.Instance.SendMessage(LSSPROTO.LSSPROTO_SKILL_FUNC, msg);
    }
    
    /// <summary>
    /// 技能面板，使用人物技能数据
    /// </summary>
    /// <param name="info">信息</param>
    /// <param name="anchoredPosition">位置</param>
    public void ShowSkill(MagicData info,UnityEngine.Vector2 anchoredPosition)
    {
        SkillData skillData = new SkillData();
        skillData.name = info.name;
        skillData.level = info.level;
        skillData.memo = info.memo;
        skillData.icon = info.Icon.ToInt();
        skillData.anchoredPosition = anchoredPosition;
        // Anchors and pivot are centred; callers that need other placement use the overloads that
        // take min, max and Pivot.
        skillData.anchorMin = new Vector2(0.5f, 0.5f);
        skillData.anchorMax = new Vector2(0.5f, 0.5f);
        skillData.Pivot = new Vector2(0.5f, 0.5f);
        // mp comes from the tech at index level minus 1, so level 1 reads techs[0]. The level must
        // be at least 1 and no larger than the number of techs.
        skillData.mp = info.techs[info.level - 1].Fp;
        UIManager.GetUIPanel<SkillPanel>().Open(skillData);
    }
    
    /// <summary>
    /// 技能面板，使用宠物数据
    /// </summary>
    /// <param name="info">信息</param>
    /// <param name="anchoredPosition">位置</param>
    public void ShowSkill(PetSkillData info,UnityEngine.Vector2 anchoredPosition)
    {
        // Pet skill data sets no anchorMin, anchorMax or Pivot, and takes mp from forcepoint.
        SkillData skillData = new SkillData();
        skillData.name = info.name;
        skillData.memo = info.memo;
        skillData.icon = info.icon;
        skillData.anchoredPosition = anchoredPosition;
        skillData.mp = info.forcepoint;
        skillData.level = info.level;
        UIManager.GetUIPanel<SkillPanel>().Open(skillData);
    }
    
    /// <summary>
    /// 技能面板，使用师门技能数据
    /// </summary>
    /// <param name="info">信息</param>
    /// <param name="anchoredPosition">位置</param>
    public void ShowSkill(Proto_MercenarySkillInfo info,UnityEngine.Vector2 anchoredPosition)
    {
        SkillData skillData = new SkillData();
        skillData.name = info.Name;
        skillData.memo = info.Memo;
        skillData.icon = info.GraNo;
        skillData.anchoredPosition = anchoredPosition;
        // Mercenary skill info carries no mp, so 0 is shown, and anchors are left unset here as
        // well.
        skillData.mp = 0;
        skillData.level = info.Level;
        UIManager.GetUIPanel<SkillPanel>().Open(skillData);
    }

    /// <summary>
    /// 技能面板，使用技能数据
    /// </summary>
    /// <param name="info">信息</param>
    /// <param name="anchoredPosition">位置</param>
    public void ShowSkill(Proto_TechData info, UnityEngine.Vector2 anchoredPosition)
    {
        SkillData skillData = new SkillData();
        skillData.name = info.Name;
        skillData.memo = info.Memo;
        // The icon is taken from SkillId, not from a separate icon field.
        skillData.icon = info.SkillId;
        skillData.anchoredPosition = anchoredPosition;
        skillData.anchorMin = new Vector2(0.5f, 0.5f);
        skillData.anchorMax = new Vector2(0.5f, 0.5f);
        skillData.Pivot = new Vector2(0.5f, 0.5f);
        skillData.mp = info.Fp;
        skillData.level = info.Level;
        UIManager.GetUIPanel<SkillPanel>().Open(skillData);
    }
    
    /// <summary>
    /// 技能面板，使用物品数据
    /// </summary>
    /// <param name="info">信息</param>
    /// <param name="anchoredPosition">位置</param>
    public void ShowSkill(Proto_SkillItem info, UnityEngine.Vector2 anchoredPosition)
    {
        SkillData skillData = new SkillData();
        skillData.name = info.Name;
        // The description comes from Info, and mp from the item's own Mp.
        skillData.memo = info.Info;
        skillData.icon = info.Icon;
        skillData.anchoredPosition = anchoredPosition;
        skillData.anchorMin = new Vector2(0.5f, 0.5f);
        skillData.anchorMax = new Vector2(0.5f, 0.5f);
        skillData.Pivot = new Vector2(0.5f, 0.5f);
        skillData.mp = info.Mp;
        skillData.level = info.Level;
        UIManager.GetUIPanel<SkillPanel>().Open(skillData);
    }

    /// <summary>
    /// 技能面板，使用技能数据
    /// </summary>
    /// <param name="info">信息</param>
    /// <param name="anchoredPosition">位置</param>
    /// <param name="min">锚点最小值</param>
    /// <param name="max">锚点最大值</param>
    /// <param name="Pivot">中心点</param>
    public void ShowSkill(Proto_TechData info, UnityEngine.Vector2 anchoredPosition,UnityEngine.Vector2 min,UnityEngine.Vector2 max,UnityEngine.Vector2 Pivot)
    {
        // Same fields as the centred Proto_TechData overload, but the caller supplies the anchors
        // and pivot.
        SkillData skillData = new SkillData();
        skillData.name = info.Name;
        skillData.memo = info.Memo;
        skillData.icon = info.SkillId;
        skillData.anchoredPosition = anchoredPosition;
        skillData.Pivot = Pivot;
        skillData.anchorMin = min;
        skillData.anchorMax = max;
        skillData.mp = info.Fp;
        skillData.level = info.Level;
        UIManager.GetUIPanel<SkillPanel>().Open(skillData);
    }
    
    /// <summary>
    /// 技能面板，使用物品数据
    /// </summary>
    /// <param name="info">信息</param>
    /// <param name="anchoredPosition">位置</param>
    /// <param name="min">锚点最小值</param>
    /// <param name="max">锚点最大值</param>
    /// <param name="Pivot">中心点</param>
    public void ShowSkill(Proto_SkillItem info, UnityEngine.Vector2 anchoredPosition,UnityEngine.Vector2 min,UnityEngine.Vector2 max,UnityEngine.Vector2 Pivot)
    {
        // Same fields as the centred Proto_SkillItem overload, but the caller supplies the anchors
        // and pivot.
        SkillData skillData = new SkillData();
        skillData.name = info.Name;
        skillData.memo = info.Info;
        skillData.icon = info.Icon;
        skillData.anchoredPosition = anchoredPosition;
        skillData.anchorMin = min;
        skillData.anchorMax = max;
        skillData.Pivot = Pivot;
        skillData.mp = info.Mp;
        skillData.level = info.Level;
        UIManager.GetUIPanel<SkillPanel>().Open(skillData);
    }
}
