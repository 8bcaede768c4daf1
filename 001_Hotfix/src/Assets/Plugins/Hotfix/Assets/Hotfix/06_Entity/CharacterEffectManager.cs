/*
 * Shows status icons and animations above, on and below a character. Each configured slot in
 * characterEffectDataList has a runtime CharacterEffect at the same index in
 * currentCharacterEffectList. DoEffect finds the slot by type and decides from the type and effect
 * value whether to hide it. Otherwise it creates the slot's GameObject on first use, then either
 * plays a SimpleAnimator animation or loads a static sprite. The structs are copied out of the
 * array, changed, and written back, so each change must end with that write-back. Switchable types
 * follow GameConfig.systemConfig.effectSwitch, and RefreshEffectSwitch reapplies it.
 */
using Elravex;
using System;
using UnityEngine;
using Hotfix;

public class CharacterEffectManager : MonoBehaviour
{
	/// <summary>
	/// Inspector-set slot: the effect type it holds and its offset from the anchor.
	/// </summary>
	[Serializable]
	public struct CharacterEffectData
	{
		public CharacterEffectType effectAnimationType;
		public Vector3 offset;
	}

	/// <summary>
	/// Runtime state of one slot. useFlag marks it as shown, and graID is the graphic id last
	/// applied, so the same id is not reloaded.
	/// </summary>
	public struct CharacterEffect
	{
		public CharacterEffectType effectAnimationType;
		public GameObject gameObject;
		public SimpleAnimator animator;
		public SpriteRenderer renderer;
		public bool useFlag;
		public uint graID;
	}

	public CharacterEffectData[] characterEffectDataList;
	public CharacterEffect[] currentCharacterEffectList;

	/// <summary>
	/// Scratch copies DoEffect uses for the slot being updated; the copy is written back at the
	/// end.
	/// </summary>
	private CharacterEffect targetCharacterEffect;
	private CharacterEffectData targetCharacterEffectData;
	/// <summary>
	/// Rows of effect id, x pixel offset and y pixel offset for guard effects, converted by
	/// GetScaledExtraOffset.
	/// </summary>
	private int[,] m_GuardOffset = new int[,]
	{
		{120011, 0, 5  },
		{120018, -3, -5  },
		{120020, 0, -8  },
		{120021, 0, -42  },
		{120023, -5, -100  },
		{120024, -2, -45  },
		{120025, -1, -26  },
		{120027, 0, -33  },
		{120028, 0, -30  },
		{120029, 0, -43  },
		{120030, 0, -30  },
		{120031, 3, -18  },
		{120032, -1, 12  },
		{120033, 0, -27  },
		{120034, 0, -25  },
		{120035, 0, -15  },
		{120036, 0, -30  },
	};

	/// <summary>
	/// Has zero rows, so GetTitlePos adds no extra offset.
	/// </summary>
	private int[,] m_TitleOffset = new int[0, 3];

	private CharacterEntity entity;
	public Transform top;
	public Transform bottom;
	public Transform mid;
	public Transform CountTime;
	/// <summary>
	/// Pending timer that hides the talk-to-NPC effect; it is replaced on each new show and
	/// disposed in OnDestroy.
	/// </summary>
	System.IDisposable m_NPCTalkEffectHideAction;

	void Awake()
	{
		// Reads the owning entity from the parent. GameObjects are created lazily by DoEffect, so
		// only the types are copied here.
		entity = transform.parent.GetComponent<CharacterEntity>();
		currentCharacterEffectList = new CharacterEffect[characterEffectDataList.Length];
		for(int i = 0; i < currentCharacterEffectList.Length; i++)
		{
			currentCharacterEffectList[i].effectAnimationType = characterEffectDataList[i].effectAnimationType;
		}
	}

