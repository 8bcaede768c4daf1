/*
 * Drives three looping sprite effects on a battle role: a status ailment, the death star and the
 * attribute-reversal marker. Each runs on a child SimpleAnimator that is created on first use and
 * then reused. Init must run first so the role is known; before that, the height offset is 0 and
 * the outline and stone calls are skipped through the null-conditionals. Every Show goes through
 * Play, which positions, activates and restarts the animator, and Hide stops and deactivates it.
 * The stone ailment also switches the display system's stony look, which ClearNormalDebuffEffect
 * undoes.
 */
using UnityEngine;

/// <summary>
/// 战斗角色身上的状态特效：异常状态（中毒、昏睡、石化、酒醉、混乱、遗忘）、死亡星星、属性反转，以及完美宠物描边
/// 挂在战斗角色预制体上，BattleRole 通过 GetComponentInChildren 取得
/// </summary>
public class DebuffEffectManager : MonoBehaviour
{
    private BattleRole m_Role;
    private SimpleAnimator m_NormalDebuff;   //普通异常状态
    private SimpleAnimator m_DeadEffect;     //死亡
    private SimpleAnimator m_ReverseEffect;  //属性反转
    /// <summary>
    /// Sprite number of the ailment currently shown, or 0 when there is none. It is used to skip
    /// repeats and to know when the stone look must be undone.
    /// </summary>
    private uint m_NormalDebuffNo;
    private bool m_Reversed;
    private bool m_PerfectPet;

    /// <summary>
    /// 战场属性对应的地图图标，无属性时为0
    /// </summary>
    public static uint GetPropertySpriteNo(BC_FIELD_FLAG property)
    {
        switch (property)
        {
            case BC_FIELD_FLAG.EARTH: return MapSpriteDefine.SPR_BATTLE_EARTH;
            case BC_FIELD_FLAG.WATER: return MapSpriteDefine.SPR_BATTLE_WATER;
            case BC_FIELD_FLAG.FIRE: return MapSpriteDefine.SPR_BATTLE_FIRE;
            case BC_FIELD_FLAG.WIND: return MapSpriteDefine.SPR_BATTLE_WIND;
            case BC_FIELD_FLAG.SILENCE: return MapSpriteDefine.SPR_BATTLE_SILENCE;
            // Any other flag, including combined flags, maps to 0, meaning no icon.
            default: return 0;
        }
    }

    /// <summary>
    /// 完美宠物：角色描边
    /// </summary>
    public bool PerfectPet
    {
        get { return m_PerfectPet; }
        set
        {
            m_PerfectPet = value;
            m_Role?.Entity?.DisplaySys?.SetOutline(value);
        }
    }

    public void Init(BattleRole role)
    {
        m_Role = role;
        ClearAllEffect();
    }

    /// <summary>
    /// 显示异常状态（0 即清除）；isAOE：群体附加时即使已是同一状态也从头播放
    /// </summary>
    public void ShowNormalDebuffEffect(uint spriteNo, bool isAOE = false)
    {
        if (spriteNo == 0)
        {
            ClearNormalDebuffEffect();
            return;
        }
        // The same ailment again is ignored unless isAOE, so a repeated single-target hit does not
        // restart the animation.
        if (spriteNo == m_NormalDebuffNo && !isAOE) return;

        m_NormalDebuffNo = spriteNo;
        m_NormalDebuff = Play(m_NormalDebuff, "NormalDebuff", spriteNo, true);
        // Passing false when the new ailment is not stone also clears a stony look left from a
        // previous stone ailment.
        m_Role?.Entity?.DisplaySys?.SetStony(spriteNo == MapSpriteDefine.SPR_STONE);
    }

    public void ClearNormalDebuffEffect()
    {
        // Only the stone ailment changed the display, so only it needs undoing. The check runs
        // before the number is reset to 0.
        if (m_NormalDebuffNo == MapSpriteDefine.SPR_STONE)
        {
            m_Role?.Entity?.DisplaySys?.SetStony(false);
        }
        m_NormalDebuffNo = 0;
        Hide(m_NormalDebuff);
    }

    /// <summary>
    /// 死亡：异常状态随之消失，头上转星星
    /// </summary>
    public void ShowDeadEffect()
    {
        ClearNormalDebuffEffect();
        // The returned animator is stored back so later calls reuse the same child object.
        m_DeadEffect = Play(m_DeadEffect, "DeadEffect", MapSpriteDefine.SPR_DEATH_STAR, true);
    }

    public void ClearDeadEffect()
    {
        Hide(m_DeadEffect);
    }

    /// <summary>
    /// 属性反转：再次反转即复原
    /// </summary>
    public void ReverseAttr()
    {
        // m_Reversed carries the toggle. Calling ShowReverseEffect directly sets it and restarts
        // the animation even when already reversed.
        if (m_Reversed)
        {
            m_Reversed = false;
            Hide(m_ReverseEffect);
        }
        else
        {
            ShowReverseEffect();
        }
    }

    public void ShowReverseEffect()
    {
        m_Reversed = true;
        m_ReverseEffect = Play(m_ReverseEffect, "ReverseEffect", MapSpriteDefine.SPR_REVERSE, true);
    }

    /// <summary>
    /// Called from Init, so a reused role starts with no effects. Animators are only hidden, never
    /// destroyed.
    /// </summary>
    public void ClearAllEffect()
    {
        ClearNormalDebuffEffect();
        ClearDeadEffect();
        m_Reversed = false;
        Hide(m_ReverseEffect);
    }

    private SimpleAnimator Play(SimpleAnimator animator, string name, uint animId, bool loop)
    {
        // The caller must store the returned reference, as every Show does; otherwise a new child
        // would be created on each call.
        if (animator == null)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(transform, false);
            go.AddComponent<SpriteRenderer>();
            animator = go.AddComponent<SimpleAnimator>();
        }
        //异常与死亡显示在头顶，反转显示在身上
        float height = name == "ReverseEffect" || m_Role?.Entity?.DisplaySys == null ? 0f : m_Role.Entity.DisplaySys.GetHeight() * 0.01f;
        animator.transform.localPosition = Vector3.up * height;
        animator.gameObject.SetActive(true);
        // Reset, SetAnim and PlayFirstAnim run on every call, so a reused animator replays its
        // animation from the start.
        animator.Reset();
        animator.SetAnim(animId);
        animator.PlayFirstAnim(loop);
        return animator;
    }

    private void Hide(SimpleAnimator animator)
    {
        // Hiding an effect that was never created does nothing.
        if (animator == null) return;
        animator.Stop();
        animator.gameObject.SetActive(false);
    }
}
