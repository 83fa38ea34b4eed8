/*
 * Runs a fishing minigame screen. A cast moves the scene down to a depth taken from the
 * hook-multiplier config, while a coroutine spawns pooled fish in depth bands. The player drags to
 * steer the hook sideways during the first timed ascent, and any fish whose box overlaps the hook
 * rect is moved onto the hook. A second ascent returns to the surface, and then the caught ids are
 * sent to the server. The reply drives a new-fish showcase and a result panel that adds score to
 * the stage slider one fish at a time, pausing for stage-reward popups. currFishStage, usingFish,
 * hookedFish and the tween update callbacks tie the phases together, so each phase must start from
 * the callback of the one before.
 */
using ShineEngine;
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using System.Collections;
using GamePlus.Analysis;
using src.hotfix.logUtils;
using TaskCoroutine;

/// <summary>
/// 钓鱼界面(class_name:HFishUI)
/// </summary>
public class HFishUI:HGameUIBase
{
	/// <summary>
	/// Read once when the screen object is created, so it keeps the player instance that existed at
	/// that moment.
	/// </summary>
	public HPlayer hme=HGameC.player;

	private UIModel_fishUI _model;

	/// <summary>
	/// Throttles the play button: OnClickPlay ignores clicks until this timer reports over, then
	/// restarts it.
	/// </summary>
	private TimePassData _clickTimePassData = TimePassData.createForOver(500);

	/// <summary>
	/// Icon path filled with the current hook multiplier, for example 3 gives the X3 icon.
	/// </summary>
	string ratString = "uiTexture/common/diaoyu_ui_icon_X{0}.png";

	/// <summary>
	/// Result-panel item widgets; index 0 is the template item from the model and more are cloned
	/// on demand in ShowResPanel.
	/// </summary>
	List<UIElement_fishResItem> upList = new List<UIElement_fishResItem>(4);

	//钩子倍率
	int currRat;

	FishingData partData;
	GFishingMainConfig mainConfig;
	/// <summary>
	/// Key passed to partData, the main and stage configs, the result-item lookups and both server
	/// requests.
	/// </summary>
	int function => efq;

	/// <summary>
	/// Stage the slider currently shows, and the highest stage in the stage config; both are set by
	/// InitCurrStage.
	/// </summary>
	int currStage;
	int maxStage;

	//当前阶段的点数
	int currStageSouce;
	//当前阶段总点数
	int currStageAllSouce;

	/// <summary>
	/// Chosen from currRat at each cast and read by the descent, spawn, ascent and countdown code
	/// for that cast.
	/// </summary>
	GFishingRateConfig rateConfig;

	Spine.Unity.BoneFollowerGraphic boneFollow;
	string followName = "gouzi";

	/// <summary>
	/// Component holding the tuning values: tween curves, delay, fish speeds, drag factor and
	/// hooked-fish lerp factors.
	/// </summary>
	FishUIMoveSet moveSet;
	/// <summary>
	/// Horizontal bounds for fish spawning, fish turnaround and hook steering, measured from the
	/// centre; set in RushFollow.
	/// </summary>
	int xMax;
	int xMin;

	/// <summary>
	/// 鱼池
	/// </summary>
	ObjectPool<FishingFish> fishPool = new ObjectPool<FishingFish>(() => { return new FishingFish(); });
	/// <summary>
	/// Fish still swimming, and fish already on the hook; both hold pool instances and are emptied
	/// back into fishPool by ClearAllFish.
	/// </summary>
	List<FishingFish> usingFish = new List<FishingFish>(20);
	List<FishingFish> hookedFish = new List<FishingFish>(8);
	/// <summary>
	/// State for one pooled fish: depth is its spawn y, and speed is the signed x step per tween
	/// update (negative means moving left). boxSize is repositioned on every hit test, offect is
	/// the scaled box offset, and targetAngle holds the facing in y and the hook spread angle in z.
	/// </summary>
	private class FishingFish
	{
		public SkeletonGraphicLoader fish;
		public int depth;
		public int id;
		public float speed;
		public Rect boxSize;
		public Vector2 offect;
		public Vector3 targetAngle;
	}
	/// <summary>
	/// Hook hit rect, reduced to 60% size on enter and re-centred on the hook at each hit test.
	/// </summary>
	Rect hookSize;
	DG.Tweening.Tween handMoveTween;

	DG.Tweening.Tween playBtnTween;

	/// <summary>
	/// Template item width, used as the final size when each result item grows in.
	/// </summary>
	float fishResSize;

	//鱼类等级
	List<FishLevel> fishLevel = new List<FishLevel>();
	/// <summary>
	/// One spawn band. Max is the numerically lower y bound and Min the higher, and count is how
	/// many fish to spawn in the band.
	/// </summary>
	public class FishLevel
	{
		public int Max;
		public int Min;
		public int count;
	}

	FishStage currFishStage;
	/// <summary>
	/// Cast phases in order: None, Downing, DowningEnd (waiting for the first drag), UpDish (timed
	/// ascent where fish can be hooked), UpTwo (return to the surface), UpSpine (reel animation,
	/// then the gain request). GainBack resets to None.
	/// </summary>
	public enum FishStage
    {
		None,
		Downing,
		DowningEnd,
		UpDish,
		UpTwo,
		UpSpine
    }

	/// <summary>
	/// Absolute y of the line root after layout; the line only stretches once the scene's anchored
	/// y goes past it, and the second ascent ends when it drops back below it.
	/// </summary>
	float initPos;

	Vector2 lineRootSize;
	Vector2 lastPos;
	Vector3 hookPos;
	float xMove;

	/// <summary>
	/// Countdown value shown during the first ascent, and the id of the interval that drives it.
	/// </summary>
	float showTime;
	int timeID;
	int tickCount;
	IntList newFish;

	long openTime;
	/// <summary>
	/// Used first as the cursor into newFish in the showcase, then reset and reused as the cursor
	/// into fishDic while result items play.
	/// </summary>
	int newShowIndex;
	Sequence resTween;
	/// <summary>
	/// Blocks closing the result panel until every result item has played.
	/// </summary>
	bool isCanClose;
	/// <summary>
	/// Ids of the hooked fish for the last gain request, in hook order; GainBack counts them into
	/// fishDic.
	/// </summary>
	IntList hookedFishID = new IntList();

	protected override UIModel createModel()
	{
		return _model = new UIModel_fishUI();
	}

	protected override void registLogics()
	{
		base.registLogics();	
	}

