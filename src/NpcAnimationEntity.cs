/*
 * Wraps one NPC animation clip together with its node effect entities and their timing. The first
 * constructor loads the clip for a configured id asynchronously and registers it with the
 * animator. The second builds a walk or idle entry around a clip name, with no loading and a
 * negative id. Play resets the timer and starts playback, deferring it until the load finishes
 * when the clip is not ready yet. Tick advances time each frame and returns true once the clip
 * length plus keepTime has passed.
 */
using System.Collections.Generic;
using UnityEngine;
using ShineEngine;

public class NpcAnimationEntity
{
    private BuildingAssetLoader buildingAssetLoader;
    public GNPCCharaterAnimConfig animConfig;
    private AnimationClip animationClip;
    private ModelAnimator animation;
    private bool isInit = false;
    private bool isPlayDirect = false;
    public System.Action assetLoadComplete;

    private AnimationResourceState animationResourceState;
    public AnimationResourceState AnimState => animationResourceState;
    
    private AnimationResourceState playState;

    public int AnimId => animConfig.id;

    private ModelAnimator.AnimType _animType;

    private Dictionary<int, NpcNodeEntity> m_nodeEntityDic = new Dictionary<int, NpcNodeEntity>();

    private float recordTime = 0;
    private float currentTime = 0;
    private bool m_isComplete = false;
    private int keepTime;

    public NpcAnimationEntity(int animId, ModelAnimator animation)
    {
        buildingAssetLoader = new BuildingAssetLoader();
        animConfig = GNPCCharaterAnimConfig.getG(animId, HGameC.player.hrole.IsUseNewRole());
        this.animation = animation;
        Load();
        _animType = ModelAnimator.AnimType.Play;
    }

    public NpcAnimationEntity(int animId, ModelAnimator.AnimType animType, ModelAnimator animation, string clipName = "")
    {
        this.animation = animation;
        animConfig = new GNPCCharaterAnimConfig();
        animConfig.id = animId;
        animConfig.animName = clipName;
        if (animation != null)
        {
            animation.AddAnimClip(clipName, animationClip);   
        }
        // No load is started, so isInit is set here to keep PlayDirect from calling Load for the
        // built-in entries.
        animationResourceState = AnimationResourceState.Prepareing;
        isInit = true;
        _animType = animType;
    }

    /// <summary>
    /// Only loaded clips with a positive id are registered again on the new animator; the walk and
    /// idle entries are skipped.
    /// </summary>
    public void RefreshNpcAnimationEntity(ModelAnimator animation)
    {
        this.animation = animation;
        if (animationClip != null && animation != null && animConfig.id > 0)
        {
            animation.AddAnimClip(animConfig.animName, animationClip);
        }
    }
        
    public void SetState(bool isPlayDirect)
    {
        this.isPlayDirect = isPlayDirect;
    }

    private float m_speed = 1f;

    public void SetSpeed(float speed)
    {
        m_speed = speed;
    }

    /// <summary>
    /// Differs from ClearState by also unloading the asset and passing true to each node's Stop.
    /// </summary>
    public void Clear()
    {
        buildingAssetLoader?.UnLoadAsset();
        foreach (var VARIABLE in m_nodeEntityDic)
        {
            VARIABLE.Value.Stop((flag) =>
            {
                VARIABLE.Value.Destroy();
            }, true);
        }
        m_nodeEntityDic.Clear();
    }
    
    public void StopAnimation()
    {
        if (animation != null)
        {
            animation.SetSpeed(0f);   
        }
    }

    public void ClearState()
    {
        foreach (var VARIABLE in m_nodeEntityDic)
        {
            VARIABLE.Value.Stop((flag) =>
            {
                VARIABLE.Value.Destroy();
            }, false);
        }
        m_nodeEntityDic.Clear();
    }

    public bool GetAnimState()
    {
        return isInit;
    }

    /// <summary>
    /// False until a clip has loaded, then true until CompleteAnim runs.
    /// </summary>
    public bool isPlaying
    {
        get
        {
            if (animationClip == null)
                return false;
            else
                return !m_isComplete;
        }
    }

    private void Load()
    {
        animationResourceState = AnimationResourceState.Loading;
        buildingAssetLoader.LoadAsset(animConfig.animPath, LoadComplete);
    }

