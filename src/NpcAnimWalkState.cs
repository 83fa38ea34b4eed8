/*
 * Walks an NPC along a NavMesh path to the configured position and can finish with a turn to the
 * configured yaw. Excute asks the NavMeshAgent only for path corners and moves the transform
 * itself, through the CharacterController when one is present. Each IsStateComplete poll advances
 * a small state machine: CrossAnimation waits 0.5 s, Rotate turns toward the next heading, and
 * Walk moves along the current segment. Complete snaps the entity to the configured position and
 * rotation.
 */
using UnityEngine;
using UnityEngine.AI;

public class NpcAnimWalkState : NpcAnimStateBase
{
    private Transform transform;
    private Vector3 targetPos;
    private NavMeshAgent m_agent;
    private Quaternion nextRotation = Quaternion.identity;
    /// <summary>
    /// Degrees still to turn; any value above zero makes Walk switch to Rotate before it moves.
    /// </summary>
    private float rotationTime = 0f;
    /// <summary>
    /// Degrees per second for TickRotate. A turn of half this, 180°, or more also forces a
    /// CrossAnimation pause in Walk.
    /// </summary>
    private float rotationSpeed = 360;

    private CharacterController character;

    private NpcAnimation npcAnimation;
    private Vector3[] positionPath;
    private int currentPathIndex = 0;

    private WalkStatusEnum statusEnum = WalkStatusEnum.Walk;
    public enum WalkStatusEnum
    {
        Idle,
        Walk,
        Rotate,
        CrossAnimation,
    }

    private bool hasWalk;
	private float walkSpeed = 1f;
    /// <summary>
    /// Shared by TickRotate, where it counts degrees, and CrossWalk, where it counts seconds; each
    /// resets it when it finishes.
    /// </summary>
    private float timesection = 0f;


    public override void Excute()
    {
        base.Excute();
        npcAnimation = m_charaterEntity.npcAnimation;
		if (npcAnimation == null) {
			return;
		}

        transform = m_charaterEntity.transform;
        m_agent = m_charaterEntity.navMeshAgent;
        character = m_charaterEntity.characterController;
        targetPos = Vector3.right * m_behaviorConfig.position[0] + Vector3.up * m_behaviorConfig.position[1] + Vector3.forward * m_behaviorConfig.position[2];
        m_charaterEntity.navMeshAgent.enabled = true;
        m_agent.Warp(transform.position);
        m_agent.updateRotation = false;
        // With both updates off the agent never moves the transform; the Warp above syncs the
        // agent to the NPC before path finding.
        m_agent.updatePosition = false;
        NavMeshPath path = new NavMeshPath();
        // Off the NavMesh the path stays empty, so positionPath has no corners and the first Walk
        // poll ends the state, because index 0 is not below length 0.
        if (m_agent.isOnNavMesh) {
            m_agent.CalculatePath(targetPos, path);
        }
        positionPath = path.corners;
        if (path.corners.Length > 1) {
            var startPos = Vector3.right * transform.position.x + Vector3.up * positionPath[0].y + Vector3.forward * transform.position.z;
            // startPos is prepended only when the first corner differs in both x and z; for
            // example, 3 corners become 4 with startPos at index 0.
            if (positionPath[0].x != transform.position.x && positionPath[0].z != transform.position.z) {
                Vector3[] src = new Vector3[positionPath.Length + 1];
                System.Array.Copy(positionPath, 0, src, 1, positionPath.Length);
                positionPath = src;
                positionPath[0] = startPos;
            }
            var firstRotationPos = positionPath[1];
            nextRotation = Quaternion.LookRotation(firstRotationPos - transform.position, Vector3.up);
            nextRotation.x = 0;
            nextRotation.z = 0;
            // Yaw difference in degrees, wrapped: turning from 350° to 10° counts as 20°.
            rotationTime = Mathf.Abs(Mathf.DeltaAngle(transform.rotation.eulerAngles.y, nextRotation.eulerAngles.y));
            // Only the height changes here, since startPos keeps the current x and z.
            transform.position = startPos;
            npcAnimation.CompleteCurrentAnim();
            hasWalk = false;
            statusEnum = WalkStatusEnum.CrossAnimation;
        }
    }

    public override bool IsStateComplete()
    {
        return UpdatePath();
    }

    private bool UpdatePath()
    {
        // Excute leaves transform null when the entity has no animation, so the state ends at
        // once.
        if (transform == null) {
            return true;
        }
        if (status != Status.Run) {
            return false;
        }
        switch (statusEnum) {
            case WalkStatusEnum.Walk:
                return Walk();
            case WalkStatusEnum.Rotate:
                TickRotate();
                return false;
            case WalkStatusEnum.CrossAnimation:
                CrossWalk();
                return false;
            default:
                {
                    npcAnimation.CompleteCurrentAnim();
                    return true;
                }
        }
    }

