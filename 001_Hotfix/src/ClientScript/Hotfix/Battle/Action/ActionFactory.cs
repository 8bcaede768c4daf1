/*
 * Pools battle action objects by skill action type so they can be reused instead of rebuilt.
 * Create hands out a pooled instance for the requested type when one is queued. Otherwise it
 * builds a new one from the switch, and it initializes either kind with the command entry. Collect
 * tears an action down with Destroy and queues it under its own AttackMode, and Clear empties
 * every queue and then the map.
 */
using cfg;
using System.Collections.Concurrent;
using System.Collections.Generic;
using UnityEngine;

public class ActionFactory
{

    /// <summary>
    /// One queue per type, created the first time Create or Collect sees that type.
    /// </summary>
    static Dictionary<SKILLACTION_CONFIG, ConcurrentQueue<BaseAction>> dicAttackMode = new Dictionary<SKILLACTION_CONFIG, ConcurrentQueue<BaseAction>>();
    public static BaseAction Create(SKILLACTION_CONFIG mode, CommandEntry entry)
    {
        BaseAction attackBehaviour = null;
        // A reused object goes through InitAction again with the new entry, after Collect already
        // ran Destroy on it.
        if (dicAttackMode.TryGetValue(mode, out var actionQueue))
        {
            if (!actionQueue.IsEmpty)
            {
                if(actionQueue.TryDequeue(out attackBehaviour))
                {
                    attackBehaviour?.InitAction(entry);
                    return attackBehaviour;
                }
            }
        }
        else
        {
            actionQueue = new ConcurrentQueue<BaseAction>();
            dicAttackMode[mode] = actionQueue;
        }


        // A type with no case here leaves the result null, so the caller gets null and InitAction
        // is skipped.
        switch (mode)
        {
            case SKILLACTION_CONFIG.NORMAL:
                attackBehaviour = new NormalAttack();
                break;
            case SKILLACTION_CONFIG.KNIFF:
                attackBehaviour = new KniffAttack();
                break;
            case SKILLACTION_CONFIG.BOW:
                attackBehaviour = new BowAttack();
                break;
            case SKILLACTION_CONFIG.BOMB:
                attackBehaviour = new BombAttack();
                break;
            case SKILLACTION_CONFIG.BOOMERANG:
                attackBehaviour = new BoomerangAttack();
                break;
            case SKILLACTION_CONFIG.MAGIC:
                attackBehaviour = new MagicAttack();
                break;
            case SKILLACTION_CONFIG.COMBO:
                attackBehaviour = new ComboAttack();
                break;
            case SKILLACTION_CONFIG.BUFF:
                attackBehaviour = new BufferAttack();
                break;
            case SKILLACTION_CONFIG.STEAL:
                attackBehaviour = new StealAction();
                break;
            case SKILLACTION_CONFIG.ASSASS:
                attackBehaviour = new AssassinateAction();
                break;
            case SKILLACTION_CONFIG.SUMMON:
                attackBehaviour = new SummonAction();
                break;
            case SKILLACTION_CONFIG.DANCE:
                attackBehaviour = new DanceAttack();
                break;
        }
        attackBehaviour?.InitAction(entry);
        return attackBehaviour;
    }




    public static void Collect(BaseAction action)
    {
        if (action == null) return;
        action.Destroy();
        // The key comes from the action itself, so the action returns to whichever queue Create
        // reads for that AttackMode value.
        if (dicAttackMode.TryGetValue(action.AttackMode, out var actionQueue))
        {
            actionQueue.Enqueue(action);
        }
        else
        {
            actionQueue = new ConcurrentQueue<BaseAction>();
            dicAttackMode[action.AttackMode] = actionQueue;
            actionQueue.Enqueue(action);
        }
    }


    public static void Clear()
    {
        // Drained actions are dropped without another Destroy call, since Collect already
        // destroyed each one before queuing it.
        foreach (var key in dicAttackMode.Keys)
        {
            var value = dicAttackMode[key];
            while (!value.IsEmpty)
            {
                value.TryDequeue(out var action);
            }
        }

        dicAttackMode.Clear();
    }
}
