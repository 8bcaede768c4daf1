/*
 * A UnityEvent type whose listeners receive one BattleRole as argument.
 */
using UnityEngine.Events;

public class BattleUnitEvent : UnityEvent<BattleRole>
{
}
