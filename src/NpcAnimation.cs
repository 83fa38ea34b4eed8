/*
 * Drives one NPC's animator through a queue of animation entities. The constructor registers a
 * per-frame update with TimeDriver, and Clear removes it. Play queues clip entities cached per
 * animation id, while Walk and ClearAnim switch to the built-in walk and idle entities.
 * UpdateQueue moves to the next queued entity when the current one's Tick reports it finished,
 * falling back to idle when the queue is empty. SetNormalAnimation must run before
 * RefreshAnimation, Walk or ClearAnim, which use the walk and idle entities it creates.
 */
using System.Collections.Generic;
using UnityEngine;
using ShineEngine;

public class NpcAnimation
{
    public ModelAnimator m_animation;

    private Dictionary<int, NpcAnimationEntity> animEntity;
    private NpcAnimationEntity m_walkEntity;
    private NpcAnimationEntity m_idleEntity;
    private bool isStop = false;
    private string m_walkAnimId;
    private string m_idleAnimId;

    private NpcAnimationEntity m_currentAnimEntity;

    /// <summary>
    /// Assigning a new current entity first stops and destroys the previous one's node effects
    /// through ClearState.
    /// </summary>
    private NpcAnimationEntity currentAnimEntity
    {
        get
        {
            return m_currentAnimEntity;
        }
        set
        {
            if (m_currentAnimEntity != null)
            {
                m_currentAnimEntity.ClearState();
            }
            m_currentAnimEntity = value;
        }
    }

    /// <summary>
    /// Entities waiting after the current one; Walk and ClearAnim empty it.
    /// </summary>
    Queue<NpcAnimationEntity> currentAnimGroup = new Queue<NpcAnimationEntity>();
    private int m_timeIndex = -1;

    public NpcAnimation(ModelAnimator animation)
    {
        animEntity = new Dictionary<int, NpcAnimationEntity>(8);
        m_animation = animation;
        m_timeIndex = TimeDriver.instance.setUpdate(UpdateQueue);
    }

    public void RefreshAnimation(ModelAnimator animation)
    {
        m_animation = animation;
        m_walkEntity.RefreshNpcAnimationEntity(animation);
        m_idleEntity.RefreshNpcAnimationEntity(animation);
        foreach (var VARIABLE in animEntity)
        {
            VARIABLE.Value.RefreshNpcAnimationEntity(animation);
        }
    }

    public void SetNormalAnimation(string walkAnimId, string idleAnimId)
    {
        m_walkAnimId = walkAnimId;
        m_idleAnimId = idleAnimId;
        // The negative ids -1 and -2 make these entities' Tick never report completion, so walk
        // and idle keep playing until something replaces them.
        m_walkEntity = new NpcAnimationEntity(-1, ModelAnimator.AnimType.Walk, m_animation, walkAnimId);
        m_idleEntity = new NpcAnimationEntity(-2, ModelAnimator.AnimType.Idle, m_animation, m_idleAnimId);
        currentAnimEntity = m_idleEntity;
    }
    
    public void Clear()
    {
        TimeDriver.instance.clearUpdate(m_timeIndex);
        foreach (var VARIABLE in animEntity)
        {
            VARIABLE.Value.Clear();
        }
    }

    /// <summary>
    /// Setting the current entity to null lets the next UpdateQueue start the queue head. If
    /// Play(10) and Play(11) are called in the same frame, 10 plays first and 11 follows when 10
    /// finishes; isForce drops anything queued before.
    /// </summary>
    public void Play(int animId, bool isForce = false, int keepTime = 0)
    {
        if (GNPCCharaterAnimConfig.getG(animId, HGameC.player.hrole.IsUseNewRole()) == null)
        {
            Debug.LogError("缺失动画Id:" + animId);
            return;
        }
        if (isForce)
        {
            currentAnimGroup.Clear();
        }
        NpcAnimationEntity entity = null;
        if (!animEntity.ContainsKey(animId))
        {
            entity = new NpcAnimationEntity(animId, m_animation);
            animEntity.Add(animId, entity);
        }
        entity = animEntity[animId];
        ClearCurrentAnimState();
        currentAnimEntity = null;
        entity.SetKeepTime(keepTime);
        entity.Reset();
        currentAnimGroup.Enqueue(entity);
    }

    public void AddEnd(bool isForce = false)
    {
        
    }

    public void Walk(float speed = 1f)
    {
        currentAnimGroup.Clear();
        ClearCurrentAnimState();
        m_walkEntity.Reset();
        currentAnimEntity = m_walkEntity;
        currentAnimEntity.SetSpeed(speed);
        currentAnimEntity.Play();
    }

    /// <summary>
    /// Marks the current entity done and advances immediately, instead of waiting for the next
    /// update.
    /// </summary>
    public void CompleteCurrentAnim()
    {
        if (currentAnimEntity != null)
        {
            currentAnimEntity.CompleteAnim();
        }
        PlayCurrentAnimEntity();
    }

    /// <summary>
    /// Pauses by setting speed to zero and disabling node effects; UpdateQueue does nothing while
    /// stopped.
    /// </summary>
    public void StopAnim()
    {
        isStop = true;
        if (currentAnimEntity != null)
        {
            currentAnimEntity.SetActive(false);   
        }
    }

    public void StartAnim()
    {
        isStop = false;
        if (currentAnimEntity != null)
        {
            currentAnimEntity.SetActive(true);   
        }
    }

    public void ClearAnim()
    {
        currentAnimGroup.Clear();
        ClearCurrentAnimState();
        // The walk entity is frozen at speed 0 before idle takes over.
        if (currentAnimEntity == m_walkEntity)
        {
            currentAnimEntity.StopAnimation();    
        }
        currentAnimEntity = m_idleEntity;
        currentAnimEntity.Play();
    }

    private void ClearCurrentAnimState()
    {
        if (currentAnimEntity != null)
        {
            currentAnimEntity.ClearState();   
        }
    }

    public NpcAnimationEntity GetCurrentAnim()
    {
        return m_currentAnimEntity;
    }
    
    private void PlayCurrentAnimEntity()
    {
        ClearCurrentAnimState();
        if (currentAnimGroup.Count > 0)
        {
            currentAnimEntity = currentAnimGroup.Dequeue();
        }
        else
        {
            if (currentAnimEntity == m_walkEntity)
            {
                if (currentAnimEntity != null)
                {
                    currentAnimEntity.StopAnimation();
                }
            }
            currentAnimEntity = m_idleEntity;
        }

        if (currentAnimEntity != null)
        {
            currentAnimEntity.Play();
        }
    }

    /// <summary>
    /// Order matters: a null current entity starts the next entry, and a loading clip is waited on.
    /// Idle only gives way when something is queued, so idle is never ticked.
    /// </summary>
    private void UpdateQueue()
    {
        if (isStop)
            return;
        if (currentAnimEntity == null)
        {
            PlayCurrentAnimEntity();
            return;
        }

        if (currentAnimEntity != null && currentAnimEntity.AnimState == AnimationResourceState.Loading)
        {
            return;
        }

        if (currentAnimEntity == m_idleEntity)
        {
            if (currentAnimGroup.Count > 0)
            {
                ClearCurrentAnimState();
                currentAnimEntity = currentAnimGroup.Dequeue();
                currentAnimEntity.Play();
            }
            else
            {
                return;
            }
        }

        if (currentAnimEntity.Tick())
        {
            PlayCurrentAnimEntity();
        }
    }
}