	/// <summary>
	/// Raises top to the sprite height plus any UI offset, at 0.01 units per pixel minus 0.1.
	/// Example: height 80 and UI offset 20 give a local y of 0.9. mid is moved to the same world
	/// position, and the method returns this for chaining.
	/// </summary>
	public CharacterEffectManager RefreshPosition()
	{
		int crtTopOffset = 0;
		if(entity.characterUI != null)
		{
			crtTopOffset = entity.characterUI.GetCharacterEffectTopOffect() + entity.DisplaySys.GetHeight();
		}
		else
		{
			crtTopOffset = entity.DisplaySys.GetHeight();
		}

		top.localPosition = Vector2.up * (crtTopOffset * 0.01f - 0.1f);
		mid.position = top.position;
		return this;
	}

	public void ClearEffect()
	{
		// Hides every created effect regardless of useFlag. graID is kept, so a later DoEffect
		// with the same id just reactivates the effect.
		for(int i = 0; i < currentCharacterEffectList.Length; i++)
		{
			CharacterEffect targetEffect = currentCharacterEffectList[i];
			if(targetEffect.gameObject != null)
			{
				targetEffect.gameObject.SetActive(false);
				targetEffect.useFlag = false;
				currentCharacterEffectList[i] = targetEffect;
			}
		}
	}

	/// <summary>
	/// 根据动画类型和动画道具ID，刷新特效图片
	/// </summary>
	/// <param name="animationType">动画类型</param>
	/// <param name="effect">动画道具ID</param>
	public void DoEffect(CharacterEffectType animationType, int effect, int effectArg0 = -1, int effectArg1 = -1, bool isLoop = true)
	{
		int effectDataIndex; //找索引，待会要用到里面的数据
		// Types with no configured slot are ignored.
		if(GetCharacterEffectDataIndex(animationType, out effectDataIndex))
		{
			targetCharacterEffect = currentCharacterEffectList[effectDataIndex];
			targetCharacterEffectData = characterEffectDataList[effectDataIndex];

			// Animated types go through the SimpleAnimator; the others, including Mind below
			// 100000, load a static sprite.
			if(IsAnimation(animationType, effect, effectArg0, effectArg1))
			{
				// Hiding keeps the GameObject and graID for reuse.
				if(!NeedShow(animationType, effect, effectArg0, effectArg1))
				{
					if(targetCharacterEffect.gameObject != null)
					{
						targetCharacterEffect.gameObject.SetActive(false);
						targetCharacterEffect.useFlag = false;
					}
				}
				else
				{
					if(targetCharacterEffect.gameObject == null) //空的，就没有存这个特效的东西，先给它创建上
					{
						targetCharacterEffect = InstantiateNewEffect(targetCharacterEffectData, effect, effectDataIndex);
					}

					uint id = GetAnimationOrSpriteID(animationType, effect, effectArg0, effectArg1);
					// Restarts only when the graphic id changes, so repeated calls do not restart
					// a running loop.
					if(id != targetCharacterEffect.graID)
					{
						// Resumes first, because the sprite branch pauses this animator when the
						// slot last showed a static image.
						targetCharacterEffect.animator.Resume();
						targetCharacterEffect.effectAnimationType = animationType;
						targetCharacterEffect.animator.Reset();
						targetCharacterEffect.animator.SetAnim(GetAnimationOrSpriteID(animationType, effect, effectArg0, effectArg1));
						targetCharacterEffect.animator.PlayFirstAnim(isLoop);
						targetCharacterEffect.graID = id;
						targetCharacterEffect.gameObject.transform.position = GetPosition(targetCharacterEffectData, effect);
					}
					targetCharacterEffect.useFlag = true;
					
					// 看看是不是设置的图片开关项控制是否显示的
					bool showImage = TurnedOffBySystemSetting(animationType) ? GameConfig.systemConfig.effectSwitch : true; //如果是设置的弹窗，就给开关项，不然直接打开
					// A switchable type shows only when effectSwitch is on. useFlag stays true, so
					// RefreshEffectSwitch can show it later.
					targetCharacterEffect.gameObject.SetActive(showImage);
				}
			}
			else
			{
				if(!NeedShow(animationType, effect, effectArg0, effectArg1))
				{
					if(targetCharacterEffect.gameObject != null)
					{
						targetCharacterEffect.gameObject.SetActive(false);
						targetCharacterEffect.useFlag = false;
					}
				}
				else
				{
					if(targetCharacterEffect.gameObject == null) //空的，就没有存这个特效的东西，先给它创建上
					{
						targetCharacterEffect = InstantiateNewEffect(targetCharacterEffectData, effect, effectDataIndex);
					}

					uint id = GetAnimationOrSpriteID(animationType, effect, effectArg0, effectArg1);
					if(id != targetCharacterEffect.graID)
					{
						targetCharacterEffect.effectAnimationType = animationType;
						// The animator is paused while the slot shows a static sprite loaded into
						// its renderer.
						targetCharacterEffect.animator.Pause();
						ExternalAbManager.LoadSpriteAsync(targetCharacterEffect.renderer, id);
						targetCharacterEffect.graID = id;
						targetCharacterEffect.gameObject.transform.position = GetPosition(targetCharacterEffectData, effect);
					}
					targetCharacterEffect.useFlag = true;

					// 看看是不是设置的图片开关项控制是否显示的
					bool showImage = TurnedOffBySystemSetting(animationType) ? GameConfig.systemConfig.effectSwitch : true; //如果是设置的弹窗，就给开关项，不然直接打开
					targetCharacterEffect.gameObject.SetActive(showImage);
				}
			}

			// Writes the changed struct copy back; without this, the array would keep stale state.
			currentCharacterEffectList[effectDataIndex] = targetCharacterEffect;
			SpecialCaseCheck(animationType, effect, effectArg0, effectArg1, targetCharacterEffectData);
		}
	}