	/// <summary>
	/// Caught fish counts as (id, count) pairs, rebuilt by GainBack and read by the result panel.
	/// </summary>
	List<KeyValuePair<int, int>> fishDic = new List<KeyValuePair<int, int>>(4);
	/// <summary>
	/// Binds every button once, registers the first result item and the line components, and sets
	/// the pool to destroy a fish's GameObject when the pool releases it.
	/// </summary>
	protected override void init()
	{
		base.init();	
		_model.Button_close.click = this.OnClickClose;
		_model.Button_detail.click = this.OnClickDetail;
		_model.picBtn.click = OnClickPic;
		_model.addBtn.click = OnClickAdd;
		_model.dseBtn.click = OnClickDse;
		_model.rewardEnd.click = OnClickEndReward;
		_model.rewardPack.click = OnClickRewardPack;
		_model.rewardAddPack.click = OnClickAddPack;
		_model.resPanelBtn.click = OnClickResPanel;
		_model.playBtn.click = OnClickPlay;
		_model.newShowBG.click = OnClickNewFish;

		upList.Add(_model.fishResItem);

		boneFollow = _model.lineP.transform.GetComponent<Spine.Unity.BoneFollowerGraphic>();
		moveSet = _model.lineP.transform.GetComponent<FishUIMoveSet>();

		registPlayerEventListener(PlayerEvent.RECORD_CHANGE, RedPointCallback);

		fishPool.setReleaseFunc((v) => 
		{ 
			GameObject.DestroyImmediate(v.fish.gameObject);
		});
		fishResSize = _model.fishResItem.transform.rect.width;
    }
	/// <summary>
	/// Empties the widget and fish lists and the pool. The fish pool's release callback destroys
	/// each fish object.
	/// </summary>
	protected override void dispose()
	{
		base.dispose();
		upList.Clear();
		usingFish.Clear();
		hookedFish.Clear();
		fishPool.clear();
	}
    /// <summary>
    /// Upper limit for the cast depth in GetAllDepth; upMaxCount is how many result items fit in
    /// the upper row.
    /// </summary>
    int maxDepth = 7300;
	int upMaxCount = 4;
	/// <summary>
	/// Rebuilds all per-visit state in dependency order. The multiplier comes first because
	/// RushMidRat reads costs. The stage comes before the slider because RushSlider uses the stage
	/// values. RushFollow resets the line and hook before any cast.
	/// </summary>
	protected override void onEnter()
	{
		base.onEnter();
		// The open_type event value is 0 when the screen is shown with exactly one argument, and 1
		// otherwise.
		int type = _showArgs.Length == 1 ? 0 : 1;
		//界面打开
		EventTracker.Instance().Add("open_type", type).LogEventThinkData("fish_open");
		HGameUI.commonColumn.ChangeToCurrency(11, 1, GameData.currency.Fishing);
		mainConfig = GFishingMainConfig.getG(function);
		partData = hme.fishing.getHPartData().funcMap[function];
		_model.resPanel.setActive(false);
		_model.mask.setActive(false);
		_model.newShowUI.setActive(false);
		InitTime();
		// The saved multiplier from the last visit; zero or negative values fall back to 1.
		currRat = HGameC.playerSave.getStringNum("lastFishRat");
		if (currRat <= 0)
		{
			currRat = 1;
		}
		RushMidRat();
		InitCurrStage();
		RushSlider(false);
		RushReward();
		RushFollow();
		RushRed();

		hookSize = _model.hook.transform.rect;
		// Shrinks the hook hit rect to 60% of the hook image size in both axes.
		hookSize.size *= 0.6f;

		_model.playBtn.transform.localScale = Vector3.one;
		// Endless pulse of the play button between scale 1 and 0.95 over 1 s each way; onExit
		// kills it.
		playBtnTween = _model.playBtn.transform.DOScale(0.95f, 1f).SetLoops(-1, LoopType.Yoyo);
		_model.leftTime.setString("");
	}

    /// <summary>
    /// Returns every fish to the pool so the next visit starts with empty lists.
    /// </summary>
    protected override void onExit()
    {
		base.onExit();
		ClearAllFish();
		playBtnTween.Kill();
	}

    void InitTime()
	{
		initTime(TimeNameType.FishingActivityEnd, _model.node_time.gameObject.transform);
	}


    protected override void onActivityEnd()
    {
        hide();
    }

    /// <summary>
    /// Finds the stage to display by walking the stages in ascending order. It subtracts the
    /// needScore of each stage that was reached and claimed, and stops at the first stage that is
    /// not reached, reached but unclaimed, or the last. Example: needScores 100, 200, 300, score
    /// 250, stage 1 claimed. Stage 1 is claimed, so the stage score becomes 150. Stage 2 is reached
    /// (250 &gt;= 200) but unclaimed, so the walk stops there, showing stage 2 at 150/200.
    /// </summary>
    void InitCurrStage()
    {
		List<GFishingStageConfig> list = new List<GFishingStageConfig>(20);
		foreach (GFishingStageConfig config in GFishingStageConfig.getGDic())
        {
			list.Add(config);
        }
		list.Sort((a, b) => { return a.stage.CompareTo(b.stage); });
		currStage = 1;
		maxStage = list[list.Count - 1].stage;
		currStageSouce = partData.score;
		currStageAllSouce =list[0].needScore;
		for (int i = 0; i < list.Count; i++)
        {
			currStage = list[i].stage;
			currStageAllSouce = list[i].needScore;
			if (partData.score < list[i].needScore)
            {
				break;
            }
			else if (partData.score >= list[i].needScore && !partData.stageRewards.contains(currStage))
            {
				break;
            }
			else if (currStage == maxStage)
            {
				break;
            }
			else
            {
				currStageSouce -= list[i].needScore;
			}
        }
		GFishingStageConfig stageConfig = GFishingStageConfig.getG(function,currStage);
		// On the last stage with its reward already claimed, the opened chest animation loops
		// instead of the idle one.
		if(maxStage==currStage&& partData.stageRewards.contains(currStage))
        {
			_model.rewardFly.PlayAnim(stageConfig.rewardIcon + "_open1", true);
		}
		else
        {
			_model.rewardFly.PlayAnim(stageConfig.rewardIcon + "_idle", true);
		}
    }

	/// <summary>
	/// The fill is the stage score over the stage goal, for example 150/200 gives 0.75. When
	/// animated and the stage has just filled, the slider first goes to full showing goal/goal,
	/// then drops to the real ratio. CheckReward runs on every call, so any slider refresh can send
	/// the claim request.
	/// </summary>
	void RushSlider(bool isAnim=false)
    {
		float rat = (float)currStageSouce / (float)currStageAllSouce;
		_model.sldierCount.setString(string.Format("{0}/{1}", currStageSouce, currStageAllSouce));
		if (isAnim)
		{
			if (IsNewReward())
            {
				_model.sldierCount.setString(string.Format("{0}/{1}", currStageAllSouce, currStageAllSouce));
				_model.slider.SetManualValue(1f, true, () =>
				{
					_model.sldierCount.setString(string.Format("{0}/{1}", currStageSouce, currStageAllSouce));
					_model.slider.SetManualValue(rat, true);
				});
            }
            else
            {
				_model.slider.SetManualValue(rat, true);
			}
		}
        else
        {
			_model.slider.image.fillAmount=rat;
		}
		CheckReward();
    }

	void CheckReward()
    {
		if (IsNewReward())
        {
			ShowReward();
		}
    }

	/// <summary>
	/// A reward is due when the stage score has reached its goal and that stage is not in
	/// stageRewards yet.
	/// </summary>
	bool IsNewReward()
    {
		return currStageSouce >= currStageAllSouce && !partData.stageRewards.contains(currStage);
	}

	/// <summary>
	/// Sends the claim only when online. StageRewardBack is public and plays the chest sequence
	/// with the resulting reward ids.
	/// </summary>
	void ShowReward()
    {
		if (!HGameC.player.hsystem.checkOnline(true))
		{
			return;
		}
		FishingGotStageRewardRequest.create(function).send();
	}

