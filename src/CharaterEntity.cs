/*
 * Runs a scene NPC whose model loads asynchronously and is then driven by an AI behaviour player,
 * with alpha fades, head turning, a click reaction and repeating speech bubbles. The constructors
 * set the config and a starting pose, which is either given explicitly or picked at random from
 * the birth points. LoadComplete applies that pose, gathers the agent, animator and controller,
 * registers with BuildingEventSystem, creates the AI and plays any behaviour queued before load.
 * AIStatus and visibility control the speech loop: it starts only while the status is Stop and no
 * AI is running. It is cleared when other AI nodes run, when the status becomes Running or when
 * the entity hides. TimeDriver handles are kept as ints, where a positive value means active and
 * -1 means none, and OnDestory clears them along with the tweens and the AI.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using DG.Tweening;
using EngineCore;
using ShineEngine;
using static HGameC;

public class CharaterEntity : CharaterEntityNew, IBuildingEvent
{
    /// <summary>
    /// Called from OnAIComplete with this NPC's config id.
    /// </summary>
    public Action<int> onAICompleteAction; //ai 播放完成 触发这个
    /// <summary>
    /// Only stores the values and starts nothing; the loop begins when SetLoopBuildSpeak runs, on
    /// AI completion while visible or on becoming visible with status Stop. A positive speakId here
    /// takes precedence over any id array.
    /// </summary>
    public void setLoopSpeakId(int speakId, int loopTime, int delayTime)
    {
        loopSpeakId = speakId;
        this.loopTime = loopTime;
        loopDelayTime = delayTime;
    }

    /// <summary>
    /// These ids are used only while loopSpeakId is 0 or less, because SetLoopBuildSpeak checks the
    /// single id first.
    /// </summary>
    public void setLoopSpeakIds(int[] speakIds, int loopTime, int delayTime)
    {
        loopSpeakIds = speakIds;
        this.loopTime = loopTime;
        loopDelayTime = delayTime;
    }
    /// <summary>
    /// The pose is only stored here and is applied to the transform and agent in LoadComplete,
    /// after the model has loaded.
    /// </summary>
    public CharaterEntity(int npcId, Vector3 startPos, Vector3 rotate) : base()
    {
        m_charaterConfig = GNPCCharaterConfig.getG(npcId);
        this.SetResPath(GResBaseInfoConfig.getGToB(m_charaterConfig.resId, player.hrole.IsUseNewRole()).resPath);
        m_targetPos = startPos;
        m_rotate = rotate;
    }

    public CharaterEntity(int npcId) : base()
    {
        m_charaterConfig = GNPCCharaterConfig.getG(npcId);
        this.SetResPath(GResBaseInfoConfig.getGToB(m_charaterConfig.resId, player.hrole.IsUseNewRole()).resPath);
        SetBirthPosition();
    }

    protected virtual void SetBirthPosition()
    {
        // With no birth points, position and rotation stay at Vector3.zero.
        if (m_charaterConfig.birthPosition.Length == 0)
        {
            return;
        }

        // The integer Random.Range excludes its upper bound, so 3 birth points give an index of 0,
        // 1 or 2. The rotation is taken only if birthRotate has the same index, and otherwise it
        // stays zero.
        int index = UnityEngine.Random.Range(0, m_charaterConfig.birthPosition.Length);
        m_targetPos = new Vector3(m_charaterConfig.birthPosition[index][0], m_charaterConfig.birthPosition[index][1], m_charaterConfig.birthPosition[index][2]);
        if (index < m_charaterConfig.birthRotate.Length)
        {
            m_rotate = new Vector3(m_charaterConfig.birthRotate[index][0], m_charaterConfig.birthRotate[index][1], m_charaterConfig.birthRotate[index][2]);
        }
    }

    /// <summary>
    /// Needs the loaded gameObject, so it runs from LoadComplete. Completion and run-node callbacks
    /// tie the AI's progress to the animation and speech handling below.
    /// </summary>
    protected virtual void SetAIComponent()
    {
        AICharaterDataParse charaterDataParse = new AICharaterDataParse();
        charaterDataParse.SetCharaterEntity(this);
        m_aISystem = Singleton<AISystem>.Instance.CreateAI(AISystem.AIType.Charater, charaterConfig.id, charaterDataParse) as AISystemItem;
        m_aISystem.SetGameObject(gameObject);
        m_aISystem.SetCompleteAIAction(OnAIComplete);
        m_aISystem.SetRunNodeAIAction(OnRunNodeAI);
    }

    /// <summary>
    /// The run-node callback is removed before the AI item is dropped, so no late node callback
    /// reaches this entity during teardown.
    /// </summary>
    public override void OnDestory()
    {
        ClearClickAnim();
        Singleton<BuildingEventSystem>.Instance.DeleteBuildEntity(this);
        if (m_aISystem != null)
        {
            m_aISystem.DeleteRunNodeAIAction(OnRunNodeAI);
            Singleton<AISystem>.Instance.RemoveAI(m_aISystem);
        }

        if (m_npcAnimation != null)
        {
            m_npcAnimation.Clear();
        }

        ClearLoopBuildSpeak();
        tweener?.Kill();
        headTweener?.Kill();

        base.OnDestory();
    }

    /// <summary>
    /// This is where the model becomes usable, and the order matters. The pose goes on the
    /// transform and through agent.Warp so the NavMeshAgent starts at the same point. The AI is
    /// created last, once the animation wrapper exists. A positive startBehaviorId means
    /// PlayBehavior was called before load. RefreshAIStatus then applies a status whose setter
    /// skipped it while m_aISystem was null.
    /// </summary>
    protected override void LoadComplete(UnityEngine.Object obj)
    {
        base.LoadComplete(obj);
        transform.position = m_targetPos;
        transform.eulerAngles = m_rotate;
        if (!string.IsNullOrEmpty(m_charaterConfig.headBoneRoot))
        {
            // The bone's rest euler angles are kept so ResetRotateHead can restore them and
            // HeadRotateNpc can keep their y and z.
            m_headBoneRoot = transform.Find( m_charaterConfig.headBoneRoot);
            m_headBoneRotate = m_headBoneRoot.localRotation.eulerAngles;
        }

        agent = m_gameobject.GetComponent<NavMeshAgent>();
        m_animation = GameObjectUtil.GetOrAddComponent<ModelAnimator>(m_gameobject);
        m_characterController =  m_gameobject.GetComponent<CharacterController>();
        agent.Warp(m_targetPos);
        m_npcAnimation = new NpcAnimation(m_animation);
        if (m_animation == null)
        {
            Ctrl.errorLog("objName=" + m_gameobject.name + "not have ModelAnimator");
        }
        m_npcAnimation.SetNormalAnimation(m_charaterConfig.runAnimName, m_charaterConfig.idleAnimName);
        Singleton<BuildingEventSystem>.Instance.AddBuildEntity(this);
        InitGameObject();
        SetAIComponent();
        if (startBehaviorId > 0)
        {
            RefreshAIStatus();
            m_aISystem.Play(startBehaviorId);
        }
    }

    protected virtual void InitGameObject()
    {

    }

    #region 位置缩放 

    protected Vector3 m_targetPos = Vector3.zero;
    protected Vector3 m_rotate = Vector3.zero;

    /// <summary>
    /// PlayAnimation overwrites this on every call, and LoadComplete plays it only when it is
    /// positive.
    /// </summary>
    protected int startBehaviorId = -1; // 起始行为  初始化加载时 运行的行为

    public int StartBehaviorId => startBehaviorId;

    protected Vector3 m_headBoneRotate = Vector3.zero;

    /// <summary>
    /// Does nothing before the model loads. Warping the agent keeps navigation in step with the new
    /// transform.
    /// </summary>
    protected void RefreshPosition(Vector3 targetPosition, Vector3 rotation)
    {
        if (m_gameobject == null)
        {
            return;
        }

        transform.position = targetPosition;
        transform.eulerAngles = rotation;
        agent.Warp(targetPosition);
    }

    /// <summary>
    /// Returns the world point 0.3 above the configured height over the feet. It returns
    /// Vector3.zero when the model is not loaded or the main camera is missing.
    /// </summary>
    public Vector3 GetRightUpWorldPosition()
    {
        if (m_gameobject == null || Singleton<BuildNewControl>.Instance.MainCamera == null)
        {
            return Vector3.zero;
        }
        return transform.position + (m_charaterConfig.heigh + 0.3f) * Vector3.up;

    }

    /// <summary>
    /// Projects the feet position to screen pixels with the main camera, or returns Vector3.zero
    /// under the same conditions as above.
    /// </summary>
    public Vector3 GetFootScreenPosition()
    {
        if (m_gameobject == null || Singleton<BuildNewControl>.Instance.MainCamera == null)
        {
            return Vector3.zero;
        }
        return Singleton<BuildNewControl>.Instance.MainCamera.WorldToScreenPoint(transform.position);
    }

    #endregion

    #region ai 状态控制 

    /// <summary>
    /// The setter always stores the status but applies it only when the AI exists. Before load, the
    /// status takes effect through LoadComplete only if a start behaviour is queued.
    /// </summary>
    public CharaterAIStatus AIStatus
    {
        get
        {
            return m_aiStatus;
        }
        set
        {
            m_aiStatus = value;
            if (m_aISystem != null)
            {
                RefreshAIStatus();
            }
        }
    }
    protected CharaterAIStatus m_aiStatus;
    /// <summary>
    /// SetCacheVisible restores this status when the entity is shown. In RefreshAIStatus's Stop
    /// case it decides whether the animation restarts (CacheAI is Stop) or is cleared.
    /// </summary>
    public CharaterAIStatus CacheAI;

    protected AISystemItem m_aISystem;
    public AISystemItem aISystem => m_aISystem;

    /// <summary>
    /// isForce 是否强制 播放
    /// </summary>
    /// <param name="behaviorId"></param>
    /// <param name="isForce">是否强制</param>
    protected void PlayAnimation(int behaviorId, bool isForce, bool isAI = false)
    {
        Ctrl.localLog("npcId:" + m_charaterConfig.id.ToString() + "  start behavior : " + startBehaviorId + "  currentId:" + behaviorId);
        startBehaviorId = behaviorId;
        if (m_gameobject == null || m_aISystem == null)
        {
            return;
        }
        m_aISystem.Play(behaviorId);
    }

    /// <summary>
    /// Cancels a pending click reaction and the speech loop before playing, so neither resumes the
    /// AI or shows a bubble over the new behaviour.
    /// </summary>
    public void PlayBehavior(int behaviorId, bool isForce = false)
    {
        StartPlayBehavior(behaviorId);
        ClearClickAnim();
        ClearLoopBuildSpeak();
        PlayAnimation(behaviorId, false,  false);
    }

    protected virtual void StartPlayBehavior(int behaviorId)
    {
       
    }

    /// <summary>
    /// Does nothing without a head bone or when the npc is not found. Any previous head tween is
    /// killed before a new one starts, and ResetRotateHead snaps back to the rest pose.
    /// </summary>
    public void HeadRotateNpc(int npcId)
    {
        if (m_headBoneRoot == null)
        {
            return;
        }
        // 头部转动 
        CharaterEntity npcEntity = Singleton<CharaterControl>.Instance.GetNpcEntityById(npcId);
        if (npcEntity == null)
        {
            return;
        }

        // Vector3.Angle is unsigned (0 to 180), so after negation the angle is between -180 and 0
        // before clamping. For example, a target 60 degrees off forward gives -60, which a
        // minHeadAngle of -45 would raise to -45.
        float angle = -Vector3.Angle(transform.forward, npcEntity.transform.position - transform.position);
        if (angle > m_charaterConfig.maxHeadAngle)
        {
            angle = m_charaterConfig.maxHeadAngle;
        }
        else if (angle < m_charaterConfig.minHeadAngle)
        {
            angle = m_charaterConfig.minHeadAngle;
        }

        // Only the local x angle changes; y and z keep the bone's rest values.
        Vector3 targetLocalEulerAngles = Vector3.right * angle + Vector3.up * m_headBoneRotate.y + Vector3.forward * m_headBoneRotate.z;

        if (headTweener != null)
        {
            headTweener.Kill();
        }
        headTweener = m_headBoneRoot.DOLocalRotate(targetLocalEulerAngles, 0.3f);

    }

    public void ResetRotateHead()
    {
        if (m_headBoneRoot == null)
        {
            return;
        }

        if (headTweener != null)
        {
            headTweener.Kill();
        }

        m_headBoneRoot.localRotation = Quaternion.Euler(m_headBoneRotate);
    }

    /// <summary>
    /// Finishes the current animation, reports the config id, and restarts the speech loop only
    /// while visible. That restart also still requires the status to be Stop.
    /// </summary>
    protected virtual void OnAIComplete()
    {
        if (m_gameobject == null)
        {
            return;
        }

        if (npcAnimation != null)
        {
            npcAnimation.CompleteCurrentAnim();
        }

        if (onAICompleteAction != null)
        {
            onAICompleteAction(m_charaterConfig.id);
        }

        if (visible)
        {
            SetLoopBuildSpeak();
        }
    }

    /// <summary>
    /// Play-behavior and idle nodes keep the speech loop; any other node type clears it.
    /// </summary>
    protected void OnRunNodeAI(NpcAnimStateBase npcAnim)
    {
        if (npcAnim == null || npcAnim is NpcAnimPlayBehaviorState || npcAnim is NpcAnimIdleState)
        {
            return;
        }

        ClearLoopBuildSpeak();
    }

    #endregion

    #region 角色 外观状态 

    DG.Tweening.Tweener headTweener;

    DG.Tweening.Tweener tweener;
    [NonSerialized] public bool cacheVisible = true;
    protected bool visible = true;

    /// <summary>
    /// Uses the default fade. A hidden entity is paused, and a shown one gets CacheAI back through
    /// the AIStatus setter.
    /// </summary>
    public void SetCacheVisible()
    {
        SetVisible(cacheVisible, false);
        AIStatus = cacheVisible ? CacheAI : CharaterAIStatus.Pause;
    }
    /// <summary>
    /// 外观是否可见
    /// </summary>
    public bool Visible => visible;

    /// <summary>
    /// 重新设置外观状态
    /// </summary>
    public virtual void SetVisible(bool visible, bool needClearAnim = false, bool needFade = true, float duration = 0.3f)
    {
        if (m_gameobject == null)
        {
            return;
        }

        if (this.visible == visible)
        {
            return;
        }

        this.visible = visible;
        SetEnable(visible);

        // Includes inactive children. The fade closures below keep this array for the whole tween.
        Renderer[] renderer = transform.GetComponentsInChildren<Renderer>(true);
        if (!needFade)
        {
            if (tweener != null)
            {
                tweener.Kill();
                // A killed fade can leave alpha part-way, so it is reset to fully opaque before
                // the immediate toggle.
                SetEntityAlpha(renderer, Shader.PropertyToID("_Alpha"), 1);
            }
            if (!visible)
            {
                HGameUI.buildSpeak.Interrput(m_charaterConfig.id);
                ClearLoopBuildSpeak();
            }
            m_gameobject.SetActive(visible);
            if (visible && m_aiStatus == CharaterAIStatus.Stop)
            {
                SetLoopBuildSpeak();
            }
            return;
        }
        // For example, showing fades 0 to 1 and hiding fades 1 to 0.
        float startAlpha = visible ? 0 : 1;
        float endAlpha = visible ? 1 : 0;
        int alphaID = Shader.PropertyToID("_Alpha");

        if (tweener != null)
        {
            // Completing first runs the old fade's OnComplete, so an interrupted hide still
            // deactivates the object before a new show reactivates it. Alpha then restarts from
            // this call's start value.
            tweener.Complete();
            tweener.Kill();
            SetEntityAlpha(renderer, alphaID, startAlpha);
        }

        // Showing activates the object at once so the fade-in can be seen. Hiding deactivates it
        // only in OnComplete, after alpha reaches 0.
        if (visible)
        {
            m_gameobject.SetActive(visible);
            if (m_aiStatus == CharaterAIStatus.Stop)
            {
                SetLoopBuildSpeak();
            }
        }
        else
        {
            HGameUI.buildSpeak.Interrput(m_charaterConfig.id);
            ClearLoopBuildSpeak();
        }
        // Interpolates the local startAlpha toward endAlpha over duration and writes it to the
        // renderers every update. With the default 0.3, a hide is transparent and inactive after
        // about 0.3 seconds.
        tweener = DOTween.To(() => startAlpha, x => startAlpha = x, endAlpha, duration)
            .OnUpdate(() =>
            {
                SetEntityAlpha(renderer, alphaID, startAlpha);
            })
            .OnComplete(() =>
            {
                SetEntityAlpha(renderer, alphaID, endAlpha);
                if (!visible)
                {
                    m_gameobject.SetActive(visible);
                }
            })
            .SetAutoKill();
    }

    /// <summary>
    /// Null entries are skipped, so a renderer destroyed during a fade does not stop the loop.
    /// Every material on each renderer gets the value.
    /// </summary>
    protected void SetEntityAlpha(Renderer[] renderer, int alphaID, float alpha)
    {
        for (int i = 0; i < renderer.Length; i++)
        {
            if (renderer[i] != null)
            {
                for (int j = 0; j < renderer[i].materials.Length; j++)
                {
                    renderer[i].materials[j].SetFloat(alphaID, alpha);
                }
            }
        }

    }

    /// <summary>
    /// Running clears speech and resumes both the AI and the animation. Stop halts the AI and
    /// either restarts or clears the animation according to CacheAI. Pause halts both. Other values
    /// do nothing.
    /// </summary>
    void RefreshAIStatus()
    {
        if (m_aISystem == null)
        {
            return;
        }
        switch (m_aiStatus)
        {
            case CharaterAIStatus.Running:
                ClearLoopBuildSpeak();
                m_aISystem.ResumeAI();
                if (m_npcAnimation != null)
                {
                    m_npcAnimation.StartAnim();
                }
                break;
            case CharaterAIStatus.Stop:
                m_aISystem.StopAI();
                if (CacheAI == CharaterAIStatus.Stop)
                {
                    if (m_npcAnimation != null)
                    {
                        m_npcAnimation.StartAnim();
                    }
                }
                else
                {
                    if (m_npcAnimation != null)
                    {
                        m_npcAnimation.ClearAnim();
                    }
                }
                break;
            case CharaterAIStatus.Pause:
                m_aISystem.PauseAI();
                if (m_npcAnimation != null)
                {
                    m_npcAnimation.StopAnim();
                }
                break;
        }
    }

    #endregion

    #region 与npc  交互接口 
    public UnityEngine.GameObject GetCurrentObject()
    {
        return m_gameobject;
    }

    /// <summary>
    /// Invoked on every click before any check, so subscribed components react even when the NPC's
    /// own reaction is skipped.
    /// </summary>
    public Action clickAction;
    /// <summary>
    /// The reaction needs a status other than Stop, no hide node in the AI, at least one click
    /// animation and no reaction already pending. It pauses and clears the AI, turns the body
    /// toward a fixed world rotation over 0.4 seconds, plays a random click animation and resumes
    /// the AI when that animation ends.
    /// </summary>
    public void Click(UnityEngine.GameObject collider)
    {
        if (clickAction != null)
        {
            clickAction();
        }
       
        if (AIStatus == CharaterAIStatus.Stop)
        {
            return;
        }

        if (aISystem.IsContainHideNode())
        {
            return;
        }
        if (charaterConfig.clickAnimIds.Length == 0 ||  rotateTimeIndex>0 || clickAnimTimeIndex>0)
        {
            return;
        }

        aISystem.PauseAI();
        m_aISystem.ClearAI();
        rotateTime = 0;
        // This is an absolute world rotation of -180 degrees about y, not a turn relative to the
        // current facing.
        Quaternion endRotate = Quaternion.Euler(Vector3.down * 180);
        rotateTimeIndex = TimeDriver.instance.setUpdate(() =>
        {
            // rotateTime adds frame time in seconds. Slerp starts each frame from the current
            // rotation with a growing fraction (0.25 after 0.1 seconds), so the turn is not
            // linear, and the last frame snaps exactly to endRotate.
            rotateTime += Time.deltaTime;
            if (rotateTime >= 400 / 1000f)
            {
                // The update is cleared and its index reset before the animation starts. From here
                // until the timeout fires, clickAnimTimeIndex blocks new click reactions.
                TimeDriver.instance.clearUpdate(rotateTimeIndex);
                rotateTimeIndex = -1;
                transform.rotation = endRotate;
                int index = UnityEngine.Random.Range(0, charaterConfig.clickAnimIds.Length);

                if (index < charaterConfig.clickAnimIds.Length)
                {
                    int animId = charaterConfig.clickAnimIds[index];
                    GNPCCharaterAnimConfig config = GNPCCharaterAnimConfig.getG(animId, player.hrole.IsUseNewRole());
                    if (config != null)
                    {
                        npcAnimation.Play(animId, false);
                        // animTime is multiplied by 1000 for the timeout, so 1.5 gives 1500, and
                        // the AI resumes when it fires.
                        clickAnimTimeIndex = TimeDriver.instance.setTimeOut(() =>
                        {
                            clickAnimTimeIndex = -1;
                            m_aISystem.ResumeAI();
                        }, (int)(config.animTime * 1000));
                    }
                }
            }
            else
            {
                transform.rotation = Quaternion.Slerp(transform.rotation, endRotate, rotateTime / (400 / 1000f));
            }
        });
    }

    /// <summary>
    /// The new model takes the old model's pose and replaces the cached agent, animator, controller
    /// and head bone. The AI item and animation wrapper are then pointed at the new object and
    /// animator.
    /// </summary>
    protected override void StartReplaceAsset(GameObject oldObj, GameObject newObj)
    {        
        newObj.transform.SetPositionAndRotation(oldObj.transform.position, oldObj.transform.rotation);
        agent = newObj.GetComponent<NavMeshAgent>();
        m_animation = GameObjectUtil.GetOrAddComponent<ModelAnimator>(newObj);
        m_characterController = newObj.GetComponent<CharacterController>();
        agent.Warp(newObj.transform.position);
        if (!string.IsNullOrEmpty(m_charaterConfig.headBoneRoot))
        {
            m_headBoneRoot = newObj.transform.Find(m_charaterConfig.headBoneRoot);
            m_headBoneRotate = m_headBoneRoot.localRotation.eulerAngles;
        }

        newObj.SetActive(false);
        newObj.SetActive(true);
        m_aISystem.SetGameObject(newObj);
        m_npcAnimation.RefreshAnimation(m_animation);
    }

    /// <summary>
    /// Cancels the turn and the pending resume without resuming the AI. Callers either play a new
    /// behaviour or destroy the entity.
    /// </summary>
    private void ClearClickAnim()
    {
        if (rotateTimeIndex > 0)
        {
            TimeDriver.instance.clearUpdate(rotateTimeIndex);
            rotateTimeIndex = -1;
        }

        if (clickAnimTimeIndex > 0)
        {
            TimeDriver.instance.clearTimeOut(clickAnimTimeIndex);
            clickAnimTimeIndex = -1;
        }
    }

    public void OnTouchUp(UnityEngine.GameObject collider)
    {
    }
    public void StartLongClick(UnityEngine.GameObject collider)
    {
    }
    public void EndLongClick(UnityEngine.GameObject collider)
    {
    }


    public void DoubleClick(UnityEngine.GameObject collider)
    {
    }

    #endregion

    #region get 参数

    /// <summary>
    /// The config id is the key used for speech bubbles, interrupts and task tips.
    /// </summary>
    public int HeroId
    {
        get
        {
            return m_charaterConfig.id;
        }
    }

    public GNPCCharaterConfig charaterConfig
    {
        get => m_charaterConfig;
    }

    public NavMeshAgent navMeshAgent
    {
        get => agent;
    }

    public NpcAnimation npcAnimation => m_npcAnimation;
    public CharacterController characterController => m_characterController;

    protected GNPCCharaterConfig m_charaterConfig;
    protected NpcAnimation m_npcAnimation;
    protected NavMeshAgent agent;
    protected GNPCBehaviorConfig m_currentBehavior;
    protected ModelAnimator m_animation;
    protected Transform m_headBoneRoot;
    protected CharacterController m_characterController;
    #endregion



    #region 点击npc 说话

    /// <summary>
    /// rotateTime is in seconds. The int indices are TimeDriver handles, where -1 means none is
    /// scheduled.
    /// </summary>
    private float rotateTime = 0;
    private int rotateTimeIndex = -1;
    private int clickAnimTimeIndex = -1;
    private int loopSpeakId = 0;
    private int loopTime = 0;
    private int loopDelayTime = 0;
    private int loopSpeakTimeIndex = -1;
    private int loopDelayTimeIndex = -1;
    private int[] loopSpeakIds;

    /// <summary>
    /// A positive single id takes precedence over the array.
    /// </summary>
    protected void SetLoopBuildSpeak()
    {
        if (loopSpeakId <= 0)
        {
            SetLoopBuildSpeak(loopSpeakIds);
        }
        else
        {
            SetLoopBuildSpeak(loopSpeakId);
        }
    }

    /// <summary>
    /// The loop does not start for a non-positive id or loopTime, or when CharaterControl disallows
    /// it. The id is still stored when the loop is already running, the AI is missing or running,
    /// the status is not Stop, or a task action is in progress, so the next call picks it up.
    /// Clearing before scheduling removes a pending delay timer and prevents two loops.
    /// </summary>
    public void SetLoopBuildSpeak(int speakId)
    {

        if (speakId <= 0 || loopTime<=0)
        {
            return;
        }

        if (Singleton<CharaterControl>.Instance.CanLoopBuildSpeak() ==false)
        {
            return;
        }

        loopSpeakId = speakId;
        if (loopSpeakTimeIndex>0 || m_aISystem == null || m_aiStatus != CharaterAIStatus.Stop|| m_aISystem.IsRunningAI || Singleton<BuildingTaskActionController>.Instance.isInTaskAction)
        {
            return;
        }
        ClearLoopBuildSpeak();
        // With a delay, the first bubble waits loopDelayTime plus one loopTime interval. Without a
        // delay, the interval starts at once.
        if (loopDelayTime > 0)
        {
            loopDelayTimeIndex = TimeDriver.instance.setTimeOut(() =>
            {
                LoopBuildSpeak();
            }, loopDelayTime);
        }
        else
        {
            LoopBuildSpeak();
        }

    }

    /// <summary>
    /// Follows the same checks and scheduling as the single-id overload, but stores and later draws
    /// from the array.
    /// </summary>
    void SetLoopBuildSpeak(int[] speakIds)
    {
        if (speakIds == null || speakIds.Length==0 || loopTime <= 0)
        {
            return;
        }

        if (Singleton<CharaterControl>.Instance.CanLoopBuildSpeak() == false)
        {
            return;
        }

        loopSpeakIds = speakIds;

        if (loopSpeakTimeIndex > 0 || m_aISystem == null || m_aiStatus != CharaterAIStatus.Stop || m_aISystem.IsRunningAI || Singleton<BuildingTaskActionController>.Instance.isInTaskAction)
        {
            return;
        }
        ClearLoopBuildSpeak();
        if (loopDelayTime > 0)
        {
            loopDelayTimeIndex = TimeDriver.instance.setTimeOut(() =>
            {
                LoopBuildSpeakIds();
            }, loopDelayTime);
        }
        else
        {
            LoopBuildSpeakIds();
        }

    }

    /// <summary>
    /// Each tick picks an id independently, so with 3 ids any of indices 0 to 2 can repeat.
    /// </summary>
    void LoopBuildSpeakIds()
    {
        loopSpeakTimeIndex = TimeDriver.instance.setInterval((time) =>
        {
            int index = UnityEngine.Random.Range(0, loopSpeakIds.Length);
            HBuildSpeakUI.Open(charaterConfig.id, loopSpeakIds[index]);
        }, loopTime);
    }

    void LoopBuildSpeak()
    {
        loopSpeakTimeIndex = TimeDriver.instance.setInterval((time) =>
        {
            HBuildSpeakUI.Open(charaterConfig.id, loopSpeakId);
        }, loopTime);
    }


    /// <summary>
    /// Interrupts the bubble on screen only when an interval loop was actually running.
    /// </summary>
    protected void ClearLoopBuildSpeak()
    {
        if (loopSpeakTimeIndex > 0)
        {
            TimeDriver.instance.clearInterval(loopSpeakTimeIndex);
            loopSpeakTimeIndex = -1;
            HGameUI.buildSpeak.Interrput(m_charaterConfig.id);
        }

        if (loopDelayTimeIndex > 0)
        {
            TimeDriver.instance.clearTimeOut(loopDelayTimeIndex);
            loopDelayTimeIndex = -1;
        }
    }

    //随机播放
    public void ShowRandomSpeak(int[] ids)
    {
        int index = UnityEngine.Random.Range(0, ids.Length);
        HBuildSpeakUI.Open(charaterConfig.id, ids[index]);
    }

    #endregion

}
