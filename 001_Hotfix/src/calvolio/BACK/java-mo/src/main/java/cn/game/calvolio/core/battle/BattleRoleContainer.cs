/*
 * Static registry of the battle's roles keyed by battle index, plus the shared time scale. Clear
 * and DestoryRole dispose roles before removing them. SetAllRoleTimeScale pushes one scaled speed
 * to every role and announces it. AllRoleReturn puts each role back at rest: it stops actions,
 * sends living roles to idle and hides dead ones.
 */
using System;
using System.Collections.Generic;

public static class BattleRoleContainer
{
	/// <summary>
	/// 战斗的时间流速
	/// </summary>
	public static float GlobalTimeScale = 1f;

	public static Dictionary<string, int> AccountIndexDic = new Dictionary<string, int>();
	/// <summary>
	/// 战斗中的所有Unit
	/// </summary>
	public static Dictionary<int, BattleRole> BattleRoleDic = new Dictionary<int, BattleRole>();
	/// <summary>
	/// 所有活跃的单位的Index
	/// </summary>
	public static List<int> ActiveUnitIndexs = new List<int>();

	public static bool TIMEFLAG = false;

	public static void Clear()
	{
		foreach (var battleUnit in BattleRoleDic.Values)
		{
			battleUnit.Dispose();
		}
		BattleRoleDic.Clear();
	}

	/// <summary>
	/// 清除战场上的一个战斗单位
	/// </summary>
	public static void DestoryRole(int index)
	{
		if (BattleRoleDic.ContainsKey(index))
		{
			BattleRoleDic[index].Dispose();
			BattleRoleDic.Remove(index);
		}
	}

	/// <summary>
	/// 改变全局的播放速度
	/// </summary>
	/// <param name="time"></param>
	public static void SetAllRoleTimeScale(float time)
	{
		// The passed value is scaled by the battle manager's own factor, e.g. 2 with a factor of
		// 1.5 gives 3 for every role, the event and GlobalTimeScale.
		time *= Manager<BattleManager>.Instance.BattleTimeScale;

		foreach (var battleUnit in BattleRoleDic.Values)
		{
			battleUnit.SetGlobalTimeScale(time);
			battleUnit.SetEffectTimeScale(time);
		}

		Manager<BattleManager>.Instance.OnEvent.Dispatch(BATTLE_TYPE_EVENT.TIME_SCALE, time);
		GlobalTimeScale = time;
	}

	/// <summary>
	/// 根据objindex来获取
	/// </summary>
	/// <param name="objindex"></param>
	/// <returns></returns>
	public static BattleRole GetRole(int objindex)
	{
		// This is a linear scan because the dictionary is keyed by battle index, not by Objindex;
		// it returns null when no role matches.
		foreach (var item in BattleRoleDic.Values)
		{
			if (item.RoleData.Char.Objindex == objindex)
			{
				return item;
			}
		}
		return null;
	}

	public static void AllRoleReturn()
	{
		foreach (var role in BattleRoleDic.Values)
		{
			role.DestroyAction();
			role.Entity.DisplaySys.PlaySpeed = 1;
			role.StopRotateLoop();
			role.SetAttackCallback(null);
			// Roles already at their start or off-screen position keep it; any other position
			// snaps back to the start.
			if (role.CurrentPosition != role.InitPosition && role.CurrentPosition != role.OutScreenPosition)
			{
				role.CurrentPosition = role.InitPosition;
				role.IsInPosition = true;
			}
			if (!role.IsDead)
			{
				role.PlayIdle();
				role.StopShake();
			}
			else
			{
				role.Hide();
				role.NeedWaitDeadAction = false;
			}
		}
	}
}
