/*
 * Moves an NPC to its configured position behind a fade while the camera travels there, as a chain
 * of TimeDriver callbacks. StateFadeOut starts the fade-out, StartCameraMove runs 400 ms later,
 * and the NPC is placed 100 ms after that. StateFadeIn starts once the camera tween has had time
 * to finish, and OnEnd fires 500 ms after fade-in begins. timeIndex and timeIndex2 each hold their
 * phase's current timeout so Clear can cancel both. When no follow target can be separated, the
 * state jumps straight to Complete.
 */
using UnityEngine;
using ShineEngine;

public class NpcAnimFadeInOutAndCameraMoveState : NpcAnimStateBase
{
    private Vector3 targetPos = Vector3.zero;
    private Vector3 targetRotate = Vector3.zero;
    private bool isComplete;

    private int timeIndex = -1;
    private int timeIndex2 = -1;

    private int keepTime;
    private bool hasRotate;

    private int _curTargetId = -1;
    private float _curCameraSize = -1f;

    public override void Excute()
    {
        base.Excute();
        targetPos = new Vector3(m_behaviorConfig.position[0], m_behaviorConfig.position[1], m_behaviorConfig.position[2]);
        if (m_behaviorConfig.rotate.Length == 3)
        {
            hasRotate = true;
            targetRotate = new Vector3(m_behaviorConfig.rotate[0], m_behaviorConfig.rotate[1], m_behaviorConfig.rotate[2]);
        }

        keepTime = m_behaviorConfig.keepTime;
        StateFadeOut();
    }
    
    void TestDebug(string log)
    {
        Ctrl.errorLog($"{m_charaterEntity.HeroId}__ {log}");
    }
    
    private void StateFadeOut()
    {
        // A negative id means no follow target was separated, so the move is applied instantly
        // with no fade or camera work.
        _curTargetId = CameraMoveControl.Instance.SeparateFollowTarget();
        if (_curTargetId < 0)
        {
            Complete();
            return;
        }
        m_charaterEntity.SetVisible(false, false, true, 0.5f);
        // Each callback clears its own timeout before scheduling the next one into the same field.
        timeIndex = TimeDriver.instance.setTimeOut(() =>
        {
            TimeDriver.instance.clearTimeOut(timeIndex);
            StartCameraMove();
            timeIndex = TimeDriver.instance.setTimeOut(() =>
            {
                TimeDriver.instance.clearTimeOut(timeIndex);
                if (hasRotate)
                {
                    m_charaterEntity.transform.eulerAngles = targetRotate;
                }

                if (m_charaterEntity.navMeshAgent.isOnNavMesh)
                {
                    m_charaterEntity.navMeshAgent.enabled = true;
                    m_charaterEntity.navMeshAgent.Warp(targetPos);
                }
                else
                {
                    m_charaterEntity.navMeshAgent.enabled = false;
                    m_charaterEntity.transform.position = targetPos;
                }
            },100);
        }, 400);
    }

    /// <summary>
    /// 计算切换地址相机的位置
    /// </summary>
    public Vector3 CalculateTargetPos()
    {
        //屏幕中心向左向上偏移,固定高度43.3f
        //通过相机角度30度，计算偏移量，让NPC位置落在屏幕中心
        //自动寻路NPC高度一般为 NPC的 yPos + 胶囊体高度的一半
        float charHalfHeight = m_charaterEntity.charaterConfig.heigh / 2f;
        // Worked example: targetPos.y 0 and heigh 2 give charHalfHeight 1 and hOffset 42.3. The
        // tangent of 0.5235988 is about 0.577, so the camera sits at (x, 43.3, z - 73.3).
        float hOffset = Mathf.Abs(43.3f - (targetPos.y + charHalfHeight));
        Vector3 cameraPos = targetPos.x * Vector3.right + 43.3f * Vector3.up + (targetPos.z - (hOffset / Mathf.Tan(0.5235988f))) * Vector3.forward;
        return cameraPos;
    }
    float _moveCostTime;
    private void StartCameraMove()
    {
        // The id is read again here and compared with this NPC's HeroId. Only when they match does
        // the camera move; afterwards it follows that id again at the orthographic size saved
        // before the move.
        _curTargetId = CameraMoveControl.Instance.SeparateFollowTarget();
        _curCameraSize = CameraMoveControl.Instance.mainCamera.orthographicSize;
        var cameraPos = CalculateTargetPos();
        _moveCostTime = CameraMoveControl.Instance.cameraMove.CalculateTweenTime(cameraPos);
        if (m_charaterEntity.HeroId == _curTargetId)
        {
            CameraMoveControl.Instance.MoveToSceneTargetPosition(cameraPos, () => {
                CameraMoveControl.Instance.FollowNpcByNpcId(-1, _curTargetId, _curCameraSize);
            });
        }
        // The 400 ms already spent fading out is subtracted from the tween time. A 1.2 s tween
        // waits 800 ms before fading in, and a tween of 0.4 s or less fades in at once.
        var deltaTime = (int)(_moveCostTime * 1000) - 400;
        if (deltaTime > 0)
        {
            timeIndex2 = TimeDriver.instance.setTimeOut(() => {
                TimeDriver.instance.clearTimeOut(timeIndex2);
                StateFadeIn();
            }, deltaTime);
        }
        else
        {
            StateFadeIn();
        }
    }

    private void StateFadeIn()
    {
        m_charaterEntity.SetVisible(true, false, true, 0.5f);
        timeIndex2 = TimeDriver.instance.setTimeOut(() =>
        {
            OnEnd();
        }, 500);
    }

    private void OnEnd()
    {
        isComplete = true;
    }

    public override bool IsStateComplete()
    {
        return isComplete;
    }

    public override void Clear()
    {
        if (timeIndex > 0)
        {
            TimeDriver.instance.clearTimeOut(timeIndex);
        }

        timeIndex = -1;
        if (timeIndex2 > 0)
        {
            TimeDriver.instance.clearTimeOut(timeIndex2);
        }

        timeIndex2 = -1;
    }

    /// <summary>
    /// Snaps to the target taken from the config, without fading or moving the camera, then marks
    /// the state done.
    /// </summary>
    public override void Complete()
    {
        targetPos = new Vector3(m_behaviorConfig.position[0], m_behaviorConfig.position[1],
            m_behaviorConfig.position[2]);
        if (m_behaviorConfig.rotate.Length == 3)
        {
            hasRotate = true;
            targetRotate = new Vector3(m_behaviorConfig.rotate[0], m_behaviorConfig.rotate[1],
                m_behaviorConfig.rotate[2]);
        }

        if (hasRotate)
        {
            m_charaterEntity.transform.eulerAngles = targetRotate;
        }

        if (m_charaterEntity.navMeshAgent.isOnNavMesh)
        {
            m_charaterEntity.navMeshAgent.enabled = true;
            m_charaterEntity.navMeshAgent.Warp(targetPos);
        }
        else
        {
            m_charaterEntity.navMeshAgent.enabled = false;
            m_charaterEntity.transform.position = targetPos;
        }
        OnEnd();
    }

    public override NpcAnimationState GetState()
    {
        return NpcAnimationState.FadeInOutAndCameraMove;
    }
}