	public void HideAllEffect()
	{
		// Unlike ClearEffect, this only touches effects marked in use.
		for(int i = 0; i < currentCharacterEffectList.Length; i++)
		{
			CharacterEffect targetEffect = currentCharacterEffectList[i];
			if(targetEffect.gameObject != null &&
			   targetEffect.useFlag)
			{
				targetEffect.gameObject.SetActive(false);
				targetEffect.useFlag = false;
				currentCharacterEffectList[i] = targetEffect;
			}
		}
	}

	public CharacterEffectManager HideEffect(CharacterEffectType type)
	{
		// Hides in-use effects of the given type and returns this for chaining.
		for(int i = 0; i < currentCharacterEffectList.Length; i++)
		{
			CharacterEffect targetEffect = currentCharacterEffectList[i];
			if(targetEffect.gameObject != null &&
			   targetEffect.useFlag &&
			   targetEffect.effectAnimationType == type)
			{
				targetEffect.gameObject.SetActive(false);
				targetEffect.useFlag = false;
				currentCharacterEffectList[i] = targetEffect;
			}
		}

		return this;
	}

	/// <summary>
	/// Creates the GameObject, named from type and slot index, parents it by type, and adds a
	/// SpriteRenderer and a SimpleAnimator. It stores the struct into the list and also returns it.
	/// graID starts at 0, so the caller's comparison triggers a first load unless the id is 0.
	/// </summary>
	private CharacterEffect InstantiateNewEffect(CharacterEffectData data, int effect, int index)
	{
		CharacterEffect effectData = new CharacterEffect();
		GameObject newEffect = new GameObject(string.Format("{0}{1}", data.effectAnimationType, index));
		effectData.gameObject = newEffect;
		newEffect.transform.parent = GetParent(data);
		newEffect.transform.position = GetPosition(data, effect);
		effectData.renderer = newEffect.AddComponent<SpriteRenderer>();
		SimpleAnimator newEffectAnimator = newEffect.AddComponent<SimpleAnimator>();
		effectData.animator = newEffectAnimator;
		effectData.effectAnimationType = data.effectAnimationType;
		currentCharacterEffectList[index] = effectData;
		effectData.gameObject.transform.localScale = Vector3.one;//设置为1 否则动画有时候会偏移

		return effectData;
	}

