/*
 * Decides which battle roles an action may target and turns the chosen role into a target index.
 * Init must run first to store the unit dictionary and hook each role's pointer down and up
 * events. BeginSelect marks selectable roles from the B_TARGET flags, then a press highlights the
 * affected group through SelectUnit and a release converts it with CaculateSelectedIndex before
 * invoking the callback. AutoSelect applies the same marking rules without input, picks one role
 * by mode and clears all marks again. Both walk BattleRoleContainer.BattleRoleDic keys but read
 * roles from m_UnitDic, so only indexes present in both are considered.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleRoleSelector
{
	/// <summary>
	/// Roles highlighted by the last SelectUnit call; emptied at the start of each new selection.
	/// </summary>
	private List<BattleRole> m_TempSelectedList = new List<BattleRole>();

	/// <summary>
	/// Set by Init and dereferenced by most methods, so Init must come before BeginSelect or
	/// AutoSelect; EndSelect and Clear return early while it is null.
	/// </summary>
	private Dictionary<int, BattleRole> m_UnitDic = null;
	/// <summary>
	/// Roles already wired to this selector's pointer handlers, so each role is subscribed at most
	/// once per Init.
	/// </summary>
	private List<BattleRole> m_InitBattleUnit = new List<BattleRole>();

	private SelectTargetType selectTargetType { get; set; }
	private SelectFilter selectFilter { get; set; }

	/// <summary>
	/// 选定的单位
	/// </summary>
	public BattleRole currentSelectedUnit { get; set; }

	/// <summary>
	/// The current account's role, resolved by CheckPlayerUint; the side comparisons in the marking
	/// loops dereference it.
	/// </summary>
	BattleRole m_PlayerUnit = null;

	/// <summary>
	/// Receives the index from CaculateSelectedIndex, or the acting role's own index when the
	/// action needs no target.
	/// </summary>
	private System.Action<int> m_SelectCompletedCallback;

	/// <summary>
	/// 当前是否正在选择
	/// </summary>
	private bool m_Selecting;

	private void CheckPlayerUint()
	{
		// If the account has no entry, index stays 0 and the role at index 0, if any, is taken as
		// the player's.
		int index = 0;
		BattleRoleContainer.AccountIndexDic.TryGetValue(BattleDataHolder.CurrentAccount, out index);
		m_UnitDic.TryGetValue(index, out m_PlayerUnit);
	}
	/// <summary>
	/// 进入选人状态
	/// </summary>
	/// <param name="target"></param>
	/// <param name="roleIndex"></param>
	/// <param name="onSelected"></param>
	public void BeginSelect(B_TARGET target, int roleIndex, System.Action<int> onSelected)
	{
		currentSelectedUnit = null;
		m_TempSelectedList.Clear();
		m_SelectCompletedCallback = onSelected;

		// Actions without the WHO flag finish at once and report the acting role's own index.
		if (!target.HasFlag(B_TARGET.WHO))
		{
			selectTargetType = SelectTargetType.None;
			m_SelectCompletedCallback?.Invoke(roleIndex);
			return;
		}
		m_Selecting = true;

		// Flags are tested in order and later ones overwrite earlier ones, e.g. SORO together with
		// ALL ends as WholeUnits.
		if (target.HasFlag(B_TARGET.SORO))
		{
			selectTargetType = SelectTargetType.SingleTarget;
		}

		if (target.HasFlag(B_TARGET.CIRCUMFERENCE))
		{
			selectTargetType = SelectTargetType.SingleRow;
		}

		if (target.HasFlag(B_TARGET.SIDE))
		{
			selectTargetType = SelectTargetType.SingleForce;
		}

		if (target.HasFlag(B_TARGET.ALL))
		{
			selectTargetType = SelectTargetType.WholeUnits;
		}
		// IsPlayerCanSelect turns false when the in-use EMIT item, or the BULLET item if the EMIT
		// slot is empty, is of type AK47, UIZI or PUMP; in the gate below that false value lets
		// every unit through.
		bool IsPlayerCanSelect = true;
		List<ItemData> equipdatas = PlayerDataHolder.GetItemDatasFromUid(BattleDataHolder.CurrentAccount);
		ItemData emit = equipdatas[(int)ITEM_EQU.EMIT];
		ItemData bullet = equipdatas[(int)ITEM_EQU.BULLET];
		if (emit != null)
		{
			if (emit.useFlag > 0)
			{
				if (emit.data.Type == (int)ITEM_TYPE.AK47 || emit.data.Type == (int)ITEM_TYPE.UIZI || emit.data.Type == (int)ITEM_TYPE.PUMP)
				{
					IsPlayerCanSelect = false;
				}
			}
		}
		else if (bullet != null)
		{
			if (bullet.useFlag > 0)
			{
				if (bullet.data.Type == (int)ITEM_TYPE.AK47 || bullet.data.Type == (int)ITEM_TYPE.UIZI || bullet.data.Type == (int)ITEM_TYPE.PUMP)
				{
					IsPlayerCanSelect = false;
				}
			}
		}
		CheckPlayerUint();
		foreach (var item in BattleRoleContainer.BattleRoleDic.Keys)
		{
			if (m_UnitDic.ContainsKey(item))
            {
				var unit = m_UnitDic[item];
				if (!m_InitBattleUnit.Contains(unit))
				{
					// Roles added after Init get this selector's pointer handlers here on first
					// use.
					unit.OnPointerUp.AddListener(OnPointerUp);
					unit.OnPointerDown.AddListener(OnPointerDown);
					m_InitBattleUnit.Add(unit);
				}
				// Every unit starts unselectable; the checks below only grant selection, except
				// the final dead check.
				unit.CanSelect = false;

				// Gate: every unit passes without CHECK_WEAPON, with one of the listed weapons, or
				// on the player's side; otherwise an enemy passes only when CheckFront finds
				// living roles in front of both.
				if (!target.HasFlag(B_TARGET.CHECK_WEAPON) || !IsPlayerCanSelect || (unit.Side == m_PlayerUnit.Side) || (CheckFront(roleIndex, unit.Index)))
				{
				 ///宠物 --最前一排的只需要判断当前一个，后四排的需要判断前一个，最前面对应的有活人
					if (target.HasFlag(B_TARGET.IN_PET))
					{
						// Indexes ending in 0-4 pair with the slot five higher, those ending in
						// 5-9 with the slot five lower, e.g. roleIndex 2 may target 7, and only
						// when battlePlayerIndex is 2 or 7.
						if (roleIndex % 10 < 5)
						{
							if ((unit.Index == roleIndex + 5) && (BattleDataHolder.battlePlayerIndex == roleIndex || BattleDataHolder.battlePlayerIndex == roleIndex + 5))
							{
								unit.CanSelect = true;
							}
						}
						else
						{
							if (unit.Index == roleIndex - 5)
							{
								if (BattleDataHolder.battlePlayerIndex == roleIndex || BattleDataHolder.battlePlayerIndex == roleIndex - 5)
								{
									unit.CanSelect = true;
								}
							}
						}
					}

					if (target.HasFlag(B_TARGET.IN_ME) && (roleIndex == unit.Index))
					{
						unit.CanSelect = true;
					}

					// Friends in the acting role's column are skipped, e.g. roleIndex 3 excludes
					// same-side units at 3, 8, 13 or 18.
					if (target.HasFlag(B_TARGET.IN_FRIEND) && (unit.Side == m_PlayerUnit.Side) && roleIndex % 5 != unit.Index % 5)
					{
						unit.CanSelect = true;
					}

					if (target.HasFlag(B_TARGET.IN_ENEMY) && (unit.Side != m_PlayerUnit.Side))
					{
						unit.CanSelect = true;
					}
					// Runs last so it overrides every grant above.
					if (!target.HasFlag(B_TARGET.IN_DEAD) && unit.IsDead)
					{//此处避免复活后仍然死亡
						unit.CanSelect = false;
					}
				}
			}
		}

		// Every role's frame is reset and SetSelected(true) is called, whether or not it is marked
		// CanSelect.
		foreach (var battleRole in BattleRoleContainer.BattleRoleDic.Values)
		{
			battleRole.frame.Resert();
			battleRole.SetSelected(true);
		}
	}
	/// <summary>
	/// Returns a target index chosen without input, roleIndex when no target is needed, or -1 when
	/// no selectable role is found.
	/// </summary>
	public int AutoSelect(B_TARGET target, int roleIndex, AutoSelectMode mode = AutoSelectMode.Default)
	{
		int result = -1;
		bool hasEnemy = false;
		PROTO_CHAR_FS flag = PlayerDataHolder.GetPlayerFromUid(PlayerDataHolder.MainPlayerUid).etcFlag;
		SelectTargetType selectTargetType = SelectTargetType.None;

		// Any mode other than LowHP is replaced: the player's BATTLERANDOM flag picks Random,
		// otherwise Default.
		if (mode != AutoSelectMode.LowHP)//测试只有自动战斗的回血技能不设置为随机
			mode = flag.HasFlag(PROTO_CHAR_FS.PROTO_CHAR_FS_BATTLERANDOM) ? AutoSelectMode.Random : AutoSelectMode.Default;

		if (!target.HasFlag(B_TARGET.WHO))
		{
			selectTargetType = SelectTargetType.None;
			// Returns before any CanSelect flag is touched, so no reset is needed.
			return roleIndex;
		}
		if (target.HasFlag(B_TARGET.SORO))
		{
			selectTargetType = SelectTargetType.SingleTarget;
		}
		if (target.HasFlag(B_TARGET.CIRCUMFERENCE))
		{
			selectTargetType = SelectTargetType.SingleRow;
		}
		if (target.HasFlag(B_TARGET.SIDE))
		{
			selectTargetType = SelectTargetType.SingleForce;
		}
		if (target.HasFlag(B_TARGET.ALL))
		{
			selectTargetType = SelectTargetType.WholeUnits;
		}
		// Same marking rules as BeginSelect; hasEnemy also records whether any enemy passed, even
		// one the dead check later clears.
		bool IsPlayerCanSelect = true;
		List<ItemData> equipdatas = PlayerDataHolder.GetItemDatasFromUid(BattleDataHolder.CurrentAccount);
		ItemData emit = equipdatas[(int)ITEM_EQU.EMIT];
		ItemData bullet = equipdatas[(int)ITEM_EQU.BULLET];
		if (emit != null)
		{
			if (emit.useFlag > 0)
			{
				if (emit.data.Type == (int)ITEM_TYPE.AK47 || emit.data.Type == (int)ITEM_TYPE.UIZI || emit.data.Type == (int)ITEM_TYPE.PUMP)
				{
					IsPlayerCanSelect = false;
				}
			}
		}
		else if (bullet != null)
		{
			if (bullet.useFlag > 0)
			{
				if (bullet.data.Type == (int)ITEM_TYPE.AK47 || bullet.data.Type == (int)ITEM_TYPE.UIZI || bullet.data.Type == (int)ITEM_TYPE.PUMP)
				{
					IsPlayerCanSelect = false;
				}
			}
		}
		CheckPlayerUint();


		foreach (var item in BattleRoleContainer.BattleRoleDic.Keys)
		{
			if (m_UnitDic.ContainsKey(item))
			{
				var unit = m_UnitDic[item];
				if (!m_InitBattleUnit.Contains(unit))
				{
					unit.OnPointerUp.AddListener(OnPointerUp);
					unit.OnPointerDown.AddListener(OnPointerDown);
					m_InitBattleUnit.Add(unit);
				}
				unit.CanSelect = false;

				if (!target.HasFlag(B_TARGET.CHECK_WEAPON) || !IsPlayerCanSelect || (unit.Side == m_PlayerUnit.Side) || CheckFront(roleIndex, unit.Index))
				{
				 ///宠物 --最前一排的只需要判断当前一个，后四排的需要判断前一个，最前面对应的有活人
					if (target.HasFlag(B_TARGET.IN_PET))
					{
						if (roleIndex % 10 < 5)
						{
							if ((unit.Index == roleIndex + 5) && (BattleDataHolder.battlePlayerIndex == roleIndex || BattleDataHolder.battlePlayerIndex == roleIndex + 5))
							{
								unit.CanSelect = true;
							}
						}
						else
						{
							if (unit.Index == roleIndex - 5)
							{
								if (BattleDataHolder.battlePlayerIndex == roleIndex || BattleDataHolder.battlePlayerIndex == roleIndex - 5)
								{
									unit.CanSelect = true;
								}
							}
						}
					}

					if (target.HasFlag(B_TARGET.IN_ME) && (roleIndex == unit.Index))
					{
						unit.CanSelect = true;
					}

					if (target.HasFlag(B_TARGET.IN_FRIEND) && (unit.Side == m_PlayerUnit.Side) && roleIndex % 5 != unit.Index % 5)
					{
						unit.CanSelect = true;
					}

					if (target.HasFlag(B_TARGET.IN_ENEMY) && (unit.Side != m_PlayerUnit.Side))
					{
						hasEnemy = true;
						unit.CanSelect = true;
					}
					if (!target.HasFlag(B_TARGET.IN_DEAD) && unit.IsDead)
					{//此处避免复活后仍然死亡
						unit.CanSelect = false;
					}
				}
			}
		}

		switch (mode)
		{
			case AutoSelectMode.Random:
				{
					int start = 0;
					// The search half is 10-19 when an enemy was marked and the player sits below
					// 10, and 0-9 when the player is at 10 or above; with no enemy marked it is
					// the player's own half. E.g. battlePlayerIndex 3 with an enemy marked
					// searches 10-19.
					if (hasEnemy)
					{
						if (BattleDataHolder.battlePlayerIndex < 10)
						{
							start = 10;
						}
						else
						{
							start = 0;
						}
					}
					else
					{
						if (BattleDataHolder.battlePlayerIndex < 10)
						{
							start = 0;
						}
						else
						{
							start = 10;
						}
					}
					List<BattleRole> list = new List<BattleRole>();
					for (int i = start; i < start + 10; i++)
					{
						BattleRole unit;
						if (BattleRoleContainer.BattleRoleDic.TryGetValue(i, out unit))
						{
							if (unit.CanSelect)
							{
								list.Add(unit);
							}
						}
					}
					if (list.Count > 0)
					{
						// The integer Range excludes its upper bound, so num always indexes inside
						// the list.
						int num = UnityEngine.Random.Range(0, list.Count);
						result = CaculateSelectedIndex(selectTargetType, list[num]);
					}
					else
					{
						result = -1;
					}
					break;
				}
			case AutoSelectMode.LowHP:
				{
					float maxHarm = 0;
					BattleRole role = null;

					foreach (var item in BattleRoleContainer.BattleRoleDic.Keys)
					{
						if (m_UnitDic.ContainsKey(item))
						{
							var unit = m_UnitDic[item];
							if (unit.CanSelect)
							{
								// maxHarm keeps the lowest HP ratio seen; a ratio of 0 counts as
								// none yet, so the next selectable unit replaces it. E.g. ratios
								// 0.5, 0.2 and 0.8 pick the 0.2 unit.
								if (maxHarm > 0)
								{
									float tmpHarm = (unit.RoleData.Char.Hp * 1f / unit.RoleData.Char.MaxHp);
									if (maxHarm > tmpHarm)
									{
										maxHarm = tmpHarm;
										role = unit;
									}
								}
								else
								{
									maxHarm = unit.RoleData.Char.Hp * 1f / unit.RoleData.Char.MaxHp;
									role = unit;
								}
							}
						}
					}
					if (role != null)
					{
						result = CaculateSelectedIndex(selectTargetType, role);
					}
				}
				break;
			case AutoSelectMode.Default:
				{
					int start = 0;
					if (hasEnemy)
					{
						if (BattleDataHolder.battlePlayerIndex < 10)
						{
							start = 10;
						}
						else
						{
							start = 0;
						}
					}
					else
					{
						if (BattleDataHolder.battlePlayerIndex < 10)
						{
							start = 0;
						}
						else
						{
							start = 10;
						}
					}
					for (int i = start; i < start + 10; i++)
					{
						BattleRole unit;
						// The scan position is remapped through placeToIndex and cast to int as
						// the dictionary key, so the first selectable role in that table's order
						// wins; break leaves only the for loop.
						float index = BattleRole.placeToIndex[i];
						if (BattleRoleContainer.BattleRoleDic.TryGetValue((int)index, out unit))
						{
							if (unit.CanSelect)
							{
								result = CaculateSelectedIndex(selectTargetType, unit);
								break;
							}
						}
					}
				}
				break;
			case AutoSelectMode.Death:
				{
					foreach (var item in BattleRoleContainer.BattleRoleDic.Keys)
					{
						if (m_UnitDic.ContainsKey(item))
						{
							var unit = m_UnitDic[item];
							// Picks the first dead, selectable unit in dictionary enumeration
							// order.
							if (unit.IsDead && unit.CanSelect)
							{
								result = CaculateSelectedIndex(selectTargetType, unit);
								break;
							}
						}
					}
				}
				break;
		}
		// Clears every mark before returning, so AutoSelect leaves no role selectable or
		// highlighted.
		foreach (var item in BattleRoleContainer.BattleRoleDic.Keys)
		{
			if (m_UnitDic.ContainsKey(item))
			{
				var unit = m_UnitDic[item];
				unit.CanSelect = false;
				unit.SetSelected(false);
			}
		}
		Debug.Log("自动选择返回的index==" + result);
		return result;
	}

	/// <summary>
	/// 只有一个人战斗，并且前方有人时（不能是自己）
	/// </summary>
	/// <param name="roleIndex"></param>
	/// <returns></returns>
	private bool CheckFront(int roleIndex, int targetIndex)
	{
		// Only when both indexes end in 0-4 does it check the roles at roleIndex+5 and
		// targetIndex+5; it is true only if both exist and are alive, e.g. 1 and 13 check 6 and
		// 18. Any other pair returns false.
		BattleRole battleRole;
		int frontCount = 0;
		if (roleIndex % 10 < 5 && targetIndex % 10 < 5)
		{
			int index = roleIndex + 5;
			if (BattleRoleContainer.BattleRoleDic.TryGetValue(index, out battleRole))
			{
				if (!battleRole.IsDead)
				{
					frontCount++;
				}
			}
			int Tindex = targetIndex + 5;
			if (BattleRoleContainer.BattleRoleDic.TryGetValue(Tindex, out battleRole))
			{
				if (!battleRole.IsDead)
				{
					frontCount++;
				}
			}
		}

		return frontCount == 2;
	}

	/// <summary>
	/// 结束选人状态
	/// </summary>
	public void EndSelect()
	{
		m_Selecting = false;
		if (m_UnitDic == null) return;
		foreach (var item in BattleRoleContainer.BattleRoleDic.Keys)
		{
			if (m_UnitDic.ContainsKey(item))
			{
				var unit = m_UnitDic[item];
				unit.CanSelect = false;
				unit.SetSelected(false);
			}
		}
	}

	public void Init(Dictionary<int, BattleRole> unitDic)
	{
		// RemoveAllListeners drops every listener on those events, not only this selector's,
		// before OnPointerUp and OnPointerDown are added.
		m_UnitDic = unitDic;
		m_InitBattleUnit.Clear();
		foreach (var item in BattleRoleContainer.BattleRoleDic.Values)
		{
			if (!m_InitBattleUnit.Contains(item))
			{
				item.OnPointerUp.RemoveAllListeners();
				item.OnPointerUp.AddListener(OnPointerUp);
				item.OnPointerDown.RemoveAllListeners();
				item.OnPointerDown.AddListener(OnPointerDown);
				m_InitBattleUnit.Add(item);
			}
		}
	}

	public void Clear()
	{
		if (m_UnitDic == null)
			return;
		// Only this selector's handlers are removed; m_InitBattleUnit is kept, so BeginSelect does
		// not add them back until Init runs again.
		foreach (var unit in m_UnitDic.Values)
		{
			unit.CanSelect = false;
			unit.SetSelected(false);
			unit.OnPointerUp.RemoveListener(OnPointerUp);
			unit.OnPointerDown.RemoveListener(OnPointerDown);
		}
		m_Selecting = false;
	}

	private void OnPointerDown(BattleRole unit)
	{
		// A press on a selectable role plays sound effect 51, tints its frame green and highlights
		// its group.
		if (!unit.CanSelect)
		{
			return;
		}
		Singleton<AudioUtil>.Instance.PlaySE(51);
		unit.frame.SetColor(Color.green);
		SelectUnit(unit);
	}

	private void OnPointerUp(BattleRole unit)
	{
		// With no pressed role, a release over an enemy outside UI, with no command running and no
		// auto battle, dispatches ACTION_WITHOUT_SELECT, but only while no selection is active.
		if (currentSelectedUnit == null)
		{
			if (UIManager.IsClickUI())
				return;
			if (Manager<BattleManager>.Instance.CmdRunningFlag || Manager<BattleManager>.Instance.IsAutoBattle)
				return;
			//如果是己方 不可选中
			if (unit.Side == BattleDataHolder.battlePlayerUnitSide)
				return;
			if (!m_Selecting)
				Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.ACTION_WITHOUT_SELECT, unit);
			return;
		}
		// Releasing over any highlighted role confirms the choice: the index comes from the
		// released role, selection ends before the callback runs, and currentSelectedUnit is reset
		// afterwards.
		if (unit.IsSelected)
		{
			int index = CaculateSelectedIndex(selectTargetType, unit);
			unit.frame.SetColor(Color.white);
			EndSelect();
			m_SelectCompletedCallback?.Invoke(index);
			currentSelectedUnit = null;
		}
	}

	private void OnPointerEnter(BattleRole unit)
	{
	}

	private void OnPointerExit(BattleRole unit)
	{
	}

	private void SelectUnit(BattleRole unit)
	{
		currentSelectedUnit = unit;
		// All highlights are cleared first so only the new group stays marked.
		m_TempSelectedList.Clear();

		foreach (var item in m_UnitDic.Values)
		{
			item.SetSelected(false);
		}

		if (!unit.CanSelect)
		{
			return;
		}
		switch (selectTargetType)
		{
			case SelectTargetType.None:
				return;
			case SelectTargetType.SingleTarget:
				{
					m_TempSelectedList.Add(unit);
					unit.SetSelected(true);
					return;
				}
			case SelectTargetType.SingleForce:
				{
					// The whole side is highlighted, including roles not marked CanSelect.
					var list = GetUnitsBySide(unit.Side);
					for (int i = 0; i < list.Count; i++)
					{
						list[i].SetSelected(true);
					}
					m_TempSelectedList.AddRange(list);
					return;
				}
			case SelectTargetType.SingleRow:
				{
					var list = GetSingleRowUnitsByIndex(unit.Index);
					for (int i = 0; i < list.Count; i++)
					{
						list[i].SetSelected(true);
					}
					m_TempSelectedList.AddRange(list);
					return;
				}

			case SelectTargetType.WholeUnits:
				{
					m_TempSelectedList.AddRange(m_UnitDic.Values);
					foreach (var item in m_UnitDic.Values)
					{
						item.SetSelected(true);
					}
					return;
				}
		}
	}

	/// <summary>
	/// 得到与index在同一排的游戏对象
	/// </summary>
	/// <param name="index"></param>
	/// <returns></returns>
	private List<BattleRole> GetSingleRowUnitsByIndex(int index)
	{
		var list = new List<BattleRole>();
		foreach (var unit in m_UnitDic.Values)
		{
			// Rows are fixed blocks of indexes: 0-4, 5-9, 10-14 and 15-19, e.g. index 12 collects
			// units 10-14.
			if (index < 5)
			{
				if (unit.Index < 5)
				{
					list.Add(unit);
				}
			}
			else if (index < 10)
			{
				if (unit.Index >= 5 && unit.Index < 10)
				{
					list.Add(unit);
				}
			}
			else if (index < 15)
			{
				if (unit.Index >= 10 && unit.Index < 15)
				{
					list.Add(unit);
				}
			}
			else
			{
				if (unit.Index >= 15 && unit.Index < 20)
				{
					list.Add(unit);
				}
			}
		}
		return list;
	}

	/// <summary>
	/// 得到在整个side侧的所有游戏对象
	/// </summary>
	/// <param name="side"></param>
	/// <returns></returns>
	private List<BattleRole> GetUnitsBySide(EntrySide side)
	{
		var list = new List<BattleRole>();
		foreach (var unit in m_UnitDic.Values)
		{
			if (unit.Side == side)
			{
				list.Add(unit);
			}
		}
		return list;
	}

	/// <summary>
	/// 根据选择的类型返回对应的索引
	/// </summary>
	/// <param name="type"></param>
	/// <param name="selectedUnit"></param>
	/// <returns></returns>
	public int CaculateSelectedIndex(SelectTargetType type, BattleRole selectedUnit)
	{
		// A single target returns its index, a row returns index+20 (7 gives 27), a side maps to
		// the party or enemy constant by index below 10, all units map to SELECT_INDEX_ALL, and
		// None gives -1.
		int index = selectedUnit.Index;

		switch (type)
		{
			case SelectTargetType.None:
				return -1;
			case SelectTargetType.SingleTarget:
				return index;
			case SelectTargetType.SingleForce:
				return (index < 10) ? BattleDefine.SELECT_INDEX_PARTY_SIDE : BattleDefine.SELECT_INDEX_ENEMY_SIDE;
			case SelectTargetType.WholeUnits:
				return BattleDefine.SELECT_INDEX_ALL;
			case SelectTargetType.SingleRow:
				return index + 20;
		}
		return index;
	}
}