	/// <summary>
	/// The log reads reward[0], so the list needs at least one entry. The chest is moved under the
	/// mask keeping its world position, so it can fly to the centre above other UI. Its parent,
	/// position and scale are saved so the popup's close callback can put it back before
	/// OnRewardBack resumes the result chain.
	/// </summary>
	public void StageRewardBack(IntList reward)
    {
		EventTracker.Instance().Add("box_stage_id", currStage).Add("reward_id", reward[0]).Add("reward_array", ItemLogUtils.GetItemArrayByReward(reward[0])).LogEventThinkData("get_stage_reward");
		_model.mask.setActive(true);
		Transform parent = _model.rewardFly.transform.parent;
		UISkeletonGraphic flyObj = _model.rewardFly;
		Vector3 localScale = flyObj.transform.localScale;
		Vector3 localPos = flyObj.transform.localPosition;
		flyObj.transform.SetParent(_model.mask.transform, true);
		Sequence seq=DOTween.Sequence();
		seq.AppendInterval(0.5f);
		// Over 0.5 s the chest scales to 0.7 and moves to x 0, y -100 in the mask's space; the
		// three tweens run together because the last two are joined.
		seq.Append(flyObj.transform.DOScale(0.7f, 0.5f).SetEase(Ease.OutCubic).SetAutoKill(true));
		seq.Join(flyObj.transform.DOLocalMoveX(0, 0.5f).SetEase(Ease.Linear).SetAutoKill(true));
		seq.Join(flyObj.transform.DOLocalMoveY(-100, 0.5f).SetEase(Ease.OutCubic).SetAutoKill(true));
		GFishingStageConfig config = GFishingStageConfig.getG(function, currStage);
		seq.AppendCallback(() => { flyObj.PlayAnim(config.rewardIcon + "_open"); });
		seq.AppendInterval(1f);
		// Show items from every reward id are merged into one popup.
		SList<ItemData> data = new SList<ItemData>();
		for(int i=0;i<reward.Count;i++)
        {
			data.addAll(RewardConfig.get(reward[i]).getShowItems());
		}
		seq.AppendCallback(() => 
		{
			HGameUI.awesomeItem.show(data);
			HGameUI.awesomeItem.setHideOverCall(()=> 
			{
				flyObj.transform.SetParent(parent,false);
				flyObj.transform.localPosition = localPos;
				flyObj.transform.localScale = localScale;
				_model.mask.gameObject.SetActive(false);
				OnRewardBack();
				_model.mask.setActive(false);
			});
		});
    }

	/// <summary>
	/// Refreshes the multiplier icon and cost text for currRat, and greys the minus button at 1 and
	/// the plus button at the last cost entry.
	/// </summary>
	void RushMidRat()
    {
		DIntData config = mainConfig.costs[currRat - 1];
		_model.rat.load(string.Format(ratString, currRat));
		_model.dseCount.setString("X" + config.value.ToString());
		GGameUtils.setGrayButton(_model.dseBtn, currRat==1, currRat!=1);
		GGameUtils.setGrayButton(_model.addBtn, currRat==mainConfig.costs.Length, currRat!=mainConfig.costs.Length);
	}

	/// <summary>
	/// The guide event and rod sound fire before any check. Then the online check, the 500 throttle
	/// and the currency check run in that order; without enough currency for the current cost, the
	/// exchange screen opens instead of a cast.
	/// </summary>
	void OnClickPlay()
    {
		GameC.guide.triggerEvent(GuideEventType.FishClickPlay);
		PlaySoundByID(SoundType.FISH_ROD);
		DIntData data = mainConfig.costs[currRat - 1];
        if (!HGameC.player.hsystem.checkOnline(true))
        {
			return;
        }
        if (!_clickTimePassData.isOver())
        {
            return;
        }
		_clickTimePassData.reStart();
		if (!hme.role.hasCurrency(GameData.currency.Fishing, data.value))
		{
			HGameUI.fishExchange.show();
			return;
		}
		PlayAnim();
	}

	void OnClickDse()
    {
		if (currRat <= 1)
		{
			return;
		}
		currRat--;
		RushMidRat();
	}

	void OnClickAdd()
    {
		if (currRat >= mainConfig.costs.Length)
		{
			return;
		}
		currRat++;
		RushMidRat();
	}

	void OnClickEndReward()
    {
		HGameUI.fishStage.show();
    }
	/// <summary>
	/// Shows the two gift buttons from the fishing data. Outside the tutorial, each gift auto-opens
	/// once, tracked by a saved flag. When the normal gift opens, the return defers the add-gift
	/// popup to a later call, such as closing the result panel.
	/// </summary>
	void RushReward()
    {
		bool isNormal = hme.fishing.IsShowNoramlGift();
		_model.rewardPack.setActive(isNormal);
		bool isAdd = hme.fishing.IsShowAddGift();
		_model.rewardAddPack.setActive(isAdd);
		if (!HGameC.tutorial.IsGuide)
        {
			if (isNormal && !HGameC.playerSave.getBool("FishNoramlGift"))
            {
				HGameUI.fishReward.show(true);
				HGameC.playerSave.setBool("FishNoramlGift", true);
				return;
			}
			if (isAdd && !HGameC.playerSave.getBool("FishAddGift"))
			{
				HGameUI.fishReward.show(false);
				HGameC.playerSave.setBool("FishAddGift", true);
			}
		}
    }

	void OnClickRewardPack()
    {
		HGameUI.fishReward.show(true);
    }

	void OnClickAddPack()
    {
		HGameUI.fishReward.show(false);
    }

	void OnClickClose()
	{
		hide();
	}
	
	void OnClickDetail()
	{
		HGameUI.activityImageHelp.ShowTips(GTextEnum.Help_title, "", 997, true);
	}

	void OnClickPic()
    {
		HGameUI.fishPic.show();
    }

	public void OnClickBuy()
    {
		HGameUI.fishExchange.show();
	}

	/// <summary>
	/// Puts the screen back to its idle pre-cast layout: line length 0, line and hook centred,
	/// scene at its origin, fisher idle, drag off, top UI shown, and stage None.
	/// </summary>
	void RushFollow()
    {
		boneFollow.enabled = true;
		boneFollow.SetBone(followName);
		Vector2 size = _model.lineP.transform.sizeDelta;
		size.y = 0;
		_model.lineP.transform.sizeDelta = size;
		Vector3 pos = _model.line.transform.localPosition;
		pos.x = 0;
		_model.line.transform.localPosition = pos;
		pos = _model.hook.transform.localPosition;
		pos.x = 0;
		_model.hook.transform.localPosition = pos;
		_model.bgMove.transform.localPosition = Vector3.zero;
		_model.fishmain.PlayAnim("idle");

		// initPos and the x bounds are read 200 ms later. Until then, RushLine, RushLineAngle,
		// FishMove and CreatFish use the previous values. Example: a scene width of 1000 gives
		// xMax 450 and xMin -450.
		setTimeOut(() => {
			initPos = Mathf.Abs(_model.lineP.transform.localPosition.y);

			xMax = (int)(_model.bgMove.transform.rect.width * 0.9f / 2f);
			xMin = xMax * -1;
		}, 200);
        _model.drag.setActive(false);
		_model.up.setActive(true);
		_model.mainUI.setActive(true);
		SetUITweenByGroupToPos(_model, UIModelTweenGroupKey.PosUp, true);
		currFishStage = FishStage.None;
	}