	/// <summary>
	/// Linear search that returns the first slot of the type. result is 0 on a miss and must not be
	/// used then.
	/// </summary>
	private bool GetCharacterEffectDataIndex(CharacterEffectType type, out int result)
	{
		for(int i = 0; i < characterEffectDataList.Length; i++)
		{
			if (characterEffectDataList[i].effectAnimationType == type)
			{
				result = i;
				return true;
			}
		}

		result = 0;
		return false;
	}

	/// <summary>
	/// 刷新人物特效图标的显示样式
	/// </summary>
	public void RefreshEffectSwitch()
	{
		// Reapplies the setting to in-use effects; non-switchable types keep their current active
		// state.
		for(int i = 0; i < currentCharacterEffectList.Length; i++)
		{
			CharacterEffect targetEffect = currentCharacterEffectList[i];
			if(targetEffect.gameObject != null && targetEffect.useFlag)
			{
				// 看看是不是设置的图片开关项控制是否显示的
				targetEffect.gameObject.SetActive(TurnedOffBySystemSetting(targetEffect.effectAnimationType) ? GameConfig.systemConfig.effectSwitch : targetEffect.gameObject.activeSelf);
			}
		}
	}

	private Transform GetParent(CharacterEffectData data)
	{
		// Anchor transform a new effect is parented to; any unlisted type hangs from top.
		Transform result;
		switch (data.effectAnimationType)
		{
			case CharacterEffectType.GuardEffect:
				result = bottom;
				break;
			case CharacterEffectType.FamilyBadge:
				result = mid;
				break;
			case CharacterEffectType.CountTime:
				result = CountTime;
				break;
			case CharacterEffectType.ChangeBody:
				result = mid;//变身特效挂在body上减少DC
				break;
			default:
				result = top;
				break;
		}

		return result;
	}

	//默认是 top，被保护是 bottom
	private Vector3 GetPosition(CharacterEffectData ced, int effect)
	{
		// Defaults to top plus the slot offset. FamilyBadge and ChangeBody use mid, CountTime uses
		// its own anchor, and GuardEffect uses bottom plus a per-id extra.
		Vector3 result = top.position + ced.offset;
		switch (ced.effectAnimationType)
		{
			case CharacterEffectType.FamilyBadge:
				result = mid.position + ced.offset;
				break;
			case CharacterEffectType.GuardEffect:
				Vector3 extra = Vector3.zero;
				// Unlisted ids get no extra, and if an id appears in several rows the last match
				// is used.
				for (int i = 0; i < m_GuardOffset.GetLength(0); ++i)
				{
					if (effect == m_GuardOffset[i, 0])
					{
						extra = GetScaledExtraOffset(m_GuardOffset[i, 1], m_GuardOffset[i, 2]);
					}
				}
				result = bottom.position + ced.offset  + extra;
				break;
			case CharacterEffectType.CountTime:
				result = CountTime.position + ced.offset;
				break;
			case CharacterEffectType.ChangeBody:
				result = mid.position + ced.offset;
				break;
		}

		return result;
	}

	private Vector3 GetTitlePos(CharacterEffectData ced, int effect)
	{
		// Result is mid plus the slot offset plus any extra found for the effect id.
		Vector3 result = Vector3.zero;
		for (int i = 0; i < m_TitleOffset.GetLength(0); ++i)
		{
			if (effect == m_TitleOffset[i, 0])
			{
				result = GetScaledExtraOffset(m_GuardOffset[i, 1], m_GuardOffset[i, 2]);
			}
		}
		result = mid.position + ced.offset + result;
		return result;
	}

	/// <summary>
	/// 特殊处理，由程序员决定
	/// </summary>
	/// <param name="animationType"></param>
	private void SpecialCaseCheck(CharacterEffectType animationType, int effect, int effectArg0, int effectArg1, CharacterEffectData ced)
	{
		// A positive talk-to-NPC effect hides itself after one second by calling DoEffect with 0,
		// which NeedShow rejects. Each new show restarts this timer.
		if(animationType == CharacterEffectType.TalkToNpc)
		{
			if(effect > 0)
			{
				m_NPCTalkEffectHideAction?.Dispose();
				m_NPCTalkEffectHideAction = CommonUtils.DelaySecondDoAction(1, () =>{
					DoEffect(CharacterEffectType.TalkToNpc, 0, -1, -1, true);
				}, true);
			}
		}
	}

