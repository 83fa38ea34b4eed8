/*
 * Shows speech bubbles over building-scene NPCs, keyed by NPC id, with at most one live bubble per
 * id. Static Open feeds StartSpeakByHeroId. That method reads a GBuildingSpeakConfig, or the
 * shared default when the id is not positive, picks a bubble template by speakType and takes an
 * instance from a per-type pool. OnUpdate is registered in onEnter. Each frame it counts down each
 * bubble's keepTime, then chains to nextSpeakId or returns the bubble to the pool, and moves every
 * bubble to its NPC's screen position. init must run before any speak, because it fills the
 * templates and the default config.
 */
using System.Collections.Generic;
using GamePlus.manager;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using src.hotfix.component.Building;

public class HBuildSpeakUI : HGameUIBase
{
    public HPlayer hme = HGameC.player;

    /// <summary>
    /// Called every frame through HeroInformation.RefreshPosition to place a bubble over the NPC
    /// whose id is passed.
    /// </summary>
    public delegate void RefreshPositionDelegate(int npcId, int speakId, RectTransform speakObj);

    /// <summary>
    /// Called from HeroInformation.Refresh to write a config's text into the bubble whenever its
    /// speak id is set.
    /// </summary>
    public delegate void RefreshSizeDelegate(int speakId, GameObject speakObj);


    private UIModel_buildSpeakUI _model;

    private GBuildingSpeakConfig m_speakConfig;

    private CharaterEntity npcEntity;

    /// <summary>
    /// Static and filled in init; it stands in for any speakId of zero or below, and its keepTime
    /// of -1 keeps such bubbles up until they are interrupted or cleared.
    /// </summary>
    public static GBuildingSpeakConfig m_defaultSpeakConfig = new GBuildingSpeakConfig();

    /// <summary>
    /// Bubble templates keyed by speakType; init registers types 0 and 2 only.
    /// </summary>
    private Dictionary<int, SpeakUI> m_template = new Dictionary<int, SpeakUI>();
    /// <summary>
    /// Idle bubbles per speakType, waiting to be handed out again by GetGameObjectByType.
    /// </summary>
    private Dictionary<int, Queue<HeroInformation>> m_poolGameObject = new Dictionary<int, Queue<HeroInformation>>();
    /// <summary>
    /// Live bubble per NPC id; StartSpeakByHeroId replaces or refreshes an existing entry rather
    /// than adding a second one.
    /// </summary>
    private Dictionary<int, HeroInformation> m_currentGameObject = new Dictionary<int, HeroInformation>();

    private int tickIndex = -1;
    float bgWidth, bgHeigh;
    float bgAlphaHeigh = 10;

    private float minArrowX = 48;

    private float arrowScreenHeigh;

    private float arrowHeigh = 44;

    private int hideIndex = -1;

    private Tweener tweener, tweenScale;

    private SList<int> waitForRemove = new SList<int>();

    private float tickTime;

    public class SpeakUI
    {
        public int type; //对应GBuildingSpeakConfig 的speakType
        public RefreshPositionDelegate refreshPositionDelegate;
        public RefreshSizeDelegate refreshSize;
        public RectTransform speakObj;