	/// <summary>
	/// Starts a cast. The top UI tweens away, and rateConfig is fixed for this cast from currRat.
	/// The hook tween group is then re-configured for the descent, with DownTick on every update
	/// and MoveEnd on completion, while fish spawn in a coroutine.
	/// </summary>
	void PlayAnim()
    {
		currFishStage = FishStage.Downing;
		PlayUITweenByGroup(_model, UIModelTweenGroupKey.PosUp, () => 
		{
			_model.up.setActive(false);
			_model.mainUI.setActive(false);
		},false,true);

		rateConfig = GFishingRateConfig.getG(currRat);
		_model.fishmain.PlayAnim("shuaigan", false, () => { _model.fishmain.PlayAnim("idle"); });
		HashSet<DoTweenBase> tweens = GetAllUITweenByGroup(_model, UIModelTweenGroupKey.UpDownMoveHook);
		DoTweenAnchoredPosition tween = null;
		// Keeps the last tween in the group; the casts below assume it is a
		// DoTweenAnchoredPosition.
		foreach (DoTweenBase tweenBase in tweens)
		{
			tween = (DoTweenAnchoredPosition)tweenBase;
		}
		tween.delayTime = moveSet.time;
		tween.animationCurve = moveSet.animationCurveDown;
		tween.duration = rateConfig.downTime;
		tween.startPosition = Vector3.zero;
        // The descent ends at the depth from GetAllDepth, which includes the per-round bonus and
        // the cap.
        tween.endPosition = Vector3.up * GetAllDepth(rateConfig.depth); ;
        PlayUITweenByGroup(_model, UIModelTweenGroupKey.UpDownMoveHook, MoveEnd,false,true);
		tween.GetCurrTweener().OnUpdate(() => { DownTick(); });

		//生成鱼类
		usingFish.Clear();
		hookedFish.Clear();
		TaskManager.CreateTask(CreatFish(),null);
	}

	void DownTick()
    {
		RushLine();
		FishMove();
	}

	/// <summary>
	/// Stretches the line root by how far the scene's anchored y has passed initPos; at or below
	/// initPos the length is left unchanged.
	/// </summary>
	void RushLine()
    {
		float posY = _model.bgMove.transform.anchoredPosition.y;
		if (posY > initPos)
		{
			float lenth = posY - initPos;
			lineRootSize = _model.lineP.transform.sizeDelta;
			lineRootSize.y = lenth;
			_model.lineP.transform.sizeDelta = lineRootSize;
		}
	}

	/// <summary>
	/// Spawns one fish per coroutine step. Fish are spread over 200-unit bands starting 400 above
	/// the cast depth, and their count is split evenly with the remainder going to the top bands.
	/// Example: depth 2000 and a first-ascent travel of 1000 give 5 bands, the first spanning -1650
	/// to -1350. Twelve fish give 2 each, plus 1 for each of the first two bands. Each band is
	/// widened by 50 on both sides, so neighbouring bands overlap.
	/// </summary>
	IEnumerator CreatFish()
    {
		int disMax = this.GetAllDepth(rateConfig.depth);
		int creatSize = (int)(rateConfig.upOneSpeed * rateConfig.upOneTime);

		//鱼类数量
		int count = Random.Range(rateConfig.fishCount[0], rateConfig.fishCount[1]);
		Ctrl.localLog("creat fish 数量" + count.ToString());
		// Groups fish ids by rarity. Every rarity present in the config gets a list, but an id is
		// only added once the player's round count reaches its minimum, so a list can be empty.
		Dictionary<int, List<int>> fishData = new Dictionary<int, List<int>>(4);
		foreach (GFishingFishConfig config in GFishingFishConfig.getGDic())
        {
			List<int> ids = null;
			if(!fishData.TryGetValue(config.rare, out ids))
            {
				ids = new List<int>();
				fishData.Add(config.rare, ids);
            }
			if(partData.fishingNum >= config.minimum)
            {
				ids.Add(config.id);
            }
        }
		int max;
		//等级深度
		max = -disMax + 400;
		int levelCount = creatSize / 200;
		// fishLevel only grows and is reused across casts; only its first levelCount entries are
		// reset and used here.
		int addLevelCount = levelCount - fishLevel.Count;
        for (int i = 0; i < addLevelCount; i++)
        {
			fishLevel.Add(new FishLevel());
        }
		//每层数量
		int creatEach = count / levelCount;
		int min = max;
		for (int i = 0; i < levelCount; i++)
        {
			fishLevel[i].Max = min;
			fishLevel[i].Min = min + 200;
			min += 200;
			fishLevel[i].count = creatEach;
			fishLevel[i].Max -= 50;
			fishLevel[i].Min += 50;
		}
		int yushu = count % levelCount;
		for (int i = 0; i < yushu; i++)
        {
			fishLevel[i].count++;
        }
		//生成鱼
		Dictionary<int, int> logeData = new Dictionary<int, int>();
		for (int i = 0; i < levelCount; i++)
        {
			FishLevel level = fishLevel[i];
			for (int j = 0; j < level.count; j++)
            {
				int id = GetFishID(rateConfig, fishData);
				// A zero id means no rarity with available fish was found, so nothing spawns for
				// that slot.
				if (id > 0)
                {
					if (logeData.ContainsKey(id))
                    {
                        logeData[id] = logeData[id] + 1;
                    }else
                    {
                        logeData.Add(id, 1);
                    }
					FishingFish fish = fishPool.getOne();
					// A pooled fish keeps its object between casts, so a new one is cloned from
					// the template only the first time.
					if(fish.fish==null)
                    {
						GameObject obj = GameObject.Instantiate(_model.fishBase.gameObject, _model.fishPool.transform);
						fish.fish = obj.GetComponent<SkeletonGraphicLoader>();
					}
					fish.id = id;
					GFishingFishConfig config = GFishingFishConfig.getG(GameData.function.Fishing, id);
					fish.fish.transform.localScale = Vector3.one * config.scale;
					fish.fish.gameObject.SetActive(true);
					// When the skeleton finishes loading, it runs the swim loop at normal speed,
					// even if SetFishStop froze the other fish.
					fish.fish.setOverFunc(() => { fish.fish.skeletonGraphic.timeScale = 1; fish.fish.skeletonGraphic.AnimationState.SetAnimation(0, "swim", true); });
					fish.fish.load(config.spine);
					fish.depth = UnityEngine.Random.Range(level.Max, level.Min);
					int xStart = Random.Range(xMin, xMax); ;
					fish.fish.transform.localPosition = new Vector3(xStart, fish.depth);
					// Picks a random facing. Unrotated fish move left with a negative speed;
					// rotated 180 degrees, they move right with a positive speed. targetAngle.y
					// records this facing for when the fish is hooked.
					int lr = UnityEngine.Random.Range(0, 2);
                    fish.targetAngle = default;
					if (lr == 0)
                    {
						fish.fish.transform.localRotation = Quaternion.Euler(Vector3.zero);
						fish.speed = -1 * Random.Range(moveSet.moveSpeedMin, moveSet.moveSpeedMax);
						fish.targetAngle.y = 0;
					}
					else
					{
						fish.fish.transform.localRotation = Quaternion.Euler(Vector3.up * 180);
						fish.speed = Random.Range(moveSet.moveSpeedMin, moveSet.moveSpeedMax);
						fish.targetAngle.y = 180;
					}
					// The hit box size and offset are both multiplied by the fish's config scale;
					// the box is repositioned at each hit test.
					fish.boxSize = new Rect(0, 0, config.boxSize[0] * config.scale, config.boxSize[1] * config.scale);
					fish.offect =new Vector2 (config.boxOffect[0], config.boxOffect[1])*config.scale;
					usingFish.Add(fish);
					yield return null;
				}
            }
        }
		string log = "";
		foreach (KeyValuePair<int,int> keyValue in logeData)
		{
			log += "id = " + keyValue.Key.ToString() + " count=" + keyValue.Value.ToString() + "\n";
		}
		Ctrl.localLog(log);
	}

