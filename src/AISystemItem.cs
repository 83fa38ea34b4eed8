/*
 * Runs one AI as a queue of animation states parsed from a behavior id. Play fills the queue, and
 * TickAI executes one state at a time, moving on when IsStateComplete is true. When the queue runs
 * out, the status becomes Desicion and FindNextAI asks the decision object for the next behavior.
 * Callbacks report each node as it starts and completes, and when a whole behavior ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AISystemItem
{
    protected AIStatus m_status
    {
        get => status;
        set => status = value;
    }

    protected GameObject m_gameObject;
    private AIStatus status;
    protected NpcAnimStateBase m_currentState;
    /// <summary>
    /// True only while a state is executing; a filled queue with no current state still reads
    /// false.
    /// </summary>
    public bool IsRunningAI => m_currentState != null;
    public NpcAnimStateBase currentState => m_currentState;
    protected AIBaseDataParse m_dataParse;
    protected AIDecisionBase m_decision;
    public int id;
    private Action onAICompleteAction;
    private Action<int, int, int> onNodeCompleteAction;
    private Action<NpcAnimStateBase> onRunNodeAction;
    /// <summary>
    /// Set by Destory so TickAI does nothing; Play resets it.
    /// </summary>
    private bool m_isDestory;

    public int currentBehaviorId;
    
    public void SetData(AIBaseDataParse dataParse, AIDecisionBase decision)
    {
        m_dataParse = dataParse;
        m_decision = decision;
    }

    public void SetGameObject(GameObject gameObject)
    {
        m_gameObject = gameObject;
    }

    /// <summary>
    /// Clears the previous states before parsing new ones, and turns Pause into Stop so the new
    /// queue will tick. It does not set Running; FindNextAI sets that before calling Play.
    /// </summary>
    public virtual void Play(int id)
    {
        currentBehaviorId = id;
        ClearAI();
        if (m_status == AIStatus.Pause)
        {
            m_status = AIStatus.Stop;
        }

        m_stateQueue = m_dataParse.ParseData(id);
        m_isDestory = false;

    }
    
    /// <summary>
    /// Replaces any earlier callback, unlike the node callbacks, which are combined with += and
    /// removed with -=.
    /// </summary>
    public void SetCompleteAIAction(Action onAICompleteAction)
    {
        this.onAICompleteAction = onAICompleteAction;
    }
    
    public void SetNodeCompleteAIAction(Action<int, int, int> nodeAction)
    {
        onNodeCompleteAction += nodeAction;
    }

    public void DeleteNodeCompleteAIAction(Action<int, int, int> nodeAction)
    {
        onNodeCompleteAction -= nodeAction;
    }

    public void SetRunNodeAIAction(Action<NpcAnimStateBase> nodeAction)
    {
        onRunNodeAction += nodeAction;
    }

    public void DeleteRunNodeAIAction(Action<NpcAnimStateBase> nodeAction)
    {
        onRunNodeAction -= nodeAction;
    }
    
    /// <summary>
    /// Running becomes Desicion, so the check at the end of the same TickAI calls FindNextAI. Any
    /// other status is kept, so a stopped AI that finishes its queue picks no new behavior.
    /// </summary>
    protected virtual void CompleteAI()
    {
        if (m_status == AIStatus.Running)
        {
            m_status = AIStatus.Desicion;
        }
        if (onAICompleteAction != null)
        {
            onAICompleteAction();
        }
    }

    protected virtual void FindNextAI()
    {
        if (m_decision == null)
        {
            return;
        }

        // Ids of zero or less, such as the -1 from AICharaterDecision, leave the status at
        // Desicion, so the decision is asked again on every later tick.
        int behaviorId = m_decision.Decision();
        if (behaviorId > 0)
        {
            m_status = AIStatus.Running;
            Play(behaviorId);
        }
    }

    public virtual void PauseAI()
    {
        m_status = AIStatus.Pause;
        if (m_currentState != null)
        {
            m_currentState.Pause();
        }
    }

    public virtual void ResumeAI()
    {
        m_status = AIStatus.Running;
        if (m_currentState != null)
        {
            m_currentState.Resume();
        }
    }

    public virtual void StopAI()
    {
        m_status = AIStatus.Stop;
        ClearAI();
    }

    /// <summary>
    /// Clears every queued state and the current one, then dispatches 491 with this AI's id, which
    /// AIInteractiveSystem matches against its NPC lists. Play calls this too, so starting any
    /// behavior also fires that event.
    /// </summary>
    public virtual void ClearAI()
    {
        if (m_stateQueue.Count > 0)
        {
            do
            {
                m_stateQueue.Dequeue().Clear();
            } while (m_stateQueue.Count > 0);
        }

        m_stateQueue.Clear();
        if (m_currentState != null)
        {
            m_currentState.Clear();
        }
        m_currentState = null;
        HGameC.player.dispatch(491, id);
    }

    /// <summary>
    /// Like ClearAI, but calls Complete on each queued state instead of Clear, still only clears
    /// the current state, and dispatches no event.
    /// </summary>
    public void Complete()
    {
        if (m_stateQueue.Count > 0)
        {
            do
            {
                m_stateQueue.Dequeue().Complete();
            } while (m_stateQueue.Count > 0);
        }

        m_stateQueue.Clear();
        if (m_currentState != null)
        {
            m_currentState.Clear();
        }
        m_currentState = null;
    }
    
    /// <summary>
    /// The complete callback runs before the states are cleared. Afterward TickAI does nothing
    /// until Play is called again.
    /// </summary>
    public virtual void Destory()
    {
        if (onAICompleteAction != null)
        {
            onAICompleteAction.Invoke();
        }
        ClearAI();
        m_isDestory = true;
    }


    public virtual void TickAI()
    {
        if (m_isDestory)
        {
            return;
        }
        if (m_status != AIStatus.Pause)
        {
            // When no state is running, an empty queue turns Running into Desicion. Otherwise the
            // next state is dequeued, announced through the run-node callback, and executed on
            // this same tick.
            if (m_currentState == null)
            {
                if (m_stateQueue.Count == 0)
                {
                    if (m_status == AIStatus.Running)
                    {
                        m_status = AIStatus.Desicion;
                    }
                }
                else
                {
                    m_currentState = m_stateQueue.Dequeue();
                    onRunNodeAction?.Invoke(m_currentState);
                    m_currentState.Excute();
                }
            }

            // A state that completes right after starting is handled on the same tick, and the
            // next one starts at once. That next state is only checked on the following tick, so
            // one tick handles at most one completion.
            if (m_currentState != null && m_currentState.IsStateComplete())
            {
                if (onNodeCompleteAction != null)
                {
                    onNodeCompleteAction.Invoke(id, m_currentState.currentBehaviorConfig.id, m_currentState.currentBehaviorConfig.index);
                }

                if (m_stateQueue.Count == 0)
                {
                    m_currentState = null;
                    CompleteAI();
                }
                else
                {
                    m_currentState = m_stateQueue.Dequeue();
                    onRunNodeAction?.Invoke(m_currentState);
                    m_currentState.Excute();
                }
            }
        }

        if (m_status == AIStatus.Desicion)
        {
            FindNextAI();
        }
        
    }
    
    public AIStatus GetCurrentStatus()
    {
        return m_status;
    }

    /// <summary>
    /// Returns false while no state is running. Otherwise it searches only the states still queued,
    /// not the current one, for an NpcAnimHideState.
    /// </summary>
    public bool IsContainHideNode()
    {
        if (currentState == null)
        {
            return false;
        }
        foreach (NpcAnimStateBase state in m_stateQueue)
        {
            if (state is NpcAnimHideState)
            {
                return true;
            }
        }
        return false;
    }
    
    /// <summary>
    /// Filled by Play from the data parser and consumed front to back by TickAI.
    /// </summary>
    protected Queue<NpcAnimStateBase> m_stateQueue = new Queue<NpcAnimStateBase>();
    
}