        public void Clear()
        {
            if (speakObj != null)
                speakObj.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Pairs one bubble instance with the NPC showing it and the seconds left before it expires.
    /// </summary>
    public class HeroInformation
    {
        public int heroId;
        public int speakId;
        public float currentTickTime;
        public SpeakUI speakUI;

        public void Refresh(int speakId)
        {
            this.speakId = speakId;
            GBuildingSpeakConfig config = m_defaultSpeakConfig;
            if (speakId>0)
            {
                config = GBuildingSpeakConfig.getG(speakId);
            }
            // A keepTime of zero or less leaves the timer non-positive, and OnUpdate only counts
            // down positive timers, so such a bubble stays until removed by other calls.
            currentTickTime = config.keepTime;
            if (speakUI == null || speakUI.speakObj == null)
                return;
            speakUI.refreshSize(speakId, speakUI.speakObj.gameObject);
        }

        public void RefreshPosition()
        {
            if (speakUI == null || speakUI.speakObj == null)
                return;
            speakUI.refreshPositionDelegate(heroId, speakId, speakUI.speakObj);
        }

        public void Clear()
        {
            currentTickTime = 0;
            speakUI.speakObj.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The first request for a type hands out the template object itself; later requests that find
    /// the pool empty clone the template. An unknown type yields a HeroInformation with no speakUI,
    /// which the caller then drops.
    /// </summary>
    private HeroInformation GetGameObjectByType(int type) //根据类型获取对应气泡框
    {
        if (!m_template.ContainsKey(type))
            return new HeroInformation();
        bool isFirst = false;
        Queue<HeroInformation> queue = null;
        if (!m_poolGameObject.ContainsKey(type))
        {
            isFirst = true;
            queue = new Queue<HeroInformation>();
            m_poolGameObject.Add(type, queue);
        }
        else
            queue = m_poolGameObject[type];

        if (queue.Count == 0)
        {
            HeroInformation info = new HeroInformation();
            SpeakUI speakUI = null;
            if (isFirst)
                speakUI = m_template[type];
            else
            {
                // Clones go under the model's root and start inactive; StartSpeakByHeroId
                // activates them only after setting their text and zero scale.
                GameObject newObj = Object.Instantiate(m_template[type].speakObj.gameObject);
                newObj.transform.SetParent(_model.transform, false);
                newObj.SetActive(false);
                speakUI = new SpeakUI();
                speakUI.speakObj = newObj.GetComponent<RectTransform>();
                speakUI.refreshPositionDelegate = m_template[type].refreshPositionDelegate;
                speakUI.refreshSize = m_template[type].refreshSize;
                speakUI.type = type;
            }
            info.speakUI = speakUI;
            return info;
        }
        return queue.Dequeue();
    }

    /// <summary>
    /// Hides the bubble, zeroes its timer and queues it under its speakUI.type; does nothing unless
    /// the UI is shown and inited.
    /// </summary>
    private void PushObjToPool(HeroInformation heroinfo)
    {
        if (!isShowAndInited)
            return;
        if (heroinfo == null)
            return;
        heroinfo.Clear();
        if (!m_poolGameObject.ContainsKey(heroinfo.speakUI.type))
        {
            Queue<HeroInformation> queue = new Queue<HeroInformation>();
            queue.Enqueue(heroinfo);
            m_poolGameObject.Add(heroinfo.speakUI.type, queue);
        }
        else
        {
            m_poolGameObject[heroinfo.speakUI.type].Enqueue(heroinfo);
        }
    }

    private void StartSpeakByHeroId(int heroId, int speakId) //开始聊天
    {
        GBuildingSpeakConfig speakConfig = m_defaultSpeakConfig;
        if (speakId > 0)
        {
            speakConfig = GBuildingSpeakConfig.getG(speakId);
        }
        
        if (speakConfig == null)
        {
            Debug.LogError("场景气泡不存在该ID：" + speakId);
            return;
        }
        HeroInformation info;
        // An NPC that already speaks keeps its bubble when the new config has the same type, only
        // refreshing text and timer; a different type sends the old bubble back to the pool before
        // a new one is taken.
        if (m_currentGameObject.ContainsKey(heroId))
        {
            HeroInformation oldInfo = m_currentGameObject[heroId];
            if (speakConfig.speakType != oldInfo.speakUI.type)
            {
                PushObjToPool(oldInfo);
                m_currentGameObject.Remove(heroId);
            }
            else
            {
                oldInfo.Refresh(speakId);
                return;
            }
        }
        info = GetGameObjectByType(speakConfig.speakType);
        if (info == null)
        {
            Debug.LogError("场景气泡不存在改类型：" + speakConfig.id + "  type:" + speakConfig.speakType);
            return;
        }
        // Reached when no template exists for the type, since GetGameObjectByType then returns an
        // entry without speakUI.
        if (info.speakUI == null)
            return;
        info.heroId = heroId;
        info.speakId = speakId;
        info.Refresh(speakId);
        // The bubble pops in by scaling from zero to full size over 0.4 seconds.
        info.speakUI.speakObj.localScale = Vector3.zero;
        info.speakUI.speakObj.gameObject.SetActive(true);
        info.speakUI.speakObj.DOScale(1, 0.4f);
        m_currentGameObject.Add(heroId, info);
    }
    
    protected override UIModel createModel()
    {
        return _model = new UIModel_buildSpeakUI();
    }

    protected override void registLogics()
    {
        base.registLogics();
    }

    protected override void init()
    {
        base.init();

        // Both templates share RefreshWordPosition and differ only in object and text writer; type
        // 0 is the type the default config uses.
        SpeakUI speakUInormal = new SpeakUI();
        speakUInormal.speakObj = _model.word_root.transform;
        speakUInormal.type = 0;
        speakUInormal.refreshPositionDelegate = RefreshWordPosition;
        speakUInormal.refreshSize = RefreshWordSize;
        m_template.Add(0, speakUInormal);

        SpeakUI speakUI = new SpeakUI();
        speakUI.speakObj = _model.yun.transform;
        speakUI.type = 2;
        speakUI.refreshPositionDelegate = RefreshWordPosition;
        speakUI.refreshSize = RefreshYunSize;
        m_template.Add(2, speakUI);

        m_defaultSpeakConfig.id = 0;
        m_defaultSpeakConfig.content = GGlobal.dialogDefaultContent;
        m_defaultSpeakConfig.keepTime = -1;
        m_defaultSpeakConfig.speakType = 0;
    }

    protected override void dispose()
    {
        base.dispose();
        m_template.Clear();
        m_poolGameObject.Clear();
    }

    protected override void onEnter()
    {
        base.onEnter();
        setUpdate(OnUpdate);
    }

    /// <summary>
    /// Falls back to the default config for non-positive ids and passes the text through
    /// replaceText before writing it into the child named content.
    /// </summary>
    void RefreshWordSize(int speakId, GameObject obj)
    {
        GBuildingSpeakConfig config = m_defaultSpeakConfig;
        if (speakId > 0)
        {
            config = GBuildingSpeakConfig.getG(speakId);
        }
        
        obj.transform.Find("content").GetComponent<Text>().text = BaseC.logic.replaceText(20, config.content);
    }

    void RefreshYunSize(int speakId, GameObject obj)
    {
        GBuildingSpeakConfig config = GBuildingSpeakConfig.getG(speakId);
        // The text goes into bg/word unchanged, without the replaceText step used by
        // RefreshWordSize.
        obj.transform.Find("bg/word").GetComponent<Text>().text = config.content;
    }

    void RefreshWordPosition(int npcId, int speakId, RectTransform speakObj)
    {
        // Looks up a regular NPC first and then a decorate NPC; if neither exists, the bubble
        // keeps its last position.
        CharaterEntity charater = Singleton<CharaterControl>.Instance.GetNpcEntityById(npcId, false);
        if (charater == null)
        {
            charater = Singleton<CharaterControl>.Instance.GetDecorateNpcById(npcId);
            if (charater == null)
            {
                return;
            }
        }

        Vector3 worldPos = charater.GetRightUpWorldPosition();
        if (Singleton<BuildNewControl>.Instance.MainCamera != null)
        {
            // The world point goes to screen space through the scene camera, then into the model's
            // local space through the UI camera, and the bubble sits 50 units below that point.
            // Without a main camera the position is left unchanged.
            Vector3 pos = Singleton<BuildNewControl>.Instance.MainCamera.WorldToScreenPoint(worldPos);
            Vector2 vector3;

            RectTransformUtility.ScreenPointToLocalPointInRectangle(_model.transform, pos, UIControl.getUICameraComponent(),
                out vector3);
            speakObj.anchoredPosition = vector3 + new Vector2(0, -50);
        }
    }

    protected override void onExit()
    {
        base.onExit();
        m_poolGameObject.Clear();
        ClearSpeak();
        ClearTick();
        if (tweener != null)
            tweener.Kill();
        tweener = null;
    }

    void ClearTick()
    {
        clearUpdate(tickIndex);
    }

    /// <summary>
    /// Iterates over a copy because chaining through StartSpeakByHeroId can remove and add entries
    /// in m_currentGameObject. Expired ids are gathered in waitForRemove and removed only after the
    /// loop.
    /// </summary>
    void OnUpdate()//放入update中计算
    {
        waitForRemove.clear();
        foreach (KeyValuePair<int, HeroInformation> keyValuePair in new List<KeyValuePair<int, HeroInformation>>(m_currentGameObject))
        {
            if (keyValuePair.Value.currentTickTime > 0)
            {
                // Example: a keepTime of 3 at 60 frames per second loses about 0.0167 per frame
                // and reaches zero after about 180 frames.
                keyValuePair.Value.currentTickTime -= Time.deltaTime;
                if (keyValuePair.Value.currentTickTime <= 0)
                {
                    GBuildingSpeakConfig config = m_defaultSpeakConfig;
                    if (keyValuePair.Value.speakId > 0)
                    {
                        config = GBuildingSpeakConfig.getG(keyValuePair.Value.speakId);
                    }
                    
                    // With no next id the bubble is pooled; otherwise the next config takes over,
                    // reusing the same bubble when its speakType matches.
                    if (config.nextSpeakId <= 0)
                    {
                        PushObjToPool(keyValuePair.Value);
                        waitForRemove.add(keyValuePair.Key);
                    }
                    else
                    {
                        StartSpeakByHeroId(keyValuePair.Key, config.nextSpeakId);
                    }
                }
            }
            // Runs for every live bubble, timed or not, so bubbles follow moving NPCs.
            keyValuePair.Value.RefreshPosition();
        }
        for (int i = 0; i < waitForRemove.Count; i++)
        {
            m_currentGameObject.Remove(waitForRemove[i]);
        }
    }

    /// <summary>
    /// Ends one NPC's bubble at once; ids without a bubble are ignored.
    /// </summary>
    public void Interrput(int npcId) 
    {
        if (!m_currentGameObject.ContainsKey(npcId))
            return;
        PushObjToPool(m_currentGameObject[npcId]);
        m_currentGameObject.Remove(npcId);
    }

    public void ClearSpeak()
    {
        foreach (KeyValuePair<int, HeroInformation> keyValuePair in m_currentGameObject)
        {
            PushObjToPool(keyValuePair.Value);
        }
        m_currentGameObject.Clear();
    }

    /// <summary>
    /// Requests made while the UI is not shown and inited are dropped, not queued.
    /// </summary>
    public static void Open(int npcId, int speakId)
    {
        if (HGameUI.buildSpeak.isShowAndInited)
            HGameUI.buildSpeak.StartSpeakByHeroId(npcId, speakId);
    }
}
