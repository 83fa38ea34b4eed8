/*
 * Loads a prop model for an npc and mounts it on a bone of that npc's character model, then plays
 * it on a timeline driven by Tick. Once both the prop and the character are loaded, in either
 * order, InitNodeEntity parents the prop, applies its offsets and effect and marks it ready. Tick
 * then plays the prop after the start delay and stops it before the main animation ends. Showing
 * and hiding fade an _Alpha shader value over 0.3 seconds, and SetStatus pauses and resumes the
 * clip from the recorded time.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;
using DG.Tweening;

public class NpcNodeEntity : BuildEntityBase
{
    private GNPCNodeItemAnimConfig m_itemAnimConfig;
    private GResBaseInfoConfig m_nodeConfig;
    private Animation animation;

    /// <summary>
    /// The order matters, because hasReadying compares against Ready, so every later state counts
    /// as ready.
    /// </summary>
    public enum Status
    {
        Ready,
        HasReady,
        Play,
        End,
        Pause,
    }
    /// <summary>
    /// True for HasReady, Play, End and Pause.
    /// </summary>
    public bool hasReadying { get { return m_currentStatus > Status.Ready; } }

    private Status m_currentStatus;
    /// <summary>
    /// Length of the main animation on Tick's time scale. Tick stops the prop when tickTime plus
    /// endDelayTime reaches it.
    /// </summary>
    private int m_mainAnimTime = 0;
    /// <summary>
    /// Wanted visibility, kept even before the model exists so InitNodeEntity can apply it.
    /// </summary>
    private bool visible = false;

    private BuildEntityBase charaterEntity;
    /// <summary>
    /// Handle of the effect started in InitNodeEntity. A value of 0 means none is running, which
    /// keeps it from being started twice.
    /// </summary>
    private long effectId = 0;
    /// <summary>
    /// Clip time saved on pause and restored on resume.
    /// </summary>
    private float recordTime = 0;

    public NpcNodeEntity(int nodeId)
    {
        m_itemAnimConfig = GNPCNodeItemAnimConfig.getG(nodeId);
        // The resource entry depends on both the config's resId and the player's IsUseNewRole
        // flag.
        m_nodeConfig = GResBaseInfoConfig.getGToB(m_itemAnimConfig.resId, HGameC.player.hrole.IsUseNewRole());
        SetResPath(m_nodeConfig.resPath);
    }

    public void SetMainAnimTime(int time)
    {
        m_mainAnimTime = time;
    }

    protected override void LoadComplete(Object obj)
    {
        base.LoadComplete(obj);

        // A failed load stops here, leaving the status at Ready, so Tick does nothing.
        if (obj == null)
            return;
        GGameUtils.SetLayer(m_gameobject, LayerMask.NameToLayer("Hero"), false);
        // Without an assigned character, the npc is looked up by the config's npcId. If that model
        // is not loaded yet, setup waits for its load callback.
        if (charaterEntity == null)
            charaterEntity = Singleton<CharaterControl>.Instance.GetNpcEntityById(m_itemAnimConfig.npcId, false);
        if (charaterEntity == null)
            return;
        if (charaterEntity.transform == null)
        {
            charaterEntity.assetLoadComplete += HeroLoadComplete;
            return;
        }
        InitNodeEntity();
    }

    /// <summary>
    /// Setup runs now only when both models exist, and when only the prop exists it waits on the
    /// character's load. Removing the handler before adding it keeps it from being subscribed
    /// twice. If the prop has not loaded, LoadComplete does the setup later.
    /// </summary>
    public void SetCharaterEntity(BuildEntityBase charaterEntity)
    {
        this.charaterEntity = charaterEntity;
        if (this.charaterEntity.transform != null && m_gameobject != null)
        {
            InitNodeEntity();
        }
        else if (m_gameobject != null)
        {
            this.charaterEntity.assetLoadComplete -= HeroLoadComplete;
            this.charaterEntity.assetLoadComplete += HeroLoadComplete;
        }
    }

    private void InitNodeEntity()
    {
        Transform boneRoot = charaterEntity.transform.Find(m_itemAnimConfig.nodePath);
        // A missing bone path is logged and the prop is mounted on the character root instead.
        if (boneRoot == null)
        {
            Debug.LogError("boneRoot error : " + m_itemAnimConfig.nodePath);
            boneRoot = charaterEntity.transform;
        }
        transform.SetParent(boneRoot, false);
        m_gameobject.SetActive(visible);

        if (m_nodeConfig.hasAnim)
        {
            animation = m_gameobject.GetComponent<Animation>();
        }
        // shiftPosition and shiftRotation must each hold at least three entries (x, y, z), with
        // rotation in Euler degrees.
        transform.localPosition = new Vector3(m_itemAnimConfig.shiftPosition[0], m_itemAnimConfig.shiftPosition[1], m_itemAnimConfig.shiftPosition[2]);
        transform.localRotation = Quaternion.Euler(m_itemAnimConfig.shiftRotation[0], m_itemAnimConfig.shiftRotation[1], m_itemAnimConfig.shiftRotation[2]);
        m_currentStatus = Status.HasReady;
        // Starts the configured effect only when one is set and none is running, so a repeated
        // setup does not start another.
        if(m_itemAnimConfig.effectId>0 && effectId <= 0)
        {
            effectId = Singleton<BuildEffectController>.Instance.PlayBuildEffect(m_itemAnimConfig.effectId, transform);
        }
    }

    /// <summary>
    /// Fades the prop in and plays its clip if the resource has animation and a clip name is set.
    /// The status moves to Play either way.
    /// </summary>
    public void PlayAnim()
    {
        SetVisible(true);
        if (m_nodeConfig.hasAnim && !string.IsNullOrEmpty(m_itemAnimConfig.animName))
            animation.Play(m_itemAnimConfig.animName);
        m_currentStatus = Status.Play;
    }

    /// <summary>
    /// If the prop is not ready or has no object, the callback gets false at once. Otherwise it
    /// fades out, or hides at once when isNow is set, and the status becomes End, after which Tick
    /// neither plays nor stops it.
    /// </summary>
    public void Stop(Action<bool> callback = null, bool isNow = false)
    {
        if (!hasReadying || m_gameobject == null)
        {
            if(callback != null)
            {
                callback(false);
            }
            return;
        }
        if (!isNow)
        {
            SetVisible(false, callback);
        }
        else
        {
            m_gameobject.SetActive(false);
            if (callback != null)
            {
                callback(false);
            }
        }
        m_currentStatus = Status.End;
    }

    //被暂停
    public void SetStatus(bool isPlay)
    {
        // Only a clip that is playing or paused is touched. Pausing stores the current time and
        // stops the clip, and resuming seeks back to that time and plays.
        if (!string.IsNullOrEmpty(m_itemAnimConfig.animName) && animation != null && (m_currentStatus == Status.Play || m_currentStatus == Status.Pause))
        {
            if (isPlay)
            {
                animation[m_itemAnimConfig.animName].time = recordTime;
                animation.Play(m_itemAnimConfig.animName);
                m_currentStatus = Status.Play;
            }
            else
            {
                recordTime = animation[m_itemAnimConfig.animName].time;
                animation.Stop();
                m_currentStatus = Status.Pause;
            }
        }
        // A pause always fades the model out; a resume fades it in only while playing.
        if (!isPlay || m_currentStatus == Status.Play)
            SetVisible(isPlay);
    }

    //设置模型 的透明  淡入或淡出
    public void SetVisible(bool visible, Action<bool> callback = null)
    {
        if (transform == null)
        {
            return;
        }
        // An unchanged state returns here, so a running fade is not restarted, and a callback
        // passed in that case is called at once with the current state.
        if (this.visible == visible)
        {
            if (callback != null)
            {
                callback(visible);
            }
            return;
        }
        this.visible = visible;
        // Renderers are gathered once at the start of the fade, so children added later are not
        // faded.
        Renderer[] renderer = transform.GetComponentsInChildren<Renderer>();
        // Example: showing tweens _Alpha from 0 to 1 and hiding tweens it from 1 to 0, over 0.3
        // seconds.
        float startAlpha = visible ? 0 : 1;
        float endAlpha = visible ? 1 : 0;
        int alphaID = Shader.PropertyToID("_Alpha");
        // A fade in progress is killed first so that two tweens do not write alpha at the same
        // time.
        if (tweener != null && tweener.IsActive())
        {
            tweener.Kill();
        }
        // Showing activates the object before fading in, while hiding leaves it active until the
        // fade completes.
        if (visible)
        {
            m_gameobject.SetActive(visible);
        }
        tweener = DOTween.To(() => startAlpha, x => startAlpha = x, endAlpha, 0.3f).OnUpdate
            (() =>
            {
                for (int i = 0; i < renderer.Length; i++)
                {
                    // If any renderer is destroyed mid-fade, the tween stops and the whole entity
                    // is destroyed.
                    if (renderer[i] == null)
                    {
                        tweener.Kill();
                        this.Destroy();
                        return;
                    }
                    // Writes to sharedMaterial, so the value lands on the material shared by every
                    // renderer that uses it.
                    renderer[i].sharedMaterial.SetFloat(alphaID, startAlpha);
                }
            })
            .OnComplete(() =>
            {
                for (int i = 0; i < renderer.Length; i++)
                {
                    renderer[i].sharedMaterial.SetFloat(alphaID, endAlpha);
                }
                // visible here is the value captured when this fade began.
                if (m_gameobject != null)
                {
                    m_gameobject.SetActive(visible);
                }
                if (callback != null)
                {
                    callback(visible);
                }
            }).SetAutoKill();
    }

    /// <summary>
    /// Switches at once, without a fade and without stopping a running fade. The wanted state is
    /// stored even when there is no model yet.
    /// </summary>
    public void SetVisibleNoAlpha(bool visible)
    {
        this.visible = visible;
        if (transform == null)
        {
            return;
        }
        m_gameobject.SetActive(this.visible);
    }

    private int tickTime = 0;

    /// <summary>
    /// Example: with startDelayTime 200, mainAnimTime 1000 and endDelayTime 300, the prop plays on
    /// the first tick where tickTime reaches 200 and stops once tickTime reaches 700. Ready and
    /// Pause freeze tickTime.
    /// </summary>
    public void Tick(int time)
    {
        if (m_currentStatus == Status.Pause || m_currentStatus == Status.Ready)
            return;
        tickTime += time;
        if (m_currentStatus == Status.HasReady && tickTime >= m_itemAnimConfig.startDelayTime)
        {
            PlayAnim();
            // Returning here means the stop check waits at least one more tick.
            return;
        }
        if (m_currentStatus == Status.Play && tickTime + m_itemAnimConfig.endDelayTime >= m_mainAnimTime)
        {
            Stop();
        }
    }

    //删除
    public override void Destroy()
    {
        // Unsubscribes from the character's load first, so a late load does not set up a destroyed
        // prop. The effect is removed after the base teardown and its handle reset.
        if (charaterEntity != null)
        {
            charaterEntity.assetLoadComplete -= HeroLoadComplete;
        }
        base.Destroy();
        if(effectId > 0)
        {
            Singleton<BuildEffectController>.Instance.RemoveBuildEffectAndDetory(effectId);
        }
        effectId = 0;
    }

    private void HeroLoadComplete()
    {
        // Unsubscribes itself so that setup runs once per character load.
        charaterEntity.assetLoadComplete -= HeroLoadComplete;
        InitNodeEntity();
    }

    /// <summary>
    /// Current fade tween, which SetVisible kills before starting another.
    /// </summary>
    private Tweener tweener;
}