    //移動
    private bool Walk()
    {
        if (rotationTime > 0) {
            statusEnum = WalkStatusEnum.Rotate;
            return false;
        }
        if (currentPathIndex >= positionPath.Length) {
            //移動完成
            npcAnimation.CompleteCurrentAnim();
            return true;
        }
        // With 4 corners, indices 0 to 2 walk a segment and index 3 takes the arrival branch.
        if (currentPathIndex < positionPath.Length - 1) {
            if (!hasWalk) {
                // The speed is drawn once each time the walk animation starts, and this poll only
                // starts the animation without moving.
                walkSpeed = Random.Range(m_charaterEntity.charaterConfig.minSpeed, m_charaterEntity.charaterConfig.maxSpeed);
                npcAnimation.Walk(walkSpeed);
                hasWalk = true;
                return false;
            }
            int nextIndex = currentPathIndex + 1;
            var dir = Vector3.Normalize(positionPath[nextIndex] - positionPath[currentPathIndex]);
            if (character != null) {
                // The step is deltaTime * 2 * walkSpeed: at speed 1 and 0.02 s per frame that is
                // 0.04 units.
                character.Move(dir * Time.deltaTime * 2 * walkSpeed);
            }else {
                transform.position = transform.position + (dir * Time.deltaTime * 2 * walkSpeed);
            }
            var dir1 = positionPath[nextIndex] - positionPath[currentPathIndex];
            var dir2 = positionPath[nextIndex] - transform.position;
            // A non-positive dot product means the NPC has reached or passed the next corner,
            // which catches steps that jump over the 0.1 radius.
            bool isOver = Vector3.Dot(dir1, dir2) <= 0;
            if ((Vector3.Distance(transform.position, positionPath[nextIndex]) < 0.1f) | isOver) {
                currentPathIndex++;
                if (currentPathIndex < positionPath.Length - 1) {
                    nextRotation = Quaternion.LookRotation(positionPath[currentPathIndex + 1] - transform.position, Vector3.up);
                    nextRotation.x = 0;
                    nextRotation.z = 0;
                    rotationTime = Mathf.Abs(Mathf.DeltaAngle(transform.rotation.eulerAngles.y, nextRotation.eulerAngles.y));
                    // Turns of 180° or more stop the walk animation and pause 0.5 s before
                    // rotating; smaller turns rotate while the animation keeps playing.
                    if (rotationTime >= rotationSpeed / 2f) {
                        npcAnimation.CompleteCurrentAnim();
                        hasWalk = false;
                        statusEnum = WalkStatusEnum.CrossAnimation;
                    }
                }
            }
            return false;
        }else {
            //移動到目的地
            currentPathIndex = currentPathIndex + 1;
            transform.position = targetPos;
            m_agent.Warp(transform.position);
            npcAnimation.CompleteCurrentAnim();
            // This final turn uses only the y angle, while Complete applies all three.
            if (m_behaviorConfig.rotate.Length == 3) {
                nextRotation = Quaternion.Euler(0, m_behaviorConfig.rotate[1], 0);
                rotationTime = Mathf.Abs(Mathf.DeltaAngle(transform.rotation.eulerAngles.y, nextRotation.eulerAngles.y));
                return false;
            }
            return true;
        }
    }

    public override void Clear()
    {
        rotationTime = 0;
        nextRotation = Quaternion.identity;
        currentPathIndex = 0;
        timesection = 0;
        hasWalk = false;
        if (npcAnimation != null) {
            npcAnimation.CompleteCurrentAnim();;
        }
    }

    public override NpcAnimationState GetState()
    {
        return NpcAnimationState.Walk;
    }

    //移動時轉换方向
    private void TickRotate()
    {
        if (transform == null) {
            statusEnum = WalkStatusEnum.Walk;
            return;
        }
        // At 360°/s and 0.02 s per frame, a 90° turn takes 12.5 frames, so it finishes on the
        // 13th.
        timesection += Time.deltaTime * rotationSpeed;
        if (timesection >= rotationTime) {
            transform.rotation = nextRotation;
            timesection = 0;
            rotationTime = 0;
            nextRotation = Quaternion.identity;
            statusEnum = WalkStatusEnum.Walk;
            return;
        }
        // Each frame slerps from the already turned rotation by the fraction done; for example, 45
        // of 90 degrees gives 0.5.
        transform.rotation = Quaternion.Slerp(transform.rotation, nextRotation, timesection / rotationTime);
    }

    //切换動畫時等待0.5秒，防止抖動
    private void CrossWalk()
    {
        timesection += Time.deltaTime;
        if (timesection >= 0.5f) {
            timesection = 0f;
            statusEnum = WalkStatusEnum.Walk;
            return;
        }
    }

    public override void Complete()
    {
        if (m_charaterEntity == null || m_charaterEntity.gameObject == null) {
            return;
        }
        // Each array is applied only when it has exactly three entries, and here all three rotate
        // angles are used.
        if (m_behaviorConfig.position.Length == 3) {
            targetPos = Vector3.right * m_behaviorConfig.position[0] + Vector3.up * m_behaviorConfig.position[1] + Vector3.forward * m_behaviorConfig.position[2];
            m_charaterEntity.transform.position = targetPos;
        }

        if (m_behaviorConfig.rotate.Length == 3) {
            nextRotation = Quaternion.Euler(m_behaviorConfig.rotate[0], m_behaviorConfig.rotate[1], m_behaviorConfig.rotate[2]);
            m_charaterEntity.transform.rotation = nextRotation;
        }

        if (npcAnimation != null) {
            npcAnimation.CompleteCurrentAnim();;
        }
    }

}