	/// <summary>
	/// This is a weighted pick over fishShowRat, and the result is a 1-based rarity. Example:
	/// weights 60, 30, 10 and a roll of 70: 60 is not above 70, leaving 10; 30 is above 10, so
	/// rarity 2.
	/// </summary>
	public int GetFishID(GFishingRateConfig config, Dictionary<int, List<int>> fish)
    {
		int all = 0;
		for (int i = 0; i < config.fishShowRat.Length; i++)
		{
			all += config.fishShowRat[i];
		}
		int ratCount = UnityEngine.Random.Range(0, all);
		int index = 0;
        for (int i = 0; i < config.fishShowRat.Length; i++)
        {
			if(config.fishShowRat[i] > ratCount)
            {
				index=i+1;
				break;
			}
            else
            {
				ratCount -= config.fishShowRat[i];
			}
		}
		return RandomFish(fish, index);
    }

	/// <summary>
	/// If the picked rarity has no available ids, it steps down one rarity at a time. When the
	/// index reaches a rarity that is not in the dictionary, it returns 0. Otherwise it returns a
	/// uniformly random id from that rarity's list.
	/// </summary>
	int RandomFish(Dictionary<int, List<int>> fish,int index)
    {
		if (!fish.TryGetValue(index, out List<int> ids))
		{
			return 0;
		}
		if(ids.Count==0)
        {
			index--;
			return RandomFish(fish,index);
		}
		index = UnityEngine.Random.Range(0, ids.Count);
		return ids[index];
	}

