/*
 * Parses a battle command that mounts a pet or dismounts from it, then plays it out on the battle
 * roles. ParseCommand fills state, the attacker and defender indices and the result flags. On
 * success it also builds fresh role data for the rider and, in state 0, for the pet. Execute runs
 * one of three branches: successful mount, failed mount or dismount. Side animations started as
 * UniRx observables stay in m_IDisposables until they report completion, and IsFinished is set
 * only once that map is empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UniRx;
using UnityEngine;
using UnityEngine.U2D;
using static UIManager;
using Object = UnityEngine.Object;

public class RideCommand : BattleCommandBase
{
    
    /// <summary>
    /// Passed as Jump's first argument in both mount branches; the dismount branch passes its own
    /// local with the same value.
    /// </summary>
    const float m_JumpHigh = 2.0f;
    const float m_JumpDuration = 0.6f;
    
    /// <summary>
    /// Parsed mode: 1 runs the mount branches in Execute and any other value runs the dismount
    /// branch; only state 0 carries pet fields in the command.
    /// </summary>
    private int state;
    private BattleRoleData playerRoleData;
    private BattleRoleData PetRoleData;
    /// <summary>
    /// Mount id read from the command and handed to SetRide after a successful mount.
    /// </summary>
    private int m_RideId = 0;
    /// <summary>
    /// In-flight side animations keyed by their observable's hash code; each entry removes itself
    /// when its coroutine ends, and Execute waits for the map to drain before finishing.
    /// </summary>
    private Dictionary<int, IDisposable> m_IDisposables = new Dictionary<int, IDisposable>();
    /// <summary>
    /// Tokens are read in a fixed order with pre-increment, so on entry subCmdIndex must point at
    /// the token just before state, and on return it points at the last token consumed. The
    /// optional blocks must match the sender's layout exactly, because one extra or missing field
    /// shifts every later read.
    /// </summary>
    protected override void ParseCommand(ref int subCmdIndex)
    {
        state = getIntNum(subCmdArr[++subCmdIndex]);
        topEntry = new CommandEntry();
        topEntry.attackerIndex = getIntNum(subCmdArr[++subCmdIndex]);
        actionRoleSet.Add(topEntry.attackerIndex);
        topEntry.defenderindex = getIntNum(subCmdArr[++subCmdIndex]);
        actionRoleSet.Add(topEntry.defenderindex);
        topEntry.CommandFlag = (BM_FLAG)getIntNum(subCmdArr[++subCmdIndex]);

        // Without SUCCESS no role data is built, so playerRoleData and PetRoleData stay null.
        if (topEntry.CommandFlag.HasFlag(BM_FLAG.SUCCESS))
        {
            playerRoleData = new BattleRoleData();
            Proto_BattleChar playerChar = new Proto_BattleChar();
            playerChar.Name = subCmdArr[++subCmdIndex];
            m_RideId = getIntNum(subCmdArr[++subCmdIndex]);
            playerChar.HeadDress = getIntNum(subCmdArr[++subCmdIndex]);
            playerChar.Level = getIntNum(subCmdArr[++subCmdIndex]);
            playerChar.Hp = getIntNum(subCmdArr[++subCmdIndex]);
            playerChar.MaxHp = getIntNum(subCmdArr[++subCmdIndex]);
            playerChar.Mp = getIntNum(subCmdArr[++subCmdIndex]);
            playerChar.MaxMp = getIntNum(subCmdArr[++subCmdIndex]);
            playerChar.Bcflag = getIntNum(subCmdArr[++subCmdIndex]);
            playerChar.Index = topEntry.attackerIndex;
            playerRoleData.Char = playerChar;
            playerRoleData.SetAttr();
            
            // Pet fields follow the player fields only in state 0; the pet gets the defender
            // index, so PetReturn can find or recreate it under that key.
            if (state == 0)
            {
                PetRoleData = new BattleRoleData();
                Proto_BattleChar petChar = new Proto_BattleChar();
                petChar.Name = subCmdArr[++subCmdIndex];
                petChar.AnimationId = getIntNum(subCmdArr[++subCmdIndex]);
                petChar.Level = getIntNum(subCmdArr[++subCmdIndex]);
                petChar.Hp = getIntNum(subCmdArr[++subCmdIndex]);
                petChar.MaxHp = getIntNum(subCmdArr[++subCmdIndex]);
                petChar.Mp = getIntNum(subCmdArr[++subCmdIndex]);
                petChar.MaxMp = getIntNum(subCmdArr[++subCmdIndex]);
                petChar.Bcflag = getIntNum(subCmdArr[++subCmdIndex]);
                petChar.Earth = getIntNum(subCmdArr[++subCmdIndex]);
                petChar.Water = getIntNum(subCmdArr[++subCmdIndex]);
                petChar.Fire = getIntNum(subCmdArr[++subCmdIndex]);
                petChar.Wind = getIntNum(subCmdArr[++subCmdIndex]);
                petChar.Halo = getIntNum(subCmdArr[++subCmdIndex]);    
                petChar.Perfectpet = getIntNum(subCmdArr[++subCmdIndex]);    
                petChar.Mutation = getIntNum(subCmdArr[++subCmdIndex]) == 0 ? false : true;
                petChar.Tribe = getIntNum(subCmdArr[++subCmdIndex]);
                petChar.Index = topEntry.defenderindex;
                PetRoleData.Char = petChar;
                PetRoleData.SetAttr();
            }
        }
    }
    

    public override IEnumerator Execute()
    {
        if (BattleCommandRunner.runningStatus == RunningStatus.Stop)
            yield break;
        CheckBattleRole(topEntry);
        Manager<BattleManager>.Instance.BattleLog("RideCommand 骑宠 开始执行");
        var attacker = topEntry.attacker;
        var defender = topEntry.defender;
        // The attacker has to be back at its slot first, since both mount branches use its
        // CurrentPosition as the meeting point.
        yield return attacker.WaitForReturnPosition();
        Singleton<AudioUtil>.Instance.PlaySE(210);
        if (state == 1 && topEntry.CommandFlag.HasFlag(BM_FLAG.SUCCESS))
        {
            // Rider's target height is the attacker's y plus the pet's display height divided by
            // 100, e.g. a y of 1.0 and a height of 150 give 2.5.
            var height = attacker.CurrentPosition.y + defender.Entity.DisplaySys.GetHeight()/100f;
            // The pet moves onto the attacker while the attacker jumps; FromCoroutine emits once
            // when the coroutine ends, and that callback drops the entry.
            var moveObservable = Observable.FromCoroutine(() => defender.MoveToDestination(attacker.CurrentPosition, attacker.CurrentPosition, false));
            var _id2 = moveObservable.GetHashCode();
            var moveDisposable = moveObservable
                .Subscribe(_ =>
                {
                    if (m_IDisposables.ContainsKey(_id2))
                        m_IDisposables.Remove(_id2);
                });
            m_IDisposables[_id2] = moveDisposable;
            yield return attacker.Jump(m_JumpHigh, height, m_JumpDuration);
            defender.Hide();
            BattleRoleContainer.DestoryRole(defender.Index);
            // AnimationId and the four element values come from the attacker's current data rather
            // than from the command, so the rider keeps them after mounting.
            playerRoleData.Char.AnimationId = attacker.RoleData.Char.AnimationId;
            playerRoleData.Char.Earth = attacker.RoleData.Char.Earth;
            playerRoleData.Char.Water = attacker.RoleData.Char.Water;
            playerRoleData.Char.Fire = attacker.RoleData.Char.Fire;
            playerRoleData.Char.Wind = attacker.RoleData.Char.Wind;
            playerRoleData.SetAttr();
            attacker.debuffEffectManager.ClearAllEffect();
            attacker.RefreshData(playerRoleData);
            attacker.WorldUI.SetSliderEnabled(false);
            attacker.WorldUI.SetNameEnabled(false);
            attacker.Entity.DisplaySys.SetRide((uint)m_RideId);
        }else if (state == 1 && !topEntry.CommandFlag.HasFlag(BM_FLAG.SUCCESS))
        {
            // Failed mount: the pet plays its refusal, and once that ends it is scaled back to 1
            // if it was rescaled; the nested scale animation adds its own entry, so the wait below
            // covers it too.
            var noNoObservable = Observable.FromCoroutine(() => defender.DoNoNo());
            var _id2 = noNoObservable.GetHashCode();
            var noNoDisposable = noNoObservable
                .Subscribe(_ =>
                {
                    if (m_IDisposables.ContainsKey(_id2))
                        m_IDisposables.Remove(_id2);
                    if (defender.ChangeScale)
                    {
                        var scaleObservable = Observable.FromCoroutine(() => defender.DoScale(1f));
                        var _id1 = scaleObservable.GetHashCode();
                        var scaleComplete = false;
                        var scaleDisposable = scaleObservable
                            .Subscribe(__ =>
                            {
                                scaleComplete = true;
                                if (m_IDisposables.ContainsKey(_id1))
                                    m_IDisposables.Remove(_id1);
                            });
                        // If the scale coroutine ended during Subscribe, its callback already ran
                        // before any entry existed; the flag stops a finished entry from being
                        // added and blocking the wait forever.
                        if (!scaleComplete)
                            m_IDisposables[_id1] = scaleDisposable;
                    }
                });
            m_IDisposables[_id2] = noNoDisposable;
            yield return attacker.Jump(m_JumpHigh, attacker.CurrentPosition.y, m_JumpDuration);
            attacker.ShowEffectIcon(22331, false, m_JumpDuration);
            attacker.Play(ActionType.standbyblow);
            yield return new WaitForSeconds(0.5f);
            attacker.PlayIdle();
        }
        else
        {
            // Dismount: ride id 0 clears the mount, then the pet is brought back while the rider
            // jumps down to its initial y.
            attacker.Entity.DisplaySys.SetRide(0);
            var complete = false;
            var returnObservable = Observable.FromCoroutine(() => PetReturn());
            var _id = returnObservable.GetHashCode();
            var returnDisposable = returnObservable.Subscribe(_ =>
            {
                complete = true;
                if (m_IDisposables.ContainsKey(_id))
                    m_IDisposables.Remove(_id);
            });
            // Same guard as in the failed-mount branch: PetReturn ends at once when there is no
            // pet data, so its callback can run before this line.
            if(!complete)
                m_IDisposables[_id] = returnDisposable;
            float height = 2;
            yield return attacker.Jump(height, attacker.InitPosition.y, m_JumpDuration);
        }

        // A rescaled attacker is reset to scale 1 before the command can finish.
        if (attacker.ChangeScale)
            yield return attacker.DoScale(1.0f);
        // Blocks until every registered side animation has emitted; one that never ends keeps the
        // command from finishing.
        yield return new WaitUntil(()=> m_IDisposables.Count == 0);
        IsFinished = true;
    }

    /// <summary>
    /// Puts the pet back on the field at the rider's position and walks it to its slot. Does
    /// nothing when no pet data was parsed.
    /// </summary>
    private IEnumerator PetReturn()
    {
        BattleRole pet;
        if (PetRoleData == null)
            yield break;
        var _index = PetRoleData.Char.Index;
        // An existing role under the pet index is reused with its attack callback cleared;
        // otherwise a new role is created, given the battle time scale and registered under that
        // index.
        if (BattleRoleContainer.BattleRoleDic.TryGetValue(_index, out pet))
        {
            pet.SetAttackCallback(null);

        }
        else
        {
            
            var _entity = EntityFactory.CreateBattleCharacterEntity(PetRoleData);
            pet = new BattleRole(_entity);
            pet.Index = _index;
            pet.SetGlobalTimeScale(Manager<BattleManager>.Instance.BattleTimeScale);
            BattleRoleContainer.BattleRoleDic[_index] = pet;
        }
        var c = pet.debuffEffectManager;
        pet.debuffEffectManager.ClearAllEffect();
        
        // PerfectPet is read from the pet's Bcflag bits and set after ClearAllEffect, on the same
        // manager.
        c.PerfectPet = ((BC_FLAG)PetRoleData.Char.Bcflag).HasFlag(BC_FLAG.PERFECT_PET);
        pet.RefreshData(PetRoleData);
        // With IsInPosition false and the start at the rider's spot, Return moves the pet from
        // there to its own slot.
        pet.CurrentPosition =  topEntry.attacker.CurrentPosition;
        pet.CurrentDirection = pet.InitDirection;
        pet.IsInPosition = false;
        pet.RefreshAnimator();
        pet.WorldUI.SetSliderEnabled(false);
        pet.WorldUI.SetNameEnabled(false);
        pet.Show();
        yield return new WaitForSeconds(0.1f);
        yield return pet.Return();
        pet.PlayIdle();
    }
}