    /// <summary>
    /// isInit is set even when the load returns nothing, so PlayDirect will not try to load again.
    /// A play requested while loading resumes here.
    /// </summary>
    private void LoadComplete(Object obj)
    {
        isInit = true;
        if (obj == null)
        {
            return;
        }

        animationClip = obj as AnimationClip;
        if (animation != null)
        {
            animation.AddAnimClip(animConfig.animName, animationClip);
        }

        if (playState == AnimationResourceState.WaitForPlay)
        {
            PlayDirect();
        }
    }

    public void Play()
    {
        Reset();
        PlayDirect();
    }
    
    /// <summary>
    /// playState is set to WaitForPlay before the load check, so LoadComplete knows to play once
    /// the clip arrives.
    /// </summary>
    private void PlayDirect()
    {
        if (animation == null)
        {
            return;
        }
        playState = AnimationResourceState.WaitForPlay;
        LoadNodeAnim();
        if (animationClip == null && !isInit)
        {
            Load();
            return;
        }
        animationResourceState = AnimationResourceState.IsPlaying;
        playState = AnimationResourceState.IsPlaying;
        if (animation == null)
        {
            Ctrl.localLog("animationState don't exist : " + animConfig.animPath + "  " + animConfig.id);
        }
        else
        {
            animation.SetSpeed(m_speed);   
        }
        if (animConfig != null)
        {
            if (animConfig.animName != null)
            {
                if (animConfig.id > 0)
                {
                    animation.IsContainAnim(animConfig.animName);
                }
                animation.PlayAnim(_animType, animConfig.animName);
            }
            else
            {
                animation.PlayAnim(_animType, animConfig.animName);
            }
        }

        // Invoked each time playback starts, including a start delayed by loading.
        if (assetLoadComplete != null)
        {
            assetLoadComplete();
        }
    }

    public void SetActive(bool active)
    {
        if (animation == null)
        {
            return;
        }

        if (active)
        {
            animation.SetSpeed(m_speed);
        }
        else
        {
            StopAnimation();
        }

        foreach (var VARIABLE in m_nodeEntityDic)
        {
            VARIABLE.Value.SetStatus(active);
        }
    }

    public void SetKeepTime(int keepTime)
    {
        this.keepTime = keepTime;
    }

    public void Reset()
    {
        currentTime = 0;
        m_isComplete = false;
    }

    /// <summary>
    /// Always returns false for negative ids. If a node entity is not ready yet, the clock does not
    /// advance that frame.
    /// </summary>
    public bool Tick()
    {
        if (m_isComplete)
        {
            return true;
        }
        if (animConfig.id < 0)
        {
            return false;
        }

        // Node entities are ticked in whole milliseconds, while currentTime accumulates seconds.
        float ms = Time.deltaTime * 1000;
        foreach (var VARIABLE in m_nodeEntityDic)
        {
            if (!VARIABLE.Value.hasReadying)
            {
                return false;
            }
            VARIABLE.Value.Tick((int) ms);
        }
        currentTime += Time.deltaTime;
        // Example: animTime 1.5 and keepTime 500 complete once currentTime reaches 2.0 s.
        if (currentTime >= animConfig.animTime + keepTime / 1000f)
        {
            foreach (var item in m_nodeEntityDic)
            {
                item.Value.Stop((flag) =>
                {
                    item.Value.Destroy();
                });
            }
            m_nodeEntityDic.Clear();
            return true;
        }

        return false;
    }

    public void CompleteAnim()
    {
        m_isComplete = true;
    }

    private void LoadNodeAnim()
    {
        if (animConfig.nodeAnimId == null)
        {
            return;
        }
        for (int i = 0; i < animConfig.nodeAnimId.Length; i++)
        {
            int id = animConfig.nodeAnimId[i];
            if (!m_nodeEntityDic.ContainsKey(id))
            {
                NpcNodeEntity entity = new NpcNodeEntity(id);
                // The node's main time is in milliseconds, so animTime 1.5 with keepTime 500 gives
                // 2000. Nodes already in the dictionary keep the time they were created with.
                entity.SetMainAnimTime((int)(animConfig.animTime * 1000 + keepTime));
                entity.LoadAsset();
                m_nodeEntityDic.Add(id, entity);
            }
        }
    }
}