	private bool NeedShow(CharacterEffectType animationType, int effect, int effectArg0, int effectArg1)
	{
		// Leader and Injury show only for 1, and Battle, Dual and Watch for any non-negative
		// value. The other listed types show for positive values, and unlisted types such as Title
		// never show.
		bool result = false;
		switch (animationType)
		{
			case CharacterEffectType.Leader:
			case CharacterEffectType.Injury:
				if (effect == 1)
				{
					result = true;
				}
				break;
			case CharacterEffectType.Battle:
			case CharacterEffectType.Dual:
			case CharacterEffectType.Watch:
				if (effect >= 0)
				{
					result = true;
				}
				break;
			case CharacterEffectType.FamilyBadge:
			case CharacterEffectType.NPCEvent:
			case CharacterEffectType.TalkToNpc:
			case CharacterEffectType.GuardEffect:
			case CharacterEffectType.Mind:
			case CharacterEffectType.CountTime:
			case CharacterEffectType.ChangeBody:
				if (effect > 0)
				{
					result = true;
				}
				break;
			default:
				break;
		}
		return result;
	}

	private bool IsAnimation(CharacterEffectType animationType, int effect, int effectArg0, int effectArg1)
	{
		// Mind counts as an animation only from 100000 up.
		bool result = false;
		switch (animationType)
		{
			case CharacterEffectType.Leader:
			case CharacterEffectType.Battle:
			case CharacterEffectType.Dual:
			case CharacterEffectType.Injury:
			case CharacterEffectType.Watch:
			case CharacterEffectType.GuardEffect:
			case CharacterEffectType.ChangeBody:
				result = true;
				break;
			case CharacterEffectType.Mind:
				result = effect >= 100000;
				break;
			default:
				break;
		}
		return result;
	}

	private uint GetAnimationOrSpriteID(CharacterEffectType animationType, int effect, int effectArg0, int effectArg1)
	{
		// Fixed-type icons use constant graphic ids, and the other listed types use the effect
		// value itself. Unlisted types, including TalkToNpc, give 0.
		uint result = 0;
		switch (animationType)
		{
			case CharacterEffectType.Leader:
				result = 103100;
				break;
			case CharacterEffectType.Battle:
				result = 110401;
				break;
			case CharacterEffectType.Dual:
				result = 110402;
				break;
			case CharacterEffectType.Watch:
				result = 110403;
				break;
			case CharacterEffectType.Injury:
				result = 110414;
				break;
			case CharacterEffectType.FamilyBadge:
			case CharacterEffectType.NPCEvent:
			case CharacterEffectType.GuardEffect:
			case CharacterEffectType.Mind:
			case CharacterEffectType.CountTime:
			case CharacterEffectType.ChangeBody:
				result = (uint)effect;
				break;
			default:
				break;
		}
		return result;
	}

	private bool TurnedOffBySystemSetting(CharacterEffectType cet)
	{
		// Returns true for every type except the eight listed, which ignore effectSwitch.
		switch(cet)
		{
			case CharacterEffectType.Leader:
			case CharacterEffectType.Battle:
			case CharacterEffectType.Dual:
			case CharacterEffectType.FamilyBadge:
			case CharacterEffectType.Injury:
			case CharacterEffectType.NPCEvent:
			case CharacterEffectType.Watch:
			case CharacterEffectType.Title:
				return false;
		}
		return true;
	}

	void OnDestroy()
	{
		// Stops a pending hide timer so it cannot call DoEffect after this component is destroyed.
		m_NPCTalkEffectHideAction?.Dispose();
	}

	private Vector3 GetScaledExtraOffset(int x, int y)
	{
		// Converts pixel offsets to world units at 100 pixels per unit and negates y, so positive
		// values move down. Example: (3, 20) gives (0.03, -0.2, 0).
		return new Vector3((float)x / 100, -(float)y / 100, 0);
	}
}
