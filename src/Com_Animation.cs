/*
 * Holds a character's animation clips, keyed by animation id, on a ModelAnimator fetched or added
 * on the entity's game object. Each OnEnable rebinds the clips to the current animator and makes
 * sure default walk and idle entries exist. OnUpdate ticks every clip, OnDestory clears them, and
 * AddClip registers more clips once the animator exists.
 */
using UnityEngine;
using System.Collections.Generic;

public class Com_Animation : ComponentBase
{
    /// <summary>
    /// Maps clip id to clip entity. Ids -1 and -2 are taken by the default walk and idle entries.
    /// </summary>
    private Dictionary<int, NpcAnimationEntity> m_clipArray = new Dictionary<int, NpcAnimationEntity>();

    private ModelAnimator m_animation;

    public override void OnDisable()
    {
        base.OnDisable();
    }

    public override void OnEnable()
    {
        // The animator is fetched again on each enable, and existing clips are rebound to it so
        // they follow the current game object.
        m_animation = EngineCore.GameObjectUtil.GetOrAddComponent<ModelAnimator>(m_entity.gameObject);
        foreach (var item in m_clipArray)
        {
            item.Value.RefreshNpcAnimationEntity(m_animation);
        }

        // The defaults are created on the first enable only. Later enables keep the entries
        // already there.
        if (!m_clipArray.ContainsKey(-1))
        {
            NpcAnimationEntity clip = new NpcAnimationEntity(-1, ModelAnimator.AnimType.ACT_RUN, m_animation, "walk");
            m_clipArray.Add(-1, clip);
        }

        if (!m_clipArray.ContainsKey(-2))
        {
            NpcAnimationEntity clip = new NpcAnimationEntity(-2, ModelAnimator.AnimType.ACT_IDLE, m_animation, "idle");
            m_clipArray.Add(-2, clip);
        }
    }


    public override void OnUpdate()
    {
        foreach (var item in m_clipArray)
        {
            item.Value.Tick();
        }
    }

    /// <summary>
    /// Clips are cleared but stay in the map.
    /// </summary>
    public override void OnDestory()
    {
        foreach (var item in m_clipArray)
        {
            item.Value.Clear();
        }
    }


    /// <summary>
    /// Reports true while no animator exists, so every clip counts as present until the component
    /// is enabled.
    /// </summary>
    public bool IsContainClip(string clipName)
    {
        if (m_animation == null)
        {
            return true;
        }
        return m_animation.IsContainAnim(clipName);
    }




    /// <summary>
    /// callback fires at once if there is no animator or the id is already registered. For example,
    /// AddClip(-2, cb) fires immediately after any enable, because idle exists. Otherwise the
    /// callback is handed to the new clip entity as its load callback.
    /// </summary>
    public void AddClip(int animId, System.Action callback)
    {
        if (m_animation == null)
        {
            if (callback != null)
                callback();
            return;
        }

        if (m_clipArray.ContainsKey(animId))
        {
            if (callback != null)
                callback();
            return;
        }

        NpcAnimationEntity clip = new NpcAnimationEntity(animId, m_animation);
        clip.assetLoadComplete = callback;
        m_clipArray.Add(animId, clip);
    }

    public ModelAnimator animation
    {
        get { return m_animation; }
    }
}
