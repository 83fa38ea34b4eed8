/*
 * Plays a group of child exhibition nodes one after another. Awake collects the active child nodes
 * and hides them. Update then waits delayTime, starts each node in turn m_intervalTime apart and
 * ticks the current one every frame. When the last node's interval runs out, Clear fires the
 * completion callback. It then either rewinds the group to replay, when m_isLoop is set and
 * SetState was never called, or removes every node component and the group itself. SetState puts
 * all nodes into their shown final state and marks the group released, so a looping group stops
 * looping at its next completion.
 */
using System;
using UnityEngine;

/// <summary>
/// 建筑组
/// 由2个以上建筑组成
/// </summary>
public class BuildItemExhibitionGroup : MonoBehaviour
{
    public float m_intervalTime;//间隔时间
    public bool m_isLoop;//是否循环
    public float delayTime;//延时时间
    /// <summary>
    /// Starts as IsDelay, so unless SetState ran before Awake, Awake hides every node and Update
    /// begins counting the delay.
    /// </summary>
    BuildItemExhibitionType exhibitionType = BuildItemExhibitionType.IsDelay;
    BuildItemExhibitionBaseNode[] nodes;
    bool m_isRelease = false;//是否被释放
    Action callback;//完成回调
    private void Awake()
    {
        // Without the include-inactive flag, nodes on inactive objects are skipped; a node on this
        // object itself is also picked up.
        nodes = transform.GetComponentsInChildren<BuildItemExhibitionBaseNode>();
        for (int i = 0; i < nodes.Length; i++)
        {
            if (exhibitionType == BuildItemExhibitionType.IsDelay)
            {
                nodes[i].gameObject.SetActive(false);
                continue;
            }
            if (exhibitionType == BuildItemExhibitionType.NormalState)
            {
                nodes[i].gameObject.SetActive(true);
                nodes[i].NormalState();
            }
        }
    }
    /// <summary>
    /// 设置状态
    /// </summary>
    /// <param name="exhibitionType"></param>
    public void SetState(BuildItemExhibitionType exhibitionType)
    {
        this.exhibitionType = exhibitionType;
        m_isRelease = true;
        if (nodes != null)
        {
            for (int i = 0; i < nodes.Length; i++)
            {
                nodes[i].gameObject.SetActive(true);
                nodes[i].NormalState();
            }
        }
    }
    /// <summary>
    /// 播放
    /// </summary>
    public void Play(Action callback = null)
    {
        // Only the state and callback are reset here; timesection, m_currentIndex and m_isStarted
        // keep their values, and only Clear's loop branch rewinds them.
        exhibitionType = BuildItemExhibitionType.IsDelay;
        this.callback = callback;
    }
    /// <summary>
    /// 播放完成
    /// </summary>
    void Clear()
    {
        // The callback fires on every completion, looping or not, before any reset.
        if (callback != null)
        {
            callback();
        }
        if (m_isLoop)
        {
            if (!m_isRelease)
            {
                for (int i = 0; i < nodes.Length; i++)
                {
                    nodes[i].gameObject.SetActive(false);
                    nodes[i].Clear();
                }
                timesection = 0;
                m_currentIndex = 0;
                m_isStarted = false;
                exhibitionType = BuildItemExhibitionType.IsDelay;
                return;
            }
        }
        exhibitionType = BuildItemExhibitionType.NormalState;
        //移除所有组件
        for (int i = 0; i < nodes.Length; i++)
        {
            // DestroyImmediate on a component removes only the script; the node GameObjects stay
            // in the scene as they are.
            DestroyImmediate(nodes[i]);
        }
        DestroyImmediate(this);
    }
    float timesection = 0;
    int m_currentIndex = 0;//现在播放到的节点
    bool m_isStarted = false;

    // Update is called once per frame
    void Update()
    {
        if (exhibitionType == BuildItemExhibitionType.NormalState)
        {
            return;
        }
        timesection += Time.deltaTime;
        if (exhibitionType == BuildItemExhibitionType.IsDelay && timesection >= delayTime)
        {
            exhibitionType = BuildItemExhibitionType.Playing;
            timesection = 0;
        }
        // With zero nodes this condition never holds, so the group stays in Playing and the
        // callback never fires. Example: delayTime 1, interval 0.5, three nodes ready at once:
        // node 0 starts near 1 s, node 1 near 1.5 s, node 2 near 2 s, and Clear runs near 2.5 s.
        if (exhibitionType == BuildItemExhibitionType.Playing && m_currentIndex < nodes.Length && nodes[m_currentIndex].IsPlay(Time.deltaTime))
        {
            // The first node is started the first time it is ready to play. Later nodes are
            // started below.
            if (!m_isStarted)
            {
                m_isStarted = true;
                timesection = 0;
                nodes[m_currentIndex].Play();
            }
            if (timesection >= m_intervalTime)
            {
                m_currentIndex++;
                timesection = 0;
                if (m_currentIndex >= nodes.Length)
                {
                    Clear();
                    return;
                }
                nodes[m_currentIndex].Play();
            }
            nodes[m_currentIndex].Tick(timesection);
        }
    }
}
