/*
 * Builds and drives one NPC's branch-story screen: a portrait (Spine or static image), a favor bar
 * with a tier gift, a scrollable chapter list, and a story summary panel that swaps with the list
 * by an animated slide. onEnter reads the NPC id from the first show argument, loads that NPC's
 * branch data and plot config, derives the current favor tier, then fills the portrait, the favor
 * bar, the chapters and the summary in turn. Chapter cells are filled by the scroll view through
 * SetChapterDataAction, and chapters waiting on a start time run one-second countdown timers whose
 * ids are kept in timerIdMap. Chapter clicks go through BtnChapter, which checks level,
 * predecessor and start time, then either pays to unlock or opens the dialog, offering to resume
 * from a saved step. onExit destroys the instantiated summary texts and heart gifts and stops the
 * countdowns; onEnter relies on the spine tool, start positions and canvas groups captured in
 * init.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core;
using Firebase.Analytics;
using PeltaLor.Analysis;
using PeltaLor.Browser;
using ShineEngine;
using src.game.view.tool;
using Tripeaks.Framework.Utility;
using Tripeaks.Utils;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class HNpcStoryUI : HGameUIBase
{
	/// <summary>
	/// Player whose npcBranch, role, store and system data every lookup here reads; taken once when
	/// the object is constructed.
	/// </summary>
	public HPlayer hme = HGameC.player;

	/// <summary>
	/// Clones of the heart_gift template, one per favor tier, added by InitFavorUI; onExit destroys
	/// each clone and empties the list.
	/// </summary>
	private List<UIElement_npcStory_heart_gift> m_heartGiftArray = new List<UIElement_npcStory_heart_gift>();

	/// <summary>
	/// Filled from plotConfig.chapters in onEnter; the scroll view's data index points into this
	/// list in SetChapterDataAction and BtnChapter.
	/// </summary>
	private SList<int> m_chapterList = new SList<int>(); // UI 里 ChapterList 的引用

	public Dictionary<int, int> optionList = new Dictionary<int, int>(); // 避免一次对话 点击一个选项多次也有反应

	/// <summary>
	/// Maps chapter id to the interval id of its unlock countdown, so rebinding a cell can stop the
	/// old timer and onExit can stop all of them.
	/// </summary>
	private IntIntMap timerIdMap = new IntIntMap();
	
	private UIModel_npcStoryUI _model;

	/// <summary>
	/// Read from the first show argument in onEnter; keys the branch data, plot config and chapter
	/// queries.
	/// </summary>
	private int m_npcId;
	private int m_currentFavor;
	// 当前的好感度
	private GNPCBranchPlotConfig plotConfig;
	/// <summary>
	/// Zero-based index into plotConfig.favorExp chosen by GetCurrentFavorStep; also picks the idle
	/// animation, the voice sound and which gifts can be claimed.
	/// </summary>
	private int m_currentFavorStep;
	private NpcBranchData m_branchData;
	private bool hasFull; // 并非当前好感度已经满级，而是进度条走到了最后一个阶梯

	/// <summary>
	/// Cumulative favor up to and including the current tier, left by GetCurrentFavorStep and used
	/// as the denominator in InitFavorUI.
	/// </summary>
	private int m_totalFavor;

	/// <summary>
	/// Width of a full favor bar; bar width is proportion times this, e.g. a proportion of 0.5
	/// gives 400.
	/// </summary>
	private const float ProgressLength = 800f;

	//Npc剧情好感度图标
	private const string NpcStory_HeartIconEmpty = "uiTexture/story/npc_bar_2.png";

	private const string NpcStory_HeartIconFull = "uiTexture/story/npc_bar_3.png";


	//npc立绘spine工具
	private GameSkeletonGraphicTool _npcSpineTool;
	//Npc展示起始位置
	private Vector3 _npcShowStartPos;
	//Npc展示移动动画
	private Sequence _npcShowSequence;

	
	//第二层过关文字提示点击
	private UIElement_npc_chapter_node _endSeasonElement;
	/// <summary>
	/// Cell and chapter id last given an active urge button by SetUrgeNextSeasonInfo;
	/// OnSeasonBtnUrgeClick refreshes this pair after an urge.
	/// </summary>
	private int _endSeasonChapterId;

	#region 动效相关

	//已解锁文本颜色
	private Color _unlockSummaryColor;
	//简介背景初始位置
	private Vector3 _startSummaryPos;
	//文本列表初始位置
	private Vector3 _startListPos;

	//简介画布组件
	private CanvasGroup _summaryCanvasGroup;
	//文本列表画布组件
	private CanvasGroup _listCanvasGroup;
	//切换动画deleteTween
	private Sequence _listSequence;
    #endregion
    protected override UIModel createModel()
    {
	    // Keeps the typed model in _model so the rest of the class can reach its widgets.
	    return _model = new UIModel_npcStoryUI();
    }

    protected override void registLogics()
    {
	    base.registLogics();
    }
    
    /// <summary>
    /// Runs before onEnter: wires the buttons and the refresh event, captures the animation start
    /// positions and canvas groups, the locked-summary colour and the portrait's resting position,
    /// and creates the spine tool reused by every later entry.
    /// </summary>
    protected override void init()
    {
	    base.init();
	    _model.Button_close.click = hide;
	    _model.btnDetail.click = BtnNpcDetail;
	    _model.btnNpc.click = BtnNormal;
	    _model.btnListen.click = BtnPlaySound;
	    registPlayerEventListener(HPlayerEvent.UI_NPC_ACTIVITY_REFRESH, onFuncRefreshOperationsActivity1);
	    InitAni();
	    //简介相关
	    InitUISummary();
	    //初始化的时候实例化Spine工具
	    _npcSpineTool = new GameSkeletonGraphicTool(_model.npcSpine);
	    // Resting position the portrait slides back to after each Spine load in InitNpcInfoUI.
	    _npcShowStartPos = (_model.normal.transform as RectTransform).localPosition;
    }

    /// <summary>
    /// 初始化礼物位置
    /// </summary>
    /// <param name="i"></param>
    private void InitHeartGiftClick(int i)
    {
    }


    protected override void dispose()
    {
	    // The spine tool created in init is released here, after the base teardown.
	    base.dispose();
	    //关闭UI的时候销毁Spine工具
	    _npcSpineTool.Dispose();
	    
    }
    void BtnClose()
    {
	    hide();
    }

    public void TestLog(string message, Action handle = null)
    {
    }

    protected override void onEnter()
    {
	    base.onEnter();
	    // The first show argument must be the NPC id as a boxed int; any other type makes this
	    // cast throw.
	    m_npcId = (int)_showArgs[0];
	    m_branchData = hme.npcBranch.getHPartData().npcs.get(m_npcId); 
	    plotConfig = GNPCBranchPlotConfig.getG(m_npcId);
	    // Cleared before adding so reopening the screen does not append a second copy of the
	    // chapters.
	    m_chapterList.clear();
	    m_chapterList.addArr(plotConfig.chapters); // 获取章节
	    m_currentFavor = m_branchData.favor; // 获取好感度
	    // Must come after the favor is read: GetCurrentFavorStep compares against m_currentFavor
	    // and also sets hasFull and m_totalFavor.
	    m_currentFavorStep = GetCurrentFavorStep();
	    
	    InitNpcInfoUI();
	    InitFavorInfo(); // 显示好感度值
	    // 初始化章节UI
	    InitChapterUI();
	    
	    //Summay简介更新
	    GFavorTypeConfig generalTypeConfig = GFavorTypeConfig.getG(plotConfig.favorExp[m_currentFavorStep].key.ToString());
	    _model.heartIcon.load(generalTypeConfig.favorIcon);
	    _model.describe.setString(generalTypeConfig.desc);
	    
	    //初始化简介UI
	    InitSummay();
	    // Starts in list mode, matching the listRoot/summayRoot states set at the end of this
	    // method.
	    SetSummaryOrList(true);
	    
	    _model.star_Text_num.setString(NumberUtil.SimplifyNumberLength(hme.hrole.getCurrency(CurrencyTypeEnum.BranchStoryCurrency)));
	    
	    //star右上角节点
	    _model.Node_star.transform.anchoredPosition = new Vector2(_model.Node_star.transform.anchoredPosition.x,185f);
	    _model.Node_star.transform.DOAnchorPosY(5+6.5f, 0.4f);
	    
	    _model.animator.setActive(true);
	    
	    // The character voice plays only when the screen was reached from the story list; the flag
	    // is cleared right after, so later entries stay silent unless something sets it again.
	    if (hme.npcBranch.IsFromStoryListUI)
	    {
		    GMainC.audio.PlayCharacterVoice(plotConfig.characterVoiceId);
	    }
	    hme.npcBranch.IsFromStoryListUI = false;
	    
	    _model.listRoot.setActive(true);
	    _model.summayRoot.setActive(false);
    }

    protected override void onExit()
    {
	    base.onExit();
	    //关闭界面的时候销毁掉实例化的简介内容
	    for (var i = 0; i < summayObjectArray.Count; i++)
	    {
		    Object.DestroyImmediate(summayObjectArray[i].gameObject);
	    }
	    summayObjectArray.clear();
	    //关闭界面的时候销毁掉实例化的好感度礼物
	    for (var i = 0; i < m_heartGiftArray.Count; i++)
	    {
		    Object.DestroyImmediate(m_heartGiftArray[i].gameObject);
	    }
	    m_heartGiftArray.Clear();
	    // Reset so no total from this NPC carries over before the next GetCurrentFavorStep.
	    m_totalFavor = 0;
	    // Stops the countdown recorded for each chapter in the current list.
	    for (var i = 0; i < m_chapterList.Count; i++)
	    {
		    if (timerIdMap.contains(m_chapterList[i]))
			    clearInterval(timerIdMap[m_chapterList[i]]);
	    }
	    
	    //关闭UI时关闭Npc和Chapter音效
	    GMainC.audio.StopCharacterVoice();
    }

    //取当前好感度阶段
    private int GetCurrentFavorStep()
    {
	    m_totalFavor = 0;
	    hasFull = false;
	    int returnIndex = -1;
	    // Adds tier costs until the running sum exceeds the favor. With tiers [100, 200, 300]:
	    // favor 250 stops at index 1 (sum 300); favor 100 also gives index 1, because reaching a
	    // boundary exactly moves to the next tier; any favor from 300 to 599 gives index 2 with
	    // hasFull set.
	    for (int i = 0; i < plotConfig.favorExp.Length; i++)
	    {
		    m_totalFavor += plotConfig.favorExp[i].value;
		    if (m_totalFavor > m_currentFavor)
		    {
			    returnIndex = i;
			    break;
		    }
	    }
	    
	    // Favor at or above the full sum (600 in the example) leaves returnIndex at -1. The result
	    // is then clamped to the last tier, and hasFull is set as when the loop stops on the last
	    // tier.
	    if (returnIndex >= 0)
	    {
		    if (returnIndex == plotConfig.favorExp.Length - 1)
		    {
			    hasFull = true;
		    }

		    return returnIndex;
	    }
	    else
	    {
		    hasFull = true;
		    return plotConfig.favorExp.Length - 1;
	    }
    }

    //停止Npc展示动画
    private void ClearNpcShowTweener()
    {
	    // Only a running sequence is killed; its OnKill handler then sets the field to null.
	    if (_npcShowSequence != null && _npcShowSequence.IsPlaying())
	    {
		    _npcShowSequence.Kill();
	    }
    }

    //初始化Npc详细信息
    private void InitNpcInfoUI()
    {
	    // A non-empty spine path selects the animated portrait; otherwise the static npcPicPath
	    // image is loaded.
	    bool showSpine = !string.IsNullOrEmpty(plotConfig.spinePath);
	    
	    if (showSpine)
	    {
		    // Hidden until the callback passed to ShowNpc runs, which then shows it and plays the
		    // entrance.
		    _model.npcSpine.setActive(false);
		    
		    //Npc显示spine
		    _npcSpineTool.ShowNpc(plotConfig.spinePath,plotConfig.initAnim,() =>
		    {
			    _model.npcSpine.setActive(true);
			    _npcShowSequence = DOTween.Sequence();
			    Color color = new Color(1, 1, 1, 0);
			    _model.npcSpine.skeletonGraphic.color = color;
			    _model.normal.transform.localPosition =new Vector2(_npcShowStartPos.x - 500f,_npcShowStartPos.y);
			    _npcShowSequence.Join((_model.normal.transform as RectTransform).DOLocalMoveX(_npcShowStartPos.x,0.3f));
			    // The fade's OnKill forces full white, so killing the sequence midway never leaves
			    // the portrait partly transparent.
			    _npcShowSequence.Insert(0.1f, DOTween.To(() => color, x => { color = x; _model.npcSpine.skeletonGraphic.color = color; }, Color.white, 0.2f).OnKill(() =>
			    {
				    _model.npcSpine.skeletonGraphic.color = Color.white;
			    }));
			    _npcShowSequence.OnKill(() =>
			    {
				    _npcShowSequence = null;
			    });
		    });
		    
		    //播放Idle
		    if (m_currentFavorStep <= (plotConfig.anims.Length-1))
		    {
			    _npcSpineTool.NpcSpinePlayAni(plotConfig.anims[m_currentFavorStep]);
		    }
	    }
	    else
	    {
		    _model.npcIcon.load(plotConfig.npcPicPath);
	    }
	    
	    _model.npcIcon.setActive(!showSpine);
	    
	    //Npc名字
	    _model.npcName.setString(plotConfig.npcName); // 加载npc 名字
	    
	    //初始化剧情List动效
	    _model.listRoot.transform.localPosition = _startListPos;
	    _listCanvasGroup.alpha = 1;
    }
    
    //初始化好感度信息
    private void InitFavorInfo()
    {
	    int remainFavor = m_currentFavor;
	    int index = 0;
	    NpcBranchData branchData = hme.npcBranch.getHPartData().npcs.get(m_npcId);
	    // Walks the tiers in order and stops at the first one whose reward is not yet claimed;
	    // remainFavor is the favor left after subtracting the claimed tiers, capped at that tier's
	    // cost. With tiers [100, 200, 300], favor 250 and only tier 0 claimed, it shows 150/200
	    // for tier 1; with tier 0 unclaimed it shows 100/100 for tier 0.
	    for (int i = 0; i < plotConfig.favorExp.Length; i++)
	    {
		    if (!branchData.favorRewarded.contains(plotConfig.favorExp[i].key))
		    {
			    if (plotConfig.favorExp[i].value < remainFavor)
			    {
				    remainFavor = plotConfig.favorExp[i].value;
			    }

			    index = i;
			    break;
		    }

		    // If every tier is claimed, the last tier is shown full, e.g. 300/300.
		    if (i == plotConfig.favorExp.Length - 1)
		    {
			    remainFavor = plotConfig.favorExp[i].value;
		    }
		    else
		    {
			    remainFavor -= plotConfig.favorExp[i].value; 
		    }

		    index = i;
	    }
	    
	    DIntData curFavorExp = plotConfig.favorExp[index];
	    int totalNum = curFavorExp.value;
	    GFavorTypeConfig generalTypeConfig = GFavorTypeConfig.getG(curFavorExp.key.ToString());
	    
	    float barProportion = (float)remainFavor / totalNum;
	    _model.bar_2.transform.sizeDelta = new Vector2(barProportion * ProgressLength, _model.bar_2.transform.sizeDelta.y);
	    _model.heart_totalNumber.setString(remainFavor + "/" + totalNum);
	    
	    Animator animtor = _model.Image_gif.transform.GetComponent<Animator>();
	    // The gift's animator runs only while the displayed tier's reward can be collected.
	    bool exist = hme.npcBranch.canGetReward(plotConfig.npcId, curFavorExp.key);
		    animtor.enabled = exist;
		    if (branchData.favorRewarded.contains(curFavorExp.key))
		    {
			    _model.Image_gif.load(generalTypeConfig.giftOpenIcon);
		    }
		    else
		    {
			    _model.Image_gif.load(generalTypeConfig.giftIcon);
		    }

		    // The handler captures the tier index chosen above, which BtnGift treats as the gift
		    // index.
		    _model.Button_gif.click = (Action)(() =>
		    {
			    BtnGift(index);
		    });
    }
    
    //初始化好感度动态生成相关信息
    private void InitFavorUI()
    {
	    // Each tier gets an equal share of the bar, filled in proportion to the favor it holds.
	    // With tiers [100, 200, 300] and favor 250: tier 0 adds 1/3, tier 1 adds 1/3 × 150/200 =
	    // 0.25, tier 2 adds nothing, so the bar is about 0.583 × 800 ≈ 467 wide.
	    float barProportion = 0;
	    int favor = m_currentFavor;

	    // Uses the cumulative total left by GetCurrentFavorStep, so this must run after that
	    // method.
	    _model.heart_totalNumber.setString(m_currentFavor + "/" + m_totalFavor);
	    int totalFavor = 0;
	    for (int i = 0; i < plotConfig.favorExp.Length; i++)
	    {
		    int favorExp = plotConfig.favorExp[i].value;
		    if (favor > 0)
		    {
			    if (favor >= favorExp)
			    {
				    barProportion += 1f / plotConfig.favorExp.Length;
			    }
			    else
			    {
				    barProportion += 1f / plotConfig.favorExp.Length * ((float)favor / (float)favorExp);
			    }
		    }
		    
		    favor -= favorExp;
		    totalFavor += favorExp;

		    // Each tier clones the template under the same parent; the clones are tracked for
		    // destruction in onExit.
		    GameObject cloneGift = Object.Instantiate(_model.heart_gift.gameObject);
		    cloneGift.transform.SetParent(_model.heart_gift.transform.parent, false);
		    UIElement_npcStory_heart_gift tmpHeartGift = new UIElement_npcStory_heart_gift();
		    tmpHeartGift.init(cloneGift);
		    
		    m_heartGiftArray.Add(tmpHeartGift);
		    
		    GFavorTypeConfig generalTypeConfig = GFavorTypeConfig.getG(plotConfig.favorExp[i].key.ToString());
		    NpcBranchData branchData = hme.npcBranch.getHPartData().npcs.get(m_npcId);
		    Animator animtor = tmpHeartGift.gift_icon_open.transform.GetComponent<Animator>();
		    // Reward availability here is queried with the one-based tier number, not the tier
		    // key.
		    bool exist = hme.npcBranch.canGetReward(plotConfig.npcId, i + 1);
		    animtor.enabled = exist;
		    if (branchData.favorRewarded.contains(plotConfig.favorExp[i].key))
		    {
			    tmpHeartGift.gift_icon_open.load(generalTypeConfig.giftOpenIcon);
		    }
		    else
		    {
			    tmpHeartGift.gift_icon_open.load(generalTypeConfig.giftIcon);
		    }

		    // A heart shows as full once the favor reaches the cumulative cost up to this tier.
		    if (m_currentFavor >= totalFavor)
		    {
			    tmpHeartGift.bar_3.load(NpcStory_HeartIconFull);
		    }
		    else
		    {
			    tmpHeartGift.bar_3.load(NpcStory_HeartIconEmpty);
		    }
		    
		    InitBtnGift(i);

		    // Gift markers sit at the right end of each tier's share, e.g. 266.7, 533.3 and 800
		    // for three tiers.
		    tmpHeartGift.transform.anchoredPosition = ((i + 1) * 1f / plotConfig.favorExp.Length) * ProgressLength * Vector2.right;
		    tmpHeartGift.setActive(true);
	    }
	    _model.bar_2.transform.sizeDelta = new Vector2(barProportion * ProgressLength, _model.bar_2.transform.sizeDelta.y);
    }

    /// <summary>
    /// Kept in its own method so each click handler captures its own copy of the index.
    /// </summary>
    private void InitBtnGift(int i)
    {
	    m_heartGiftArray[i].btnGift.click = (Action)(() =>
	    {
		    BtnGift(i);
	    });
    }
    
    private void InitChapterUI()
    {
	    TestLog(string.Format("npcId:{0}", m_npcId));
	    
	    // The data action must be set before the data list, because setting the list triggers cell
	    // binding.
	    _model.scrollview.setDataAction(SetChapterDataAction);
	    _model.scrollview.gridForEach((element) =>
	    {
		    // Every grid cell routes clicks to BtnChapter with its grid index, which BtnChapter
		    // maps back to a data index.
		    element.bg.gridClick = (BtnChapter);
	    });

	    _model.scrollview.setDataList(m_chapterList);
    }

    /// <summary>
    /// itemIndex is the reused grid cell and dataIndex the position in m_chapterList. The lock text
    /// follows a fixed priority: beyond the level cap ("coming soon"), predecessor not passed,
    /// player level not above unlockLv, start time still ahead (live countdown); otherwise a locked
    /// chapter with a star cost shows that cost.
    /// </summary>
    private void SetChapterDataAction(int itemIndex, int dataIndex)
    {
	    var chapterId = m_chapterList[dataIndex];
	    var chapterConfig = GNPCBranchChapterConfig.getG(chapterId);
	    var preUnlockConditionFlag = chapterConfig.preChapter > 0 &&
	                !m_branchData.chapters.contains(chapterConfig.preChapter); //是否有前置章节未通过
	    
	    var normalLockComeSoonFlag = chapterConfig.unlockLv > GGlobal.loopLevelMax; //是否正常等级锁，锁住取to be continue
	    // The comparison is strict: with unlockLv 20 the player needs level 21.
	    var normalLockOpenFlag = hme.hrole.getNormalLeveLevel() > chapterConfig.unlockLv; //是否已开放可锁状态

	    var normalChapterUnlock = hme.npcBranch.IsChapterUnlock(m_npcId, chapterId); //是否解锁
	    var hasTimeUnlock = !chapterConfig.startTimeT.isEmpty() &&
	                        chapterConfig.startTimeT.getNextTime() > DateControl.getCurrentTimeMillis(); //是否还处于时间解锁状态
	    
	    UIElement_npc_chapter_node element = _model.scrollview.getGrid(itemIndex);
	    // Cells are reused and the unlock fade in BtnChapter leaves the mask at alpha 0, so its
	    // opacity is restored on every bind.
	    element.mask.gameObject.GetComponent<CanvasGroup>().alpha = 1;
	    element.mask.setActive(!normalChapterUnlock);
	    element.text_bg.setActive(!normalChapterUnlock);
	    element.name.setString(chapterConfig.chapter_name);

	    if (normalLockComeSoonFlag)
	    {
		    element.unlockCondition.setString(GTextEnum.NpcLockComeSoon);
		    element.star.setActive(false);
		    element.unlockCondition.setActive(true);
	    }
	    else if (preUnlockConditionFlag)
	    {
		    var preChapter = GNPCBranchChapterConfig.getG(chapterConfig.preChapter);
		    element.unlockCondition.setString(string.Format(GTextEnum.ChapterUnLockByPreChapter,preChapter.chapter_name)); 
		    element.star.setActive(false);
		    element.unlockCondition.setActive(true);
	    }
		else if (!normalLockOpenFlag)
		{
			element.unlockCondition.setString(string.Format(GTextEnum.NpcUnLockChapter, chapterConfig.unlockLv));
			element.star.setActive(false);
			element.unlockCondition.setActive(true);
		}
	    else if (hasTimeUnlock)
	    {
		    long diffTime = chapterConfig.startTimeT.getNextTime() - DateControl.getCurrentTimeMillis();
		    element.unlockCondition.setActive(true);
		    element.unlockCondition.setString(string.Format(GTextEnum.NpcBranch_unlock_desc,
			    TimeUtils.getDayOrTimeStringByMillis2(diffTime, false, true)));
		    
		    int timerId = 0;
		    // A chapter already counting down has its old timer stopped before a new one starts,
		    // keeping at most one live timer per chapter.
		    if (timerIdMap.contains(chapterConfig.id))
			    clearInterval(timerIdMap[chapterConfig.id]);
		    // Ticks every second; a tick stops its own timer once the cell has been scrolled to
		    // another data index. When the start time passes, it stops the stored timer, refreshes
		    // the NPC branch red point and rebuilds the screen.
		    timerId = setInterval(m =>
		    {
			    if (_model.scrollview.getGridDataIndex(itemIndex) != dataIndex)
			    {
				    clearInterval(timerId);
				    return;
			    }
			    diffTime = chapterConfig.startTimeT.getNextTime() - DateControl.getCurrentTimeMillis();
			    if (diffTime > 0)
			    {
				    element.unlockCondition.setString(string.Format(GTextEnum.NpcBranch_unlock_desc,
					    TimeUtils.getDayOrTimeStringByMillis2(diffTime, false, true)));
			    }
			    else
			    {
				    if (timerIdMap.contains(chapterConfig.id))
				    {
					    var tid = timerIdMap[chapterConfig.id];
					    clearInterval(tid);
					    GameC.redPoint.refreshOne(RedPointType.Npc_Branch);
					    element.unlockCondition.setActive(false);
					    showOrRefresh();
				    }
			    }
		    }, 1000);
		    
		    // One timer id is kept per chapter id; a later binding stops and replaces the stored
		    // id.
		    if (timerIdMap.contains(chapterConfig.id))
			    timerIdMap[chapterConfig.id] = timerId;
		    else
			    timerIdMap.put(chapterConfig.id, timerId);

		    element.star.setActive(false);
		}
	    else
	    {
		    if (!normalChapterUnlock)
		    {
			    if (chapterConfig.unlockStar > 0)
			    {
				    element.unlockCondition.setActive(false);
				    element.star_num.setString(chapterConfig.unlockStar.ToString());
				    element.star.setActive(true);
			    }
		    }
	    }
	    
	    // Runs for every state, locked or not, so a reused cell never keeps another chapter's
	    // image.
	    element.chapter_bg.load(chapterConfig.chapterIcon);
	    
	    //如果存在过关分数显示，则显示过关分数
	    SetChapterScoreInfo(element,chapterId,hasTimeUnlock);
	    
	    //10000以后的章节代表第二季主题
	    SetUrgeNextSeasonInfo(element,chapterId);
    }

    //设置过关成绩显示
    private void SetChapterScoreInfo(UIElement_npc_chapter_node element,int chapterId,bool hasTimeUnlock)
    {
	    //如果谈论开启节点 不显示成绩
	    if (hasTimeUnlock)
	    {
		    // Chapters still counting down never show a score.
		    element.txt_Score.transform.parent.gameObject.SetActive(false);
		    return;
	    }
	    
	    float scoreValue = hme.npcBranch.GetChapterScore(chapterId);
	    // A negative score means no recorded score, so the score box stays hidden; otherwise it
	    // shows one decimal, e.g. 3 becomes "3.0".
	    if (scoreValue < 0)
	    {
		    element.txt_Score.transform.parent.gameObject.SetActive(false);
		    return;
	    }
	    
	    element.txt_Score.transform.parent.gameObject.SetActive(true);
	    element.txt_Score.setString(scoreValue.ToString("0.0"));
    }
    
    private void SetUrgeNextSeasonInfo(UIElement_npc_chapter_node element,int chapterId)
    {
	    // Ids up to 10000 are ordinary chapters, so the urge panel is hidden and the name
	    // restored; this matters because cells are reused.
	    if (chapterId <= 10000)
	    {
		    element.seasonUrge.setActive(false);
		    element.name.setActive(true);
		    return;
	    }
	    
	    element.unlockCondition.setActive(false);
	    element.name.setActive(false);
	    element.seasonUrge.setActive(true);
	    element.season_text_tips.setString(GTextEnum.NpcStoryUrgeSeasonTips);
		element.season_text_bottom.setString(GTextEnum.NpcStorySeasonEnd);
		element.season_btn_urge.setTextString(GTextEnum.UrgeUpdate);
		//获取每个角色的催更章节数
		int UrgeChapterNum = hme.npcBranch.UrgeChapterNum(chapterId);
		
		//已经成功催更
	    if (hme.npcBranch.IsUrgeChapter(m_npcId, chapterId))
	    {
		    // - 确保本地化内容的安全性，如果num小于等于0，设置为1
		    // - 这样确保始终显示正整数
		    element.season_text_urgeNum.setString((UrgeChapterNum > 0 ? UrgeChapterNum : 1).ToString());
		    element.season_btn_urge.setActive(false);
		    return;
	    }
	    //点击前显示实际催更数
	    element.season_text_urgeNum.setString(UrgeChapterNum.ToString());
	    // RerdenMoneySale costs are shown as a platform price with the dollar icon; any other
	    // currency shows the icon of its bound item and an "x" count.
	    if (plotConfig.urgeNextSeasonCost.key == CurrencyTypeEnum.RerdenMoneySale)
	    {
		    element.season_img_cost.load(GGlobal.dollar_Icon);
		    element.season_cost.setString(string.Format("{0}",OsUtil.Price(plotConfig.urgeNextSeasonCost.value)));
	    }
	    else
	    {
		    var item = GItemConfig.getG(CurrencyConfig.get(plotConfig.urgeNextSeasonCost.key).bindItemID);
		    element.season_img_cost.load(item.icon);
		    element.season_cost.setString("x" + plotConfig.urgeNextSeasonCost.value);
	    }
	    
	    element.season_btn_urge.setActive(true);
	    element.season_btn_urge.click = () => { OnSeasonBtnUrgeClick(chapterId); };

	    _endSeasonElement = element;
	    _endSeasonChapterId = chapterId;
    }
    
    private void OnSeasonBtnUrgeClick(int chapterId)
    {
	    // Clicks are ignored during the button cooldown, when the online check fails, or when the
	    // player cannot pay the cost.
	    if (!checkBtnClickCDOnLine())
		    return;

	    //如果联网失败，并且网络判断次数不为0
	    if (!HGameC.player.hsystem.checkOnline(true)) 
		    return;

	    //金币不足
	    if (!hme.hrole.hasCurrency(plotConfig.urgeNextSeasonCost.key,plotConfig.urgeNextSeasonCost.value))
	    {
		    HGameUI.getTips().showText(GTextEnum.CoinNotEnought);
		    return;
	    }
	    
	    // The success tip and the panel refresh follow the request call directly, without waiting
	    // on any result.
	    hme.npcBranch.UrgeChapter(m_npcId, chapterId);
	    
	    
	    HGameUI.getTips().showText(GTextEnum.UrgeUpdateSuccess);

	    SetUrgeNextSeasonInfo(_endSeasonElement,_endSeasonChapterId);
    }

    /// <summary>
    /// Repeats the checks used when the cell was bound and returns silently if the level is too
    /// low, there is no dialog, the predecessor is not passed or the start time is still ahead.
    /// </summary>
    private void BtnChapter(int itemIndex)
    {
	    int dataIndex = _model.scrollview.getGridDataIndex(itemIndex);
	    int chapterId = m_chapterList[dataIndex];
	    var chapterConfig = GNPCBranchChapterConfig.getG(chapterId);
	    
	    if (!(hme.hrole.getNormalLeveLevel() > chapterConfig.unlockLv))
		    return;
	    if (chapterConfig.dialogId <= 0)
		    return;
	    if (chapterConfig.preChapter > 0 && !m_branchData.chapters.contains(chapterConfig.preChapter))
		    return;

	    if (!chapterConfig.startTimeT.isEmpty() &&
	        chapterConfig.startTimeT.getNextTime() > DateControl.getCurrentTimeMillis())
		    return;

	    //开启未解锁的章节
	    if (!hme.npcBranch.IsChapterUnlock(m_npcId, chapterId))
	    {
		    //判断是否有足够的clover
		    if (!hme.hrole.hasCurrency(CurrencyTypeEnum.BranchStoryCurrency,chapterConfig.unlockStar))
		    {
			    HGameUI.getTips().showText(GTextEnum.NpcStory_noStar);
			    return;
		    }
		    
		    // Charge total, coins and story currency are read before the unlock so the analytics
		    // events carry the values from before the spend.
		    float accCharge = hme.store.getHPartData().accCharge;
		    float preChargeGold = hme.role.getCurrency(CurrencyTypeEnum.Coin);
		    float clover_total_num = hme.role.getCurrency(CurrencyTypeEnum.BranchStoryCurrency);
		    hme.npcBranch.UnlockChapter(m_npcId, chapterId, (result) =>
		    {
				EventTracker.Instance().Add("chapter_id", chapterConfig.id).Add("clover_cost_num",chapterConfig.unlockStar).Add("totalCharge",accCharge).Add("PreChargeGold",preChargeGold).Add("clover_total_num",clover_total_num).LogEvent("npcBranch_begin");
				EventTracker.Instance().Add("npc_chapter_id",chapterConfig.id).Add("clover_num_change",chapterConfig.unlockStar).LogEventThinkData("npc_branch_begin");
				var resultCloverNum = chapterConfig.unlockStar;
				var currentCloverNum = hme.role.getCurrency(CurrencyTypeEnum.BranchStoryCurrency);
				
				hme.hrole.CloverCostLog("unlock_npc_chapter",resultCloverNum,currentCloverNum);
				_model.star_Text_num.setString(NumberUtil.SimplifyNumberLength(hme.hrole.getCurrency(CurrencyTypeEnum.BranchStoryCurrency)));
				
				UIElement_npc_chapter_node chapter_Node = _model.scrollview.getGrid(itemIndex);
				
				CanvasGroup canvasGroup = chapter_Node.mask.transform.GetComponent<CanvasGroup>();
				
				// Touch is disabled while the mask fades out over 0.4 seconds and enabled again
				// when the fade completes.
				GUIControl.setTouchEnabled(false, 30000);
				DOTween.To(() => canvasGroup.alpha, x => canvasGroup.alpha = x, 0f, 0.4f)
					.OnComplete(() =>
					{
						GUIControl.setTouchEnabled(true, 30000);
						chapter_Node.mask.setActive(false);
					});
		    });
		    
		    return;
	    }
	    

	    //开启便加载，判断本地资源是否有下载
	    if (chapterConfig.bundleHotfixInfoID > 0)
	    {
		    //先判断是否已经下载
		    if (!DelayHotfixTool.DelayHotfixPrompt(chapterConfig.bundleHotfixInfoID))
		    {
			    return;
		    }
	    }
	    
	    // 查询存档代码,章节分为对话步数和选项步数
	    int dialogIndex = 1;
	    string dialogSaveKey = "npcBranchDialogSave_" + chapterConfig.dialogId.ToString();
	    string dialogIndexSave = hme.hsystem.getKeepString(dialogSaveKey);
	    if (!string.IsNullOrEmpty(dialogIndexSave))
	    {
		    int.TryParse(dialogIndexSave, out dialogIndex);
	    }

	    var dialogEnd = hme.npcBranch.IsDialogEnd(chapterConfig.dialogId, dialogIndex);
	    // Resuming is offered only past the first step of an unfinished dialog: confirm continues
	    // at the saved step, cancel restarts at step 1, and the third handler reopens this NPC's
	    // story screen.
	    if (dialogIndex > 1 && !dialogEnd)
	    {
		    HGameUI.alert2.showAlert3(string.Empty, GTextEnum.NpcStoryRecoveDialog, GTextEnum.NpcStoryRecoveDialog_Ok,
			    GTextEnum.NpcStoryRecoveDialog_Cancel, () =>
			    {
				    HGameUI.alert2.hide();
				    HGameUI.npcStoryDialog.Open(false, chapterConfig.dialogId, dialogIndex, m_npcId, chapterConfig.id);
			    }, () =>
			    {
				    HGameUI.alert2.hide();
				    HGameUI.npcStoryDialog.Open(false, chapterConfig.dialogId, 1, m_npcId, chapterConfig.id);
			    }, () =>
			    {
				    HGameUI.npcStory.Open(false, m_npcId);
			    });
	    }
	    else
	    {
		    HGameUI.npcStoryDialog.Open(false, chapterConfig.dialogId, 1, m_npcId, chapterConfig.id);
	    }

    }

    // 打开某好感度要获得的道具
    private void BtnGift(int giftIndex)
    {
	    // Gift indexes beyond the reward list do nothing.
	    if (giftIndex >= plotConfig.favorReward.Length)
	    {
		    return;
	    }
	    //点击好感度礼物
	    if (giftIndex < m_currentFavorStep || (giftIndex == m_currentFavorStep && hasFull))
	    {
		    if (!hme.npcBranch.getHPartData().npcs.get(m_npcId)
			    .favorRewarded.contains(plotConfig.favorExp[giftIndex].key))
		    {
			    hme.npcBranch.ClaimFavorReward(plotConfig.npcId, plotConfig.favorExp[giftIndex].key,
				    flag =>
				    {
					    
					    if (flag)
					    {
						    // On a successful claim the rewards are shown, and the screen is
						    // rebuilt when that popup closes so bar and icons match the new claim
						    // state.
						    var items = RewardConfig.get(plotConfig.favorReward[giftIndex]).getShowItems();
						    HGameUI.awesomeItem.show(items);
						    HGameUI.awesomeItem.setHideOverCall((() =>
						    {
							    showOrRefresh();
						    }));
					    }
				    });
			    return;
		    }
	    }

	    //点击指定档位显示对应奖励
	    int rewardId = plotConfig.favorReward[giftIndex];
	    // The preview is always anchored to Image_gif, whichever gift was clicked.
	    OpenGiftTips(rewardId, _model.Image_gif.gameObject);
    }
    
    //显示奖励物品hover显示
    void OpenGiftTips(int rewardId, GameObject target)
    {
	    SList<ItemData> items = new SList<ItemData>();
	    RewardConfig rc = RewardConfig.get(rewardId);
	    // A missing reward config shows no tooltip.
	    if (rc != null)
	    {
		    foreach (DIntData item in rc.items)
		    {
			    items.add(me.bag.createItem(item.key, item.value));
		    }
	    }
	    else
	    {
		    return;
	    }
	    
	    // 道具排序， 材料优先排后，避免占据界面
	    items.sort((ItemData d1, ItemData d2) =>
	    {
		    GItemConfig gc1 = GItemConfig.getG(d1.id);
		    GItemConfig gc2 = GItemConfig.getG(d2.id);
		    if (gc1.showType < gc2.showType)
			    return -1;
		    return 1;
	    });
	    HGameUI.itemTips.showTips(this, items, target);
    }
    
		#region 故事简介

    //设置当前显示内容，true是简介 false是list
    private void SetSummaryOrList(bool summary)
    {
	    _model.btnDetailRoot.setActive(summary);
	    _model.btnNpcRoot.setActive(!summary);


	    _model.btnNpc.setActive(!summary);
    }    
    //简介模式下Npc点击
    private void BtnNpcDetail()
    {
	    SetSummaryOrList(false);
	    PlayListToSummaryAni();
	}

	//list模式下npc点击
	private void BtnNormal()
	{
		SetSummaryOrList(true);
		PlaySummaryToListAni();
	}

	private void BtnPlaySound()
	{
		// Nothing plays when soundId has no entry for the current tier.
		if (m_currentFavorStep >= plotConfig.soundId.Length)
		{
			return;
		}
		GMainC.audio.playSoundByID(plotConfig.soundId[m_currentFavorStep]);
	}

	//初始化显示简介界面UI相关
	private void InitUISummary()
	{
		// The template's original colour is reused for locked summary lines, and the template
		// itself is hidden so only clones appear.
		_unlockSummaryColor = _model.contentTmp.text.color;
		_model.contentTmp.setActive(false);
	}
	
	//初始化故事简介
	private void InitSummay()
	{
		_model.npc_describe_title.setString(GTextEnum.NpcStorySummayTitle);
		_model.conditionContent.setString(GTextEnum.NpcStorySummayCondition);
		_model.npc_describe.setString(plotConfig.npcDesc);
			
		// Entries are fetched as (summaryId, 1), (summaryId, 2), … until the config returns null.
		// Each is stacked downwards: unlocked entries (favor at or below the current favor) show
		// their text in white, locked ones show the unlock requirement in the template colour.
		int summaryId = plotConfig.summayId;
		int index = 1;
		float currentPadding = 0;
		float padding = 10;
		bool tweenNegativePadding = true;
		bool conditionShow = false;

		var summaryConfig = GNPCBranchSummayConfig.getG(summaryId, index);
		
		while (summaryConfig != null)
		{
			UIText tmpText = null;
			float tmpLocalPadding = padding;
			if (summaryConfig.favor <= m_currentFavor)
			{
				tmpText = GetSummayItem();
				tmpText.setString(summaryConfig.content);
				tmpText.text.color = Color.white;
			}
			else
			{
				conditionShow = true;
				// The condition header is placed once, before the first locked entry, and that
				// entry gets no extra gap. Example with padding 10 and texts 30 high: entry 1 at
				// -10 (running total 40); a 24-high header at -50 (total 74); a locked entry at
				// -74 (total 104).
				if (tweenNegativePadding)
				{
					//为了做动效，定位condition到负的字符高度
					_model.condition.transform.anchoredPosition = Vector2.down * (currentPadding + padding);
					currentPadding += _model.condition.transform.sizeDelta.y + padding;
					tmpLocalPadding = 0;
					tweenNegativePadding = false;
				}

				tmpText = GetSummayItem();
				tmpText.setString(string.Format(GTextEnum.NpcStorySummayUnLock, summaryConfig.favor));
				tmpText.text.color = _unlockSummaryColor;
			}
			
			float preferredTextHeight = tmpText.text.preferredHeight;
			tmpText.transform.sizeDelta = new Vector2(tmpText.transform.sizeDelta.x, preferredTextHeight);
			tmpText.transform.anchoredPosition = Vector2.down * (currentPadding + tmpLocalPadding);
			currentPadding += preferredTextHeight + tmpLocalPadding;
			tmpText.setActive(true);
			
			//关闭界面的时候销毁掉实例化的简介内容
			summayObjectArray.add(tmpText.gameObject);
			summaryConfig = GNPCBranchSummayConfig.getG(summaryId, ++index);
		}
		_model.condition.setActive(conditionShow);

		// The grid takes the stacked height; the scroll content adds the grid's own offset plus
		// 20.
		_model.grid.transform.sizeDelta = new Vector2(_model.grid.transform.sizeDelta.x, currentPadding);
		
		//+20是为了美化简介结束时的边距
		_model.Content.transform.sizeDelta = new Vector2(_model.Content.transform.sizeDelta.x,
			currentPadding - _model.grid.transform.anchoredPosition.y + 20);
	}

	
	private SList<GameObject> summayObjectArray = new SList<GameObject>();
	/// <summary>
	/// The caller must add the clone to summayObjectArray so onExit destroys it.
	/// </summary>
	private UIText GetSummayItem()
	{
		GameObject clone = GameObject.Instantiate<GameObject>(_model.contentTmp.gameObject);
		clone.transform.SetParent(_model.grid.transform, false);
		UIText newContent = new UIText();
		newContent.init(clone);
		return newContent;
	}
	#endregion

	#region 动效
	private void onFuncRefreshOperationsActivity1()
	{
		// Re-enables the animator whenever the player raises the NPC activity refresh event.
		_model.animator.setActive(true);
	}
	private void InitAni()
	{
		// Start positions and canvas groups are captured once in init; both transitions and
		// InitNpcInfoUI reset to them.
		_startSummaryPos = _model.summayRoot.transform.localPosition;
		_startListPos = _model.listRoot.transform.localPosition;

		_summaryCanvasGroup = _model.summayRoot.gameObject.GetComponent<CanvasGroup>();
		_listCanvasGroup = _model.listRoot.gameObject.GetComponent<CanvasGroup>();
	}
	
	private void ClearListTweener()
	{
		// Only a running sequence is killed; its OnKill handler clears the field.
		if (_listSequence != null && _listSequence.IsPlaying())
		{
			_listSequence.Kill();
		}
	}

	/// <summary>
	/// 从故事简介到章节列表过渡
	/// </summary>
	private void PlaySummaryToListAni()
	{
		// Both panels are active during the 0.3-second transition: the summary slides 200 to the
		// right and fades out while the list slides back from +200 and fades in. On completion the
		// summary is deactivated and touch is enabled.
		float tweenTime = 0.3f;
		ClearListTweener();
		_listSequence = DOTween.Sequence();
		_model.listRoot.setActive(true);
		_model.summayRoot.setActive(true);
		
		_model.listRoot.transform.localPosition = new Vector3(_startListPos.x + 200,_startListPos.y,_startListPos.z);
		_model.summayRoot.transform.localPosition = _startSummaryPos;
		
		_summaryCanvasGroup.alpha = 1;
		_listCanvasGroup.alpha = 0;
		
		_listSequence.Join(_model.summayRoot.transform.DOLocalMoveX(_startSummaryPos.x + 200,tweenTime));
		_listSequence.Join(_summaryCanvasGroup.DOFade(0,tweenTime));
		_listSequence.Join(_model.listRoot.transform.DOLocalMoveX(_startListPos.x,tweenTime));
		_listSequence.Join(_listCanvasGroup.DOFade(1,tweenTime));
		
		_listSequence.OnComplete(() =>
		{
			_model.summayRoot.setActive(false);
			SetScreenClickActive(true);
			
		});
		_listSequence.OnKill(() => {
			_listSequence = null;
		});
	}

	/// <summary>
	/// 从章节列表到故事简介过渡
	/// </summary>
	private void PlayListToSummaryAni()
	{
		// Mirror of the other transition: the list slides 200 to the right and fades out while the
		// summary slides in from +200 and fades in; the list is deactivated when it completes.
		float tweenTime = 0.3f;
		ClearListTweener();
		_listSequence = DOTween.Sequence();
		
		_model.listRoot.transform.localPosition = _startListPos;
		_model.summayRoot.transform.localPosition = new Vector3(_startSummaryPos.x + 200,_startSummaryPos.y,_startSummaryPos.z);
		
		_summaryCanvasGroup.alpha = 0;
		_listCanvasGroup.alpha = 1;
		
		_model.listRoot.setActive(true);
		_model.summayRoot.setActive(true);
		
		_listSequence.Join(_model.summayRoot.transform.DOLocalMoveX(_startSummaryPos.x,tweenTime));
		_listSequence.Join(_summaryCanvasGroup.DOFade(1,tweenTime));
		_listSequence.Join(_model.listRoot.transform.DOLocalMoveX(_startListPos.x + 200,tweenTime));
		_listSequence.Join(_listCanvasGroup.DOFade(0,tweenTime));
		_listSequence.OnComplete(() =>
		{
			_model.listRoot.setActive(false);
			SetScreenClickActive(true);
		});
		_listSequence.OnKill(() => {
			_listSequence = null;
		});
	}

	private void SetScreenClickActive(bool active)
	{
		GGameC.touch.SetBuildingAndUITouchEnable(active);
	}
	#endregion
}