	/// <summary>
	/// The descent is over. It shows the drag area and a circular hook highlight placed at the hook
	/// in mainUI space, 20 units higher. A hint hand starts 200 left and 100 below that point and
	/// sweeps 400 to the right and back every second. It also wires the drag handlers and freezes
	/// fish animation.
	/// </summary>
	void MoveEnd()
    {
		currFishStage = FishStage.DowningEnd;
		_model.drag.setActive(true);
		_model.hookMask.setActive(true);
		Vector3 pos = _model.mainUI.transform.InverseTransformPoint(_model.hook.transform.position);
		pos.z = 164f;
		pos.y += 20;
		((UnityEngine.UI.Graphic)_model.hookMask.image).material.SetVector("_circleInfo", pos);
		pos.x = pos.x - 200f;
		pos.y = pos.y - 100f;
		_model.hand.transform.localPosition = pos;
		if (handMoveTween != null)
		{
			handMoveTween.Kill(false);
		}
		handMoveTween=_model.hand.transform.DOLocalMoveX(pos.x + 400f, 1f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
		_model.hookMake.setString(GTextEnum.Fish_main_tips);
		DragBehaviour uIDrag = _model.drag.transform.GetComponent<DragBehaviour>();
		uIDrag.onDragStart = OnDragStart;
		uIDrag.onDrag = DrageCallBack;
		SetFishStop(true);
	}

	/// <summary>
	/// The first drag in DowningEnd starts the ascent; later drag starts only reset the reference
	/// point.
	/// </summary>
	void OnDragStart(Vector2 pos)
    {
		lastPos = pos;
		if (currFishStage == FishStage.DowningEnd)
		{
			MoveingUp();
		}
	}

	/// <summary>
	/// Moves the hook by part of the finger's horizontal delta. Example: hook x 100, finger moved
	/// 40, handSpped 0.5 gives a target of 120.
	/// </summary>
	void DrageCallBack(Vector2 dete, Vector2 pos)
    {
		float xMove = pos.x - lastPos.x;
		lastPos = pos;
		hookPos = _model.hook.transform.localPosition;
		RushLineAngle(Mathf.Lerp(hookPos.x, hookPos.x + xMove, moveSet.handSpped));
	}

	/// <summary>
	/// Targets outside xMin to xMax are dropped rather than clamped, so the hook stays where it
	/// was. The line rotates by its angle from straight up, using the line's absolute y. Example: x
	/// 100 and y -100 give 45 degrees, positive because x is positive.
	/// </summary>
	void RushLineAngle(float x)
    {
		if (x < xMin)
		{
			return;
		}
		if (x > xMax)
		{
			return;
		}
		hookPos = _model.hook.transform.localPosition;
		hookPos.x = x;
		_model.hook.transform.localPosition = hookPos;
		hookPos = _model.line.transform.localPosition;
		hookPos.x = x;
		_model.line.transform.localPosition = hookPos;
		hookPos.y = Mathf.Abs(hookPos.y);
		float angle = Vector2.Angle(hookPos, Vector2.up);
		_model.line.transform.localRotation = Quaternion.Euler(Vector3.forward * (hookPos.x>0?angle:-1*angle));
	}

	/// <summary>
	/// Moves every free fish by its speed on each tween update, so speed is per update rather than
	/// per second. At either bound the fish reverses and turns to face the new direction; the
	/// speed-sign checks stop it flipping again while it is still outside.
	/// </summary>
	void FishMove()
    {
		for (int i = 0; i < usingFish.Count; i++)
		{
			FishingFish fish = usingFish[i];
			Vector3 pos = fish.fish.transform.localPosition;
			pos.x += fish.speed;
			fish.fish.transform.localPosition = pos;
			if (pos.x < xMin && fish.speed < 0)
            {
				fish.speed *= -1;
				fish.fish.transform.localRotation = Quaternion.Euler(Vector3.up * 180);
				fish.targetAngle.y = 180;
            }
			if (pos.x > xMax && fish.speed > 0)
            {
				fish.speed *= -1;
				fish.fish.transform.localRotation = Quaternion.Euler(Vector3.zero);
				fish.targetAngle.y = 0;
            }
		}
    }

	/// <summary>
	/// Sets the skeleton time scale of every free fish to 0 to freeze it or 1 to resume.
	/// </summary>
	void SetFishStop(bool isStop)
    {
		//list中所有刷新
		for (int i = 0; i < usingFish.Count; i++)
		{
			usingFish[i].fish.skeletonGraphic.timeScale = isStop ? 0 : 1;
		}
	}
	/// <summary>
	/// Starts the timed first ascent. The hook tween is reused to go from the cast depth up by
	/// upOneSpeed times upOneTime, with hit tests on every update and UpOneEnd on completion. Fish
	/// animation resumes and the countdown starts.
	/// </summary>
	void MoveingUp()
    {
		currFishStage = FishStage.UpDish;
		_model.hookMask.setActive(false);
		HashSet<DoTweenBase> tweens = GetAllUITweenByGroup(_model, UIModelTweenGroupKey.UpDownMoveHook);
		DoTweenAnchoredPosition tween = null;
		foreach (DoTweenBase tweenBase in tweens)
		{
			tween = (DoTweenAnchoredPosition)tweenBase;
		}
		tween.delayTime = 0f;
		tween.animationCurve = moveSet.animationCurveUp;
		tween.duration = rateConfig.upOneTime;
		int y = GetAllDepth(rateConfig.depth);
        Vector3 startPos = Vector3.up * (y);
		tween.startPosition = startPos;
		tween.endPosition = startPos - Vector3.up * (int)(rateConfig.upOneSpeed * rateConfig.upOneTime);
		PlayUITweenByGroup(_model, UIModelTweenGroupKey.UpDownMoveHook, UpOneEnd,false,true);
		tween.GetCurrTweener().OnUpdate(() => { UpOneTick(); });
		SetFishStop(false);
		RushIntTime();
	}

	/// <summary>
	/// The countdown starts 0.2 below upOneTime and loses 0.11 every 100 ms, so it reaches zero
	/// before the tween ends. Example: upOneTime 5 shows 4.8 and clears itself on the 44th tick.
	/// </summary>
	void RushIntTime()
    {
		showTime = rateConfig.upOneTime - 0.2f;
		_model.leftTime.setString(System.Math.Round(showTime, 1).ToString());
		timeID = setInterval((int d) =>
		{
			showTime -= 0.11f;
			if (showTime <= 0)
			{
				clearInterval(timeID);
				_model.leftTime.setString("");
				return;
			}
			_model.leftTime.setString(System.Math.Round(showTime, 1).ToString());
		}, 100);
    }

	void UpOneTick()
    {
		RushLine();
		FishMove();
		CheckHookFish();
		HookedFishTick();
	}

	/// <summary>
	/// Tests hits only in UpDish, so fish are hooked only during the first ascent even though
	/// UpTwoTick calls this too. Both rects are in the fish container's space. A fish's x offset is
	/// added when it moves left and subtracted when it moves right, and its y offset is always
	/// subtracted. At most one fish is hooked per call, because the method returns after removing
	/// it.
	/// </summary>
	void CheckHookFish()
    {
		if (currFishStage != FishStage.UpDish)
		{
			return;
		}
		if (tickCount >= 1)
		{
			tickCount++;
			return;
		}

		Vector3 center = _model.fishPool.transform.InverseTransformPoint(_model.hook.transform.position);
		hookSize.Set(center.x - hookSize.width / 2, center.y - hookSize.height / 2, hookSize.width, hookSize.height);
		for (int i = 0; i < usingFish.Count; i++)
		{
			FishingFish fish = usingFish[i];
			Vector3 pos = fish.fish.transform.localPosition;
			if (fish.speed < 0)
			{
				fish.boxSize.Set(pos.x+fish.offect.x - fish.boxSize.width / 2, pos.y-fish.offect.y-fish.boxSize.height / 2, fish.boxSize.width, fish.boxSize.height);
			}
			else
            {
				fish.boxSize.Set(pos.x - fish.offect.x - fish.boxSize.width / 2, pos.y - fish.offect.y - fish.boxSize.height / 2, fish.boxSize.width, fish.boxSize.height);
			}
			if (fish.boxSize.Overlaps(hookSize))
			{
				PlaySoundByID(SoundType.FISH_EAT);
				CaculateFish(center.x > fish.boxSize.x, usingFish[i]);
				usingFish.RemoveAt(i);
				return;
			}
		}
	}

	/// <summary>
	/// isFirst puts the fish at the front of the hook list. The z angles are then spread from -120.
	/// With an even count n the step is 40/n, so two fish get -100 and -80. With an odd count the
	/// step is 40/(n+1), so one fish gets -100 and three get -110, -100 and -90. The fish is moved
	/// under the hook keeping its world position, so HookedFishTick can pull it in smoothly.
	/// </summary>
	void CaculateFish(bool isFirst,FishingFish fish)
    {
		if (isFirst)
		{
			hookedFish.Insert(0, fish);
		}
		else
        {
			hookedFish.Add(fish);
		}
		if (hookedFish.Count % 2 == 0)
        {
			float angleStart = -120f;
			float joinAngle = 40f / hookedFish.Count;
			for (int i = 0; i < hookedFish.Count; i++)
			{
				angleStart += joinAngle;
				hookedFish[i].targetAngle.z = angleStart;
			}

		}
        else
        {
			float angleStart = -120f;
			float joinAngle = 40f / (hookedFish.Count + 1);
			for (int i = 0; i < hookedFish.Count; i++)
			{
				angleStart += joinAngle;
				hookedFish[i].targetAngle.z = angleStart;
			}
		}
		fish.fish.transform.SetParent(_model.hookFish.transform,true);
	}

	/// <summary>
	/// Each update moves every hooked fish a fraction of the way to the hook's origin and its
	/// target rotation, using the lerp factors from moveSet.
	/// </summary>
	void HookedFishTick()
    {
		for (int i = 0; i < hookedFish.Count; i++)
		{
			hookedFish[i].fish.transform.localPosition = Vector3.Lerp(hookedFish[i].fish.transform.localPosition, Vector3.zero, moveSet.fishHookSpeedM);
			hookedFish[i].fish.transform.localRotation = Quaternion.Lerp(hookedFish[i].fish.transform.localRotation, Quaternion.Euler(hookedFish[i].targetAngle), moveSet.fishHookSpeedQ);
		}
	}

	/// <summary>
	/// The first ascent has ended. It stops the countdown, input and hint hand, and tops the catch
	/// up to fishMin with fish id 9. The tween then returns the scene from its current position to
	/// zero. There is no completion callback because CheckEnd detects the surface.
	/// </summary>
	void UpOneEnd()
    {
		clearInterval(timeID);
		_model.leftTime.setString("");
		PlaySoundByID(SoundType.FISH_MAX);
		_model.drag.setActive(false);
		currFishStage = FishStage.UpTwo;
		if (handMoveTween != null)
		{
			handMoveTween.Kill(false);
		}
		//什么都没钓到
		if (hookedFish.Count < rateConfig.fishMin)
		{
			AddFish(rateConfig.fishMin - hookedFish.Count);
		}

		HashSet<DoTweenBase> tweens = GetAllUITweenByGroup(_model, UIModelTweenGroupKey.UpDownMoveHook);
		DoTweenAnchoredPosition tween = null;
		foreach (DoTweenBase tweenBase in tweens)
		{
			tween = (DoTweenAnchoredPosition)tweenBase;
		}
		tween.delayTime = 0f;
		tween.animationCurve = moveSet.animationCurveUpTwo;
		tween.duration = rateConfig.upTwoTime;
		tween.startPosition = _model.bgMove.transform.anchoredPosition;
		tween.endPosition = Vector3.zero;
		PlayUITweenByGroup(_model, UIModelTweenGroupKey.UpDownMoveHook, null, false, true);
		tween.GetCurrTweener().OnUpdate(() => { UpTwoTick(); });
	}

	void UpTwoTick()
    {
		RushLine();
		FishMove();
		CheckHookFish();
		CheckEnd();
		HookedFishTick();
	}

	/// <summary>
	/// In UpTwo, the hook moves 10% of the way back to centre on each update. Once the scene's y
	/// drops below initPos, the stage becomes UpSpine, so this only fires once. The line is
	/// centred, the reel animation plays and GetFish runs after 1000 ms.
	/// </summary>
	void CheckEnd()
    {
		if (currFishStage == FishStage.UpTwo)
        {
			RushLineAngle(Mathf.Lerp(_model.hook.transform.localPosition.x, 0f, 0.1f));
		}
		if (_model.bgMove.transform.anchoredPosition.y < initPos && currFishStage == FishStage.UpTwo)
        {
			currFishStage = FishStage.UpSpine;
			RushLineAngle(0);
			_model.fishmain.PlayAnim("shougan", false, () => { _model.fishmain.PlayAnim("idle"); });
			setTimeOut(GetFish,1000);
        }
	}

	/// <summary>
	/// Adds fallback fish straight onto the hook. A new object is created under the hook, while a
	/// pooled one is moved there by CaculateFish keeping its world position.
	/// </summary>
	void AddFish(int count)
    {
		if (count > 0)
		{
			for (int i = 0; i < count; i++)
			{
				int id = 9;
				FishingFish fish = fishPool.getOne();
				if (fish.fish == null)
				{
					GameObject obj = GameObject.Instantiate(_model.fishBase.gameObject, _model.hookFish.transform);
					fish.fish = obj.GetComponent<SkeletonGraphicLoader>();
				}
				fish.id = id;
				GFishingFishConfig config = GFishingFishConfig.getG(GameData.function.Fishing, id);
				fish.fish.transform.localScale = Vector3.one * config.scale;
				fish.fish.gameObject.SetActive(true);
				fish.fish.setOverFunc(() => { fish.fish.skeletonGraphic.timeScale = 1; fish.fish.skeletonGraphic.AnimationState.SetAnimation(0, "swim", true); });
				fish.fish.load(config.spine);
				fish.fish.transform.localPosition= Vector3.zero;
				fish.targetAngle = Vector3.zero;
				CaculateFish(false, fish);
			}
		}
	}

	/// <summary>
	/// Deactivates all fish and returns them to the pool. Hooked fish are first moved back under
	/// the fish container, so later casts find every pooled object there.
	/// </summary>
	void ClearAllFish()
    {
		for (int i = 0; i < usingFish.Count; i++)
		{
			usingFish[i].fish.gameObject.SetActive(false);
			fishPool.back(usingFish[i]);
		}
		usingFish.Clear();
		for (int i = 0; i < hookedFish.Count; i++)
        {
			hookedFish[i].fish.transform.SetParent(_model.fishPool.transform, false);
			hookedFish[i].fish.gameObject.SetActive(false);
			fishPool.back(hookedFish[i]);
		}
		hookedFish.Clear();
	}

	/// <summary>
	/// Offline, it takes the failure path of GainBack, which resets the screen. Otherwise it
	/// records the hooked ids in hook order, sends the gain request and returns all fish to the
	/// pool.
	/// </summary>
	public void GetFish()
    {
		if (!HGameC.player.hsystem.checkOnline(true))
		{
			GainBack(false,null);
			return;
		}
		hookedFishID = new IntList();
		for(int i=0;i< hookedFish.Count; i++)
        {
			hookedFishID.add(hookedFish[i].id);
		}
		FishingGainRequest.create(function, currRat, hookedFishID).send();
		ClearAllFish();
	}

	/// <summary>
	/// On success, it counts the ids from the last request. A repeated id is removed and re-added,
	/// so it moves to the end. Example: ids 5, 7, 5 give (7,1), (5,2). Any new fish are showcased
	/// before the result panel. On failure, the whole idle screen is rebuilt. Either way the stage
	/// goes back to None.
	/// </summary>
	public void GainBack(bool isSuccess,IntList newFish)
    {
		if (isSuccess)
		{
			fishDic.Clear();
			for (int i = 0; i < hookedFishID.Count; i++)
			{
				int index = fishDic.FindIndex((v) => { return v.Key == hookedFishID[i]; });
				if (index >= 0)
				{
					KeyValuePair<int, int> pair = fishDic[index];
					fishDic.RemoveAt(index);
					fishDic.Add(new KeyValuePair<int, int>(hookedFishID[i], pair.Value + 1));
				}
				else
                {
					fishDic.Add(new KeyValuePair<int, int>(hookedFishID[i], 1));
				}
            }
			this.newFish = newFish;
			if (newFish.Count > 0)
            {
				newShowIndex = 0;
				ShowNewPanel();
            }
            else
            {
				ShowResPanel();
            }

			// 组装活跃鱼数据
			List<KeyValuePair<int, int>> fishCols = new List<KeyValuePair<int, int>>();
			foreach (GFishingFishConfig config in GFishingFishConfig.getGDic())
			{
				fishCols.Add(new KeyValuePair<int, int>(config.id, partData.collection.contains(config.id) ? 1 : 0));
			}
			fishCols.Sort((v1, v2) =>
			{
				GFishingFishConfig a = GFishingFishConfig.getG(GameData.function.Fishing, v1.Key);
				GFishingFishConfig b = GFishingFishConfig.getG(GameData.function.Fishing, v2.Key);
				if (a.group != b.group)
					return a.group.CompareTo(b.group);
				else
					return a.id.CompareTo(b.id);
			});

			EventTracker.Instance().Add("function_id", (int)GameData.function.Fishing).Add("fish_round", partData.fishingNum).Add("fishhook_use", mainConfig.costs[currRat-1].value).Add("fish_num", hookedFishID.Count).Add("reward_id", ItemLogUtils.GetItemArrayByReward(fishDic)).Add("activated_fish_num", ItemLogUtils.GetItemArrayByReward(fishCols)).Add("remain_fishhook", hme.role.getCurrency(GameData.currency.Fishing)).LogEventThinkData("fish_finish");
		}else
        {
			ClearAllFish();
			RushMidRat();
			InitCurrStage();
			RushSlider(false);
			RushReward();
			RushFollow();

		}
		currFishStage = FishStage.None;
	}

    #region resShow 

    /// <summary>
    /// Shows the new fish at newShowIndex, scaling its icon and the new badge in, and recording the
    /// open time. Once the cursor passes the end, the showcase hides and the result panel opens.
    /// </summary>
    void ShowNewPanel()
    {
		_model.newShowUI.setActive(true);
		if (newShowIndex < newFish.Count)
		{
			int id = newFish[newShowIndex];
			GFishingFishConfig config = GFishingFishConfig.getG(GameData.function.Fishing, id);
			_model.newShowItem.icon.load(config.spine);
			_model.newShowItem.icon.transform.localScale = Vector3.zero;
			// The icon is shifted by the negated end offset times the end scale, so its box
			// centres on the item.
			_model.newShowItem.icon.transform.localPosition = new Vector3(config.endBoxOffect[0], config.endBoxOffect[1]) *-1 * config.endScale;
			_model.newShowItem.icon.transform.DOScale(config.endScale, 0.3f).SetEase(Ease.OutBack);
			_model.newImage.transform.localScale = Vector3.zero;
			_model.newImage.transform.DOScale(2f, 0.3f).SetEase(Ease.OutBack);
			openTime = DateControl.getTimeMillis();
		}else
        {
			_model.newShowUI.setActive(false);
			ShowResPanel();
		}
    }

	/// <summary>
	/// Clicks within 500 ms of an icon appearing are ignored, so a fast tap cannot skip a fish.
	/// </summary>
	void OnClickNewFish()
    {
        if(DateControl.getTimeMillis() - openTime < 500)
        {
			return;
        }
		newShowIndex++;
		ShowNewPanel();
	}

	/// <summary>
	/// Clones enough result items for every caught id. Items at index upMaxCount and above go to
	/// the lower row, and the upper row moves up by 101 when both rows are used. Every item starts
	/// hidden at zero size and scale, and PlaySpine reveals them one by one from index 0. The top
	/// UI is restored and the open time is recorded for the close guard.
	/// </summary>
	void ShowResPanel()
    {
		isCanClose = false;
		PlaySoundByID(SoundType.FISH_FINISH);
		_model.resPanel.gameObject.SetActive(true);
		int sizeMax = fishDic.Count;
		int currListMax = upList.Count;
		if (currListMax < sizeMax)
		{
			for (int i = 0; i < sizeMax - currListMax; i++)
			{
				GameObject obj = null;
				if((currListMax+i) >=upMaxCount)
                {
					obj = GameObject.Instantiate(_model.fishResItem.gameObject, _model.resPanelDown.transform);
				}
				else
                {
					obj = GameObject.Instantiate(_model.fishResItem.gameObject, _model.resPanelUp.transform);
				}

				UIElement_fishResItem elemente = new UIElement_fishResItem();
				elemente.init(obj);
				upList.Add(elemente);
			}
		}
		for (int i = 0; i < upList.Count; i++)
		{
			upList[i].setActive(false);
			if (i < fishDic.Count)
			{
				GFishingFishConfig config = GFishingFishConfig.getG(function, fishDic[i].Key);
				upList[i].icon.load(config.spine);
				upList[i].icon.transform.localScale = Vector3.one * config.endScale;
				upList[i].count.setString("+" + config.score);
				upList[i].newImage.setActive(newFish.contains(fishDic[i].Key));
				upList[i].icon.transform.localPosition = new Vector3(config.endBoxOffect[0], config.endBoxOffect[1]) * -1 * config.endScale;
				upList[i].transform.sizeDelta = Vector2.zero;
				upList[i].root.transform.localScale = Vector3.zero;
			}
		}
		_model.resPanelUp.transform.localPosition= fishDic.Count > upMaxCount? new Vector3(0, 101, 0):Vector3.zero;
		newShowIndex = 0;
		PlaySpine(newShowIndex);
		_model.up.setActive(true);
		_model.mainUI.setActive(true);
		SetUITweenByGroupToPos(_model, UIModelTweenGroupKey.PosUp, true);
		openTime = DateControl.getTimeMillis();
	}

	/// <summary>
	/// Reveals the result item at index. After a 0.1 s wait it adds the fish score once, then once
	/// more for each extra copy with a pulse, refreshing the slider each time. The slider refresh
	/// may send a stage claim. newShowIndex advances after the first score, and the chain continues
	/// from the completion callback. When the cursor reaches fishDic.Count, closing is allowed and
	/// the guide event fires.
	/// </summary>
	void PlaySpine(int index)
    {
		if (newShowIndex >= fishDic.Count)
		{
			isCanClose = true;
			GameC.guide.triggerEvent(GuideEventType.FishingResShow);
			return;
		}
		resTween = DOTween.Sequence();
		KeyValuePair<int,int> pair = fishDic[index];
		UIElement_fishResItem trans = upList[index];
		GFishingFishConfig config = GFishingFishConfig.getG(GameData.function.Fishing, pair.Key);
		trans.gameObject.SetActive(true);
		resTween.AppendInterval(0.1f);
		resTween.AppendCallback(() =>
		{
			trans.count.setString(config.score + " x 1");
			currStageSouce += config.score;
			RushSlider(true);
		});
		resTween.Append(trans.transform.DOSizeDelta(Vector2.one * fishResSize, 0.2f).SetEase(Ease.OutCubic));
		resTween.Join(trans.root.transform.DOScale(Vector3.one, 0.1f).SetEase(Ease.OutCubic));
		resTween.AppendCallback(() => { newShowIndex++; });
		if (pair.Value > 1)
        {
			for (int i = 1; i < pair.Value; i++)
			{
				int scouceIndex = i;
				resTween.Append(trans.center.transform.DOScale(1.4f, 0.15f).SetEase(Ease.InQuint));
				resTween.AppendCallback(() =>
				{
					trans.count.setString(config.score + " x " + (scouceIndex + 1));
					currStageSouce += config.score;
					RushSlider(true);
				});
				resTween.Append(trans.center.transform.DOScale(1f, 0.1f).SetEase(Ease.InQuint));
				resTween.AppendInterval(0.05f);
			}
		}
		resTween.onComplete = () =>
		{
			// The chain pauses when a stage fills up, unless it is the final stage already
			// claimed. The claim request follows from RushSlider, and OnRewardBack resumes it with
			// PlaySpine(newShowIndex) once the reward popup closes.
			if (currStageSouce >= currStageAllSouce && (currStage != maxStage || !partData.stageRewards.contains(currStage)))
			{
				return;
			}
			PlaySpine(newShowIndex);
		};
	}

	/// <summary>
	/// Called after a stage reward popup closes. It recomputes the stage from partData. If the
	/// stage moved on, the displayed overflow carries over. Example: 230/200 on a stage that has
	/// just been claimed becomes 30 on the next stage. The slider is redrawn without animation and
	/// the result chain resumes.
	/// </summary>
	void OnRewardBack()
    {
		int currSource = currStageSouce;
		int currAllSource = currStageAllSouce;
		int value = currStage;
		InitCurrStage();
		if (value != currStage)
        {
			currStageSouce = currSource - currAllSource;
        }
		RushSlider();
		PlaySpine(newShowIndex);
	}

	/// <summary>
	/// Closing needs every result item to have played and 1000 ms since the panel opened; it then
	/// re-runs RushReward, which may auto-open a gift.
	/// </summary>
	void OnClickResPanel()
    {
        if (!isCanClose)
        {
			return;
        }
		if (DateControl.getTimeMillis() - openTime < 1000)
		{
			return;
		}
		_model.resPanel.gameObject.SetActive(false);
		GameC.guide.triggerEvent(GuideEventType.FishingResClick);
		RushReward();
	}
    #endregion
    public override bool ShowOwnColumn()
    {
		HGameUI.commonColumn.ChangeToCurrency(11, 1, GameData.currency.Fishing);
		return true;
	}

    void RushRed()
    {
		_model.picBtnRed.setActive(hme.fishing.IsGetPicReward());
    }

    /// <summary>
    /// The event payload is cast to int. Only the fish-picture reward code refreshes the picture
    /// button's red dot.
    /// </summary>
    void RedPointCallback(object obj)
    {
		int num = (int)obj;
		if (num == RedPointConst.HAVE_FISH_PICTURE_REWARD)
        {
			HGameC.redPoint.has(RedPointConst.HAVE_FISH_PICTURE_REWARD);
			RushRed();
		}
    }
    /// <summary>
    /// Other code can only start fishing actions when neither panel is showing and no cast is
    /// running.
    /// </summary>
    public bool IsCanClick()
    {
        if (_model.newShowUI.gameObject.activeSelf)
        {
			return false;
        }
        if (_model.resPanel.gameObject.activeSelf)
        {
			return false;
        }
		return currFishStage == FishStage.None;
    }

	/// <summary>
	/// Adds everyDepthAdd for every round already fished and caps the result at maxDepth. Example:
	/// 3000 + 20 rounds x 50 = 4000; anything above 7300 becomes 7300.
	/// </summary>
	public int GetAllDepth(int configDepth)
    {
		configDepth += partData.fishingNum * mainConfig.everyDepthAdd;
		if (configDepth > maxDepth)
        {
			configDepth= maxDepth;
        }
		return configDepth;
    }
	public override bool escHide()
	{
		return true;
	}

}
