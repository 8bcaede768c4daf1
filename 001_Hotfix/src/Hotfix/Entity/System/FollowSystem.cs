/*
 * Moves a character entity toward a grid cell over a given time, advancing its 2D position by a
 * fixed velocity on each fixed tick. Followers form a chain through memberFollower: each SetTarget
 * hands the next follower the cell the leader is leaving, and walk/idle animation changes and
 * Update calls are passed down the chain the same way. OnAdd must run first so that owner is set,
 * and Destroy clears the link to the next follower.
 */
using UnityEngine;
using Hotfix;

public class FollowSystem : ECSSystem
{
    private CharacterEntity owner;

    private bool isWalk;
    private ActionType curWalkActionType;

    private bool isDestroyed;

    private Vector2Int nextPathLoc;
    private Vector2Int curLocDir;
    private Vector2 nextPathPos;
    private Vector2 curStepVec;
    private float moveSpeed;

    private FollowSystem memberFollower;
    private bool haveMember;

    private bool haveNewTarget;

    protected override void OnAdd()
    {
        base.OnAdd();

        isDestroyed = false;
        owner = entity as CharacterEntity;
    }

    public void SetMember(FollowSystem memberFollower)
    {
        this.memberFollower = memberFollower;
        haveMember = memberFollower != null;

        // A member attached while this entity is already walking picks up the current walk
        // animation at once instead of waiting for the next PlayWalkAnimation.
        if (haveMember && isWalk)
        {
            memberFollower.PlayWalkAnimation(curWalkActionType);
        }
    }

    /// <summary>
    /// Speed is derived so that the remaining distance is covered in exactly time seconds, and the
    /// facing is taken from the cell offset rather than the world offset.
    /// </summary>
    public void SetTarget(Vector2Int target, float time)
    {
        if (isDestroyed)
            return;

        // A target equal to the current cell stops movement, but the call is still passed to the
        // member so the chain catches up.
        if (target != owner.location)
        {
            haveNewTarget = true;

            nextPathLoc = target;
            curLocDir = nextPathLoc - owner.location;
            nextPathPos = MapManager.LocationToWorldPos(nextPathLoc);

            var dis = nextPathPos - owner.position2D;

            // For example, a world distance of 2 with time 0.5 gives a speed of 4 units per
            // second; curStepVec is a per-second velocity and is scaled by the tick length in
            // Update.
            moveSpeed = dis.magnitude / time;
            curStepVec = dis.normalized * moveSpeed;
            owner.direction = curLocDir.DiamondVector2IntToDirection();
            if (isWalk)
            {
                owner.DisplaySys.Play(curWalkActionType);
            }
        }
        else
        {
            haveNewTarget = false;
        }

        if (haveMember)
        {
            // owner.location has not changed here yet, so the member is sent to the cell the
            // leader is leaving.
            memberFollower.SetTarget(owner.location, time);
        }
    }

    public void CorrectLocation(Vector2Int targetLocation)
    {
        if (isDestroyed || owner.location == targetLocation)
            return;

        owner.InternalSetLocation(targetLocation);
        haveNewTarget = false;
    }

    public void InterruptFollow()
    {
        haveNewTarget = false;
    }

    public void PlayWalkAnimation(ActionType actype)
    {
        isWalk = true;
        curWalkActionType = actype;
        owner.DisplaySys.Play(actype);
        if (haveMember)
        {
            memberFollower.PlayWalkAnimation(actype);
        }
    }

    public void PlayIdleAnimation()
    {
        isWalk = false;
        owner.DisplaySys.PlayIdle();
        if (haveMember)
        {
            memberFollower.PlayIdleAnimation();
        }
    }

    /// <summary>
    /// Without a target, only the chain is updated; this entity stays where it is.
    /// </summary>
    public void Update()
    {
        if (!haveNewTarget)
        {
            if (haveMember)
                memberFollower.Update();
            return;
        }

        var newPos = owner.position2D + curStepVec * Time.fixedDeltaTime;

        var toTargetDis = nextPathPos - newPos;
        // The target counts as passed when an axis of the remaining offset changes sign against
        // the step. Once the target is reached, each later tick passes it and snaps back, so the
        // position stays there until a new target arrives.
        var toNextWillOutTarget = toTargetDis.x * curStepVec.x < 0 || toTargetDis.y * curStepVec.y < 0;
        if (toNextWillOutTarget)
            newPos = nextPathPos;

        // The second argument is true only when the position was snapped onto the target.
        owner.InternalSetPostion(newPos, toNextWillOutTarget);

        if (haveMember)
            memberFollower.Update();
    }

    /// <summary>
    /// Repeated calls do nothing, and SetTarget and CorrectLocation also check isDestroyed, so they
    /// ignore calls after this point.
    /// </summary>
    public void Destroy()
    {
        if (isDestroyed)
            return;

        isDestroyed = true;
        owner = null;

        memberFollower = null;
        haveMember = false;

        haveNewTarget = false;

        base.Destroy();
    }
}
