/*
 * Drives the screen for entering a level of a sub-game chapter track: it lays out level points,
 * places the player marker, scrolls the track and shows a chapter progress bar with reward gifts.
 * init collects point views from the "pageView_" and "point" children, and onEnter reads the
 * function id and calls SetData. SetData compares the level saved on the last visit with the level
 * to show now, then chooses between a static layout and an animated one. The animated path queues
 * StepTool chains, one for the first-step (test) chapter in ExecuteCollect and one for later
 * chapters in ExecuteChapter. These chains play collect, door, dialog, progress, reward-sack and
 * scene-transition effects in order, with screen touch disabled while each effect runs. Shared
 * state includes _curShowLevel, _curShowLevels, _levelShowOffset, _curLevelPointIndex and the gift
 * list, which is cleared on exit and on a chapter switch.
 */
using System;
using DG.Tweening;
using ShineEngine;
using UnityEngine;
using TriPeaks.Card;
using System.Collections.Generic;
using Hotfix.subGame;
using UnityEngine.UI;

public class HSubGameEnterLevelUI:HGameUIBase
{
	private UIModel_subGameEnterLevelUI _model;
	private int _functionId;
	private GSubGameMainConfig _mainConfig;
	/// <summary>
	/// One timer gates both the join button and gift clicks, so an accepted click on either blocks
	/// the other until isOver is true again.
	/// </summary>
	private TimePassData _clickTimePassData = TimePassData.createForOver(1000);
	/// <summary>
	/// Captured once in init; RefreshShowLevel keeps this height and only changes the width of the
	/// scroll content.
	/// </summary>
	private Vector2 _startContentSize;
	/// <summary>
	/// Null when the screen was opened from the main game; otherwise it holds node pass rewards,
	/// and being non-null lets ExecuteChapter queue the reward-sack step.
	/// </summary>
	private SList<ItemData> _itemDatas;

	/// <summary>
	/// Zero-based list filled in hierarchy order, while each view's Index and _curLevelPointIndex
	/// count from 1, so lookups subtract 1.
	/// </summary>
	private SList<SubGamePointItemView> _pointItems;
	//起点Offset
	private float _endPointViewOffset = 400;
	//右边点位list
	private List<int> _curShowLevels = new List<int>();
	//CacheShowLevel
	private int _curShowLevel;
	//PreShowLevel
	private int _curRealLevel;
	//登录预存level
	private int _levelCache;
	/// <summary>
	/// Set to the first level of _curShowLevels minus 1 and subtracted to get chapter-relative
	/// numbers; with a first level of 21 the offset is 20 and level 25 shows as 5.
	/// </summary>
	private int _levelShowOffset;
	private readonly SList<GiftItemData> _giftItemDatas = new SList<GiftItemData>();
	//当前显示List
	private List<SubGamePointItemData> _showLevelData = new List<SubGamePointItemData>();
	/// <summary>
	/// Set when the saved level's chapter is older than the shown one, so the old chapter's track
	/// is shown first and the switch is animated.
	/// </summary>
	private bool _isEndChaper;
	/// <summary>
	/// Set when the saved level lies in chapter 1 while the shown level is in a later chapter; this
	/// adds the open-door and scene-transition steps.
	/// </summary>
	private bool _isEndTest;
	//每一页的关卡数量
	private int _onePagePointCount;
	//流水线节点索引
	private int _curLevelPointIndex;

	public HPlayer hme = HGameC.player;

	private float _leftOffset = 400f;
	private float _leftViewOffset = 112f;
	/// <summary>
	/// Static, taken from the first page's rect width in init and passed to every point item when
	/// it is created.
	/// </summary>
	public static float PageWight = 0;
	private Vector2 _screenSize;
	private Vector2 _rightPlayerOffset = new Vector2(100, 30);
	private Vector2 _leftPlayerOffset = new Vector2(100, -30);
	/// <summary>
	/// Shared by PlayCollectItemAni and PlayOpenDoorAni; ClearCollectTweener kills a running one
	/// before a new sequence is stored here.
	/// </summary>
	private Sequence _collectSequenece;
	private StepTool _collectStepTool;
	private long _selfShowScore;
	//礼包要延迟出现
	private const int ShowGiftEffect = 200;
	//开门后延时
	private const int ShowGiftDelay = 100;
	/// <summary>
	/// The fly tween of the progress bar lasts (flyScoreCount - 1) times this; ExecuteChapter
	/// passes 10, giving 0.27 seconds.
	/// </summary>
	private const float FLY_SCORE_INTERVAL = 0.03f;
	//礼包依次出现间隔
	private const int ShowGiftInterval = 150;
	//礼包动效执行时间
	private const int ShowGiftFadeTime = 150;
	//关卡结束播放移动动画时长
	public const float BeatBossDuration = 0.8f;
	private SList<int> _stageRewards = new SList<int>();

	//切章节步骤工具
	private StepTool _chapterStepTool;

	/// <summary>
	/// Step ids run in declaration order by ExecuteCollect; OpenDoor and SceneTranslate are only
	/// added when _isEndTest is set.
	/// </summary>
	private enum CollectState
	{
		CollectItemMove = 1,//收集动画(含下落)
		CollectNumChange,//收集数量变化
		TestEndDialog,//测试关弹窗
		OpenDoor,//开门切换背景
		SceneTranslate,//场景切换特效
	}

	/// <summary>
	/// Step ids for ExecuteChapter; NodeReward and NextChapter are added only when their conditions
	/// hold, after Progress.
	/// </summary>
	private enum ChapterState
	{
		Progress=0,
		NodeReward=1,
		NextChapter=2,
	}

	/// <summary>
	/// One entry per chapter node reward; integral is the reward's level minus _levelShowOffset,
	/// the same scale as the progress text.
	/// </summary>
	private class GiftItemData
	{
		public int index;
		public int level;
		public int integral;
		public int rewardId;
		public bool isReward;
		public bool canReward;
		public bool maxReward;
		public UIElement_klondikeScoreGift element;
	}

	/// <summary>
	/// Set in InitSack; OnOpenNodeSack scales the sack from zero back up to this value.
	/// </summary>
	private Vector3 _sackStartScale;
	protected override UIModel createModel()
	{
		return _model=new UIModel_subGameEnterLevelUI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void init()
	{
		base.init();
		
		registPlayerEventListener(SubGameEvent.CloseSubGameAwesomeItem, OnAwesomeItemClose);
		registPlayerEventListener(SubGameEvent.EnterSubGameLevel, OnMiniGameEnterLevel);
		_model.Button_close.click=onButtonCloseClick;
		_model.Button_help.click=onButtonHelpClick;
		_model.Button_join.click=onButtonJoinClick;
		
		_pointItems = new SList<SubGamePointItemView>();
		// GetComponentsInChildren includes the content transform itself and all descendants, so
		// the name prefixes alone pick the pages and their points.
		RectTransform[] rectTransforms = _model.content.transform.GetComponentsInChildren<RectTransform>();
		//搜索pageview节点
		List<RectTransform> pageRects=new List<RectTransform>();
		for(int i=0;i<rectTransforms.Length;i++)
		{
			var item = rectTransforms[i];
			if (item.name.StartsWith("pageView_"))
			{
				pageRects.Add(item);
			}
		}
		// Point numbers run from 1 across all pages in hierarchy order, so the second page
		// continues after the last point of the first.
		int pointIndex = 1;
		int pageIndex = 1;
		// Assumes at least one page exists; all pages are taken to share the first page's width.
		PageWight = pageRects[0].rect.width;
		for (int i = 0; i < pageRects.Count; i++)
		{
			RectTransform[] transforms = pageRects[i].transform.GetComponentsInChildren<RectTransform>();
			for (int j = 0; j < transforms.Length; j++)
			{
				if (transforms[j].name.StartsWith("point"))
				{
					_pointItems.add(CreatePointItem(transforms[j],pageIndex,pointIndex));
					pointIndex++;
				}
			}
			pageIndex++;
		}
		
		_screenSize = _model.transform.rect.size;
		// Integer division, so 30 points over 3 pages gives 10; RefreshShowLevel uses it for the
		// last-page case.
		_onePagePointCount = _pointItems.Count / pageRects.Count;
		_startContentSize=_model.content.transform.sizeDelta;
		
		InitSack();
	}


	public override bool escHide()
	{
		return true;
	}

	protected override void dispose()
	{
		base.dispose();
	}

	protected override void onEnter()
	{
		base.onEnter();
		// If the first argument is missing or not an int, _functionId keeps its value from the
		// previous show.
		if (_showArgs != null && _showArgs.Length > 0 &&  _showArgs[0] is int)
		{
			_functionId = (int)_showArgs[0];
		}

		// Without a positive function id there is no config to read, so the screen leaves through
		// QuitSubGame instead of drawing.
		if (_functionId <= 0)
		{
			Close();
			return;
		}
		_model.sack.setActive(false);
		_model.doorEffect.setActive(false);
		bool hasReward = false;
		// Coming from the main game hides the close button and skips the reward check; otherwise
		// pass rewards are fetched and NodeRewardReceive's result decides whether SetData
		// animates.
		if (Singleton<GameStateMachine>.Instance.PreState ==(int) GameState.MainGame)
		{
			_model.Button_close.setActive(false);
			_itemDatas = null;
		}
		else
		{
			_model.Button_close.setActive(true);
			_itemDatas = hme.subGame.CheckNodePassRewards(_functionId);
			if (_itemDatas != null)
			{
				hasReward = hme.subGame.NodeRewardReceive(_functionId);
			}
		}
		SetData(hasReward);
	}

	public void Close()
	{
		// hide is passed as the callback, so the screen stays open until QuitSubGame calls it.
		hme.subGame.QuitSubGame(hide);
	}

	protected override void onExit()
	{
		base.onExit();
		// Dropping the tool means the next ExecuteCollect builds a fresh chain rather than adding
		// steps to an old one.
		_collectStepTool = null;
		// Gift clones are destroyed so RefreshIntegral recreates them on the next show.
		DestroyGifts();
	}

	private void onButtonCloseClick()
	{
		Close();
	}

	private void onButtonHelpClick()
	{
		HGameUI.activityImageHelp.ShowTips(GTextEnum.Help_title, "", _functionId);
	}

	private void OnAwesomeItemClose()
	{
		// Redraws the bar for the last completed level with no fly animation; playAnim is true, so
		// recreated gifts fade in.
		RefreshIntegral(_curRealLevel-1, 0, null, true);
	}

	private void onButtonJoinClick()
	{
		if (!_clickTimePassData.isOver())
			return;

		_clickTimePassData.reStart();
		// The lock check runs after the timer restarts, so a click on a locked level still blocks
		// clicks until the timer is over again.
		if (!hme.subGame.CheckLevelIsUnlock(_functionId,_curRealLevel))
		{
			HGameUI.getTips().showText(hme.subGame.CheckLevelLockTips(_functionId, _curRealLevel));
			return;
		}
		EnterLevel();
	}

	private void OnMiniGameEnterLevel()
	{
		// Event-driven entry that skips both the click timer and the lock check.
		EnterLevel();
	}

	//主线数据初始化
	public void SetData(bool hasReward)
	{
		var subGameConfig = GSubGameMainConfig.getG(_functionId);
		_mainConfig = subGameConfig;
		
		_model.Text.setString(GTextEnum.ThreeClear_start);
		_model.Text_title.setText(subGameConfig.joinShowTitleName);

		// Level saved at the end of the previous SetData, or 0 when none was saved; comparing it
		// with the shown level decides whether there is progress to animate.
		_levelCache =(int)hme.hsystem.getKeepLong(SubGameUtil.GetLevelPointDefine(_functionId));
		_curRealLevel = hme.subGame.getCurLevel(_functionId);
		//结算了但是章节还没领奖的时候...
		var isEnd = hme.subGame.CheckIsLevelEnd(_functionId);
		// After the final level is settled the real level is one past the last, so the display
		// stays on the last level; for example a real level of 31 shows 30.
		_curShowLevel = isEnd ? _curRealLevel - 1 : _curRealLevel;
		hme.subGame.SetCurLevels(_functionId, _curShowLevel, _curShowLevels);
		_isEndChaper = false;
		_isEndTest = false;
		var onceResultState =(int)hme.hsystem.getKeepLong(SubGameUtil.GetAllFinishDefine(_functionId));
		// Parsed as (!hasReward && (cache is 0 or equal to the shown level)) || finish flag is 1,
		// so a set finish flag always forces the static layout.
		if (hasReward ==false&&(_levelCache == 0 || _levelCache == _curShowLevel)||onceResultState == 1)
		{
			_levelShowOffset = _curShowLevels[0] - 1;
			//不用切章
			RefreshShowLevel(false, isEnd);
			RefreshUnlockText();
			if (onceResultState == 1 && !isEnd)
			{
				//清除结束缓存
				HGameC.player.hsystem.saveKeepStringOffLine(SubGameUtil.GetAllFinishDefine(_functionId), 0);
			}
		}
		else
		{
			//处理切首次章节的情况
			if (CheckIsNeedChangeFirstStep())
			{
				hme.subGame.SetCurLevels(_functionId, _levelCache, _curShowLevels);
				_curShowLevel = _levelCache;
				_isEndTest = true;
			}
			else if (CheckIsNeedChangeChapter())
			{
				hme.subGame.SetCurLevels(_functionId,_levelCache, _curShowLevels);
				_curShowLevel = _levelCache;
				_isEndChaper = true;
			}
			else
			{
				RefreshUnlockText();
			}
			
			// With a cache of 5 and a shown level of 6 in the same chapter, neither chapter check
			// matches and the track animates the player from point 5 to 6.
			_levelShowOffset = _curShowLevels[0] - 1;
			RefreshShowLevel(true, isEnd);
		}

		//实际上也相当于设置了缓存cur...
		HGameC.player.hsystem.saveKeepStringOffLine(SubGameUtil.GetLevelPointDefine(_functionId), _curShowLevel);
		_model.Image_bg.load(subGameConfig.joinShowBg);
		RefreshEnterJointShow();
	}

	/// <summary>
	/// True when the saved level is in chapter 1 and the shown level is in a later chapter; this
	/// drives the test-chapter exit animation.
	/// </summary>
	private bool CheckIsNeedChangeFirstStep()
	{
		var curShowLevelConfig = GSubGameLevelConfig.getG(_functionId, _curShowLevel);
		var levelCacheConfig = GSubGameLevelConfig.getG(_functionId, _levelCache);
		if (curShowLevelConfig != null && levelCacheConfig.chapter == 1 && curShowLevelConfig.chapter > 1)
			return true;
		return false;
	}
	private bool CheckIsNeedChangeChapter()
	{
		var curShowLevelConfig = GSubGameLevelConfig.getG(_functionId, _curShowLevel);
		var levelCacheConfig = GSubGameLevelConfig.getG(_functionId, _levelCache);
		// A shown level with no config is treated as a chapter change.
		if (curShowLevelConfig == null)
			return true;
		else
		{
			if (curShowLevelConfig.chapter > levelCacheConfig.chapter)
			{
				return true;
			}

			return false;
		}
	}

	/// <summary>
	/// When all levels are done only the end text shows; a locked level keeps the button visible
	/// but grey, and clicking it shows the lock tip.
	/// </summary>
	private void RefreshEnterJointShow()
	{
		_model.Button_join.setActive(false);
		_model.Text_levelEnd.setActive(false);
		if (hme.subGame.CheckIsLevelEnd(_functionId))
		{
			_model.Text_levelEnd.setActive(true);
			_model.Text_levelEnd.setString(GTextEnum.Videogame_common_desc1);
			return;
		}
		if (!hme.subGame.CheckLevelIsUnlock(_functionId,_curRealLevel))
		{
			_model.Button_join.setActive(true);
			//开始按钮置灰
			GGameUtils.setGrayButton(_model.Button_join, true, true);
		}
		else
		{
			_model.Button_join.setActive(true);
			GGameUtils.setGrayButton(_model.Button_join, false, true);
		}
	}

	private void RefreshUnlockText()
	{
		_model.Text_levelLock.setActive(false);
		if (!hme.subGame.CheckLevelIsUnlock(_functionId, _curRealLevel))
		{
			_model.Text_levelLock.setActive(true);
			_model.Text_levelLock.setString(hme.subGame.CheckLevelLockTips(_functionId, _curRealLevel));
		}
	}

	private void EnterLevel()
	{
		// Starts the shown level, not _curRealLevel; the screen hides only when EnterGameInner
		// returns true.
		if (hme.subGame.EnterGameInner(_functionId, _curShowLevel))
		{
			Ctrl.log("startGame curLevel:" + _curShowLevel+" functionId:"+_functionId);
			hide();
		}
	}
	
	private void ClearCollectTweener()
	{
		if (_collectSequenece != null && _collectSequenece.IsPlaying())
		{
			// Kill(false) does not complete the tween, so OnComplete callbacks on the killed
			// sequence are not run.
			_collectSequenece.Kill(false);
		}
	}

	private void ExecuteCollect()
	{
		// Collect effects apply only while the shown level is in the first-step chapter.
		if (!hme.subGame.CheckLevelIsFirstStep(_functionId, _curShowLevel))
		{
			return;
		}

		if (_collectStepTool == null)
		{
			_collectStepTool = new StepTool();
		}

		_collectStepTool.addStep((int) CollectState.CollectItemMove, () =>
		{
			PlayCollectItemAni(()=>
			{
				_collectStepTool.completeStep((int) CollectState.CollectItemMove);
			});
		});
		_collectStepTool.addNext((int) CollectState.CollectNumChange, () =>
		{
			SetScreenClickActive(false);
			RefreshCollect(_curRealLevel-1);
			PlayDoorAnim(_curRealLevel - 1);
			// The number step waits 1000 if the real level is still in the first step, and 2500
			// otherwise, before re-enabling touch and moving on.
			var time = hme.subGame.CheckLevelIsFirstStep(_functionId, _curRealLevel) ? 1000 : 2500;
			setTimeOut(()=>
			{
				SetScreenClickActive(true);
				_collectStepTool.completeStep((int) CollectState.CollectNumChange);
			},time);
		});

		_collectStepTool.addNext((int) CollectState.TestEndDialog, CheckAndPlayTestEndDialog);

		if (_isEndTest)
		{
			//开流水线门
			_collectStepTool.addNext((int) CollectState.OpenDoor, () =>
			{
				PlayOpenDoorAni(()=>
				{
					_collectStepTool.completeStep((int) CollectState.OpenDoor);
				});
			});
			
			//场景切换
			_collectStepTool.addNext((int) CollectState.SceneTranslate, () =>
			{
				PostEffectData postEffectData = new PostEffectData(UIControl.getUICamera(), true);
				SetScreenClickActive(false);
				ExecuteSceneTranslate(postEffectData, () =>
				{
					//loading 时执行切关数据
					_collectStepTool.completeStep((int) CollectState.SceneTranslate);

					// When the step finishes, the real level is saved as the cache, the screen
					// hides and the post effect is closed.
					hme.subGame.FinishCampaignStep(() =>
					{
						SetScreenClickActive(true);
						HGameC.player.hsystem.saveKeepStringOffLine(SubGameUtil.GetLevelPointDefine(_functionId), hme.subGame.getCurLevel(_functionId));
						hide();
						postEffectData?.setClose.Invoke(null);
					});
				}, null);
			});
		}

		// Starts the chain; each step runs only after the previous one calls completeStep.
		_collectStepTool.checkStep();
	}

	/// <summary>
	/// loadCall is wrapped as the effect's loadingAction and callback as its finishing callback;
	/// either may be null.
	/// </summary>
	private void ExecuteSceneTranslate(PostEffectData postEffectData, Action loadCall, Action callback)
	{
		postEffectData.loadingAction = () =>
		{
			loadCall?.Invoke();
		};
		postEffectData.callback = () =>
		{
			callback?.Invoke();
		};
			
		Singleton<PostEffectManager>.Instance.PlayEffect(3, postEffectData);
	}

	/// <summary>
	/// Shows "level/total" for the first-step chapter, for example level 3 of 10 levels gives
	/// "3/10"; the root stays hidden in other chapters.
	/// </summary>
	private void RefreshCollect(int level)
	{
		_model.collectRoot.setActive(false);
		if (!hme.subGame.CheckLevelIsFirstStep(_functionId, _curShowLevel))
		{
			return;
		}
		_model.collectRoot.setActive(true);
		_model.Text_collect.setString(level + "/" + _curShowLevels.Count);
	}
	
	private void PlayDoorAnim(int level)
	{
		if (!hme.subGame.CheckLevelIsFirstStep(_functionId, _curShowLevel))
		{
			return;
		}
		//设置当前门状态
		var animName = string.Format("1-{0}", level);
		var levelConfig = GSubGameLevelConfig.getG(_functionId, level);
		if (levelConfig != null)
		{
			 animName = levelConfig.animName;
		}
		_model.Spine_door.skeleton.AnimationState.SetAnimation(0, animName, false);
	}

	private void CheckAndPlayTestEndDialog()
	{
		//开启新章节后弹出教程.
		var pointIndex = _isEndTest ?  _curShowLevel: _curShowLevel - 1;
		var curLevelConfig = GSubGameLevelConfig.getG(_functionId, pointIndex);
		if (curLevelConfig == null)
		{
			// A missing level config is logged but the step still completes, so the chain goes on.
			_collectStepTool.completeStep((int) CollectState.TestEndDialog);
			Ctrl.errorLog(string.Format("{0} 没有关卡 {1}",_functionId,pointIndex));
			return;
		}

		if (curLevelConfig.testTriggerDialog > 0)
		{
			var trigger = curLevelConfig.testTriggerDialog;
			HGameUI.novice.showDialog(trigger, null, null, false);
			// The step completes only when the novice dialog closes.
			HGameUI.novice.setHideOverCallByType(() =>
			{
				_collectStepTool.completeStep((int) CollectState.TestEndDialog);
			});
		}
		else
		{
			_collectStepTool.completeStep((int) CollectState.TestEndDialog);
		}
	}

	private void PlayOpenDoorAni(Action callback)
	{
		SetScreenClickActive(false);
		ClearCollectTweener();
		_collectSequenece = DOTween.Sequence();
		// The door moves to the door effect's position over 0.5 seconds; the timeout below waits
		// the same 500 before playing the open animation.
		_collectSequenece.Append(_model.Spine_door.transform.DOMove(_model.doorEffect.transform.position, 0.5f));
		//变大
		setTimeOut(() =>
		{
			_model.Spine_door.transform.localScale = Vector3.one;
			_model.Spine_door.skeleton.AnimationState.SetAnimation(0, "open", false);
			_model.doorEffect.setActive(false);
			// Turning the effect off and then on again restarts it.
			_model.doorEffect.setActive(true);
			//开门动效结束回调
			setTimeOut(() =>
			{
				SetScreenClickActive(true);
				callback?.Invoke();
				_collectSequenece.OnKill(() =>
				{
					_collectSequenece = null;
				});
			}, 1200);
		}, 500);
	}

	private void SetScreenClickActive(bool active)
	{
		// Touch is locked for buildings and UI together; each effect that disables it re-enables
		// it in its completion callback.
		GGameC.touch.SetBuildingAndUITouchEnable(active);
	}
	private void PlayCollectItemAni(Action callback)
	{
		SetScreenClickActive(false);
		//当之前重新选择流水线时
		var pointItemView = _pointItems[_isEndTest ? _curLevelPointIndex - 1 : Math.Max((_curLevelPointIndex - 1) - 1, 0)];
		pointItemView.SetCollectItemActive(true);
		RectTransform sourceObj = pointItemView.GetCollectItem();
		ClearCollectTweener();
		var sortingCanvas = sourceObj.GetComponent<Canvas>();
		if (sortingCanvas == null)
		{
			// A temporary Canvas with override sorting 103 draws the flying item above the track;
			// it is destroyed when the flight completes.
			sortingCanvas = sourceObj.gameObject.AddComponent<Canvas>();
		}

		sortingCanvas.overrideSorting = true;
		sortingCanvas.sortingOrder = 103;
		_collectSequenece = DOTween.Sequence();
		// Both tweens start 0.6 seconds into the sequence and run 0.5 seconds, moving the item to
		// the collect node and resizing it to the collect image.
		_collectSequenece.Insert(0.6f, sourceObj.DOMove(_model.Node_collect.transform.position, 0.5f));
		_collectSequenece.Insert(0.6f, sourceObj.DOSizeDelta(_model.Image_collect.transform.sizeDelta, 0.5f));
		_collectSequenece.OnComplete(() =>
		{
			if (sortingCanvas != null)
			{
				UnityEngine.Object.Destroy(sortingCanvas);
			}
			pointItemView.SetCollectItemActive(false);
			SetScreenClickActive(true);
			callback?.Invoke();
		});
		_collectSequenece.OnKill(() =>
		{
			_collectSequenece = null;
		});
	}
	

	private SubGamePointItemView CreatePointItem(RectTransform transform,int pageIndex,int index)
	{
		UIElement_subGameNodePointView view = new UIElement_subGameNodePointView();
		view.init(transform.gameObject);
		var itemView = new SubGamePointItemView(view)
		{
			Index = index, Trans = transform, PageIndex = pageIndex
		};
		//初始化节点上的物体
		itemView.Init(PageWight);
		return itemView;
	}

	//刷新节点表现
	private void RefreshShowLevel(bool isAni,bool isLevelEnd)
	{
		_showLevelData.Clear();
		int maxShowCount = _pointItems.Count;
		// One-based position of the shown level in the chapter list; it is reduced modulo the
		// number of point views to find its view.
		int realLevelIndex = _curShowLevel - _curShowLevels[0] + 1;//当前进度在列表中的index
		int onePageMaxCount = _onePagePointCount;
		// With 30 views and 10 per page, position 35 maps to view 5, showing list positions 31 to
		// 60, clamped to the list size.
		var redundantPointIndex = realLevelIndex % maxShowCount;
		//临界条件,处理最后一页节点编号
		if (redundantPointIndex == 0 && realLevelIndex >= onePageMaxCount)
		{
			// A position that is an exact multiple of the view count, such as 30, would give 0; it
			// becomes 10 here, so the window starts at 21.
			redundantPointIndex = onePageMaxCount;
		}

		//右流水线执行是否起点的范围
		var leftRange = realLevelIndex - redundantPointIndex + 1;
		//右流水线执行是否终点的范围
		var rightRange = realLevelIndex - redundantPointIndex + maxShowCount;
		if (rightRange > _curShowLevels.Count)
		{
			rightRange = _curShowLevels.Count;
		}
		
		//id从_curShowLevels中取
		
		//列表数据
		for (int i=leftRange;i<=rightRange;i++)
		{
			// Maps a list position back to a level id; since the offset is the first level minus
			// 1, the display number equals the list position.
			var realId = i + _curShowLevels[0] - 1;
			_showLevelData.Add(CreatePointItemData(realId, realId - _levelShowOffset));
		}

		// Every view is hidden first, then the first views are filled in order, so views past the
		// window stay hidden.
		for (var i = 0; i < _pointItems.Count; i++)
		{
			_pointItems[i].SetActive(false);
		}
		for (var i = 0; i < _showLevelData.Count; i++)
		{
			var data = _showLevelData[i];
			var pointItemView = _pointItems[i];
			pointItemView.SetData(data);
			pointItemView.SetActive(true);
		}

		// Kept for PlayCollectItemAni, which picks the view the collect item flies from.
		_curLevelPointIndex = redundantPointIndex;
		// The static path places everything at once, with no fly animation on the progress bar.
		if (!isAni)
		{
			//设置当前进度
			SetPlayerPosition(redundantPointIndex);
			RefreshCollect(_curRealLevel - 1);
			//更新当前门
			PlayDoorAnim(_curRealLevel - 1);
			RefreshIntegral(_curRealLevel -1, 0, null, false);
		}
		else
		{
			 
			if (_isEndChaper)
			{
				//立即显示(要先显示当前结算的流水线)
				SetPlayerPosition(redundantPointIndex);
			}
			else if (_isEndTest)
			{
				RefreshCollect(_curShowLevel - 1);
				SetPlayerPosition(redundantPointIndex);
			}
			else
			{
				// Counter shows one level less so the collect step can raise it.
				RefreshCollect(_curShowLevel - 2);
				//人物移动
				if (!PlayPlayerMoveAni(redundantPointIndex - 1, redundantPointIndex))
				{
					SetPlayerPosition(redundantPointIndex);
				}
			}

			// Both chains are started; each returns early unless the shown level is in its own
			// kind of chapter.
			ExecuteCollect();

			ExecuteChapter(isLevelEnd);

		}

		//滑动范围控制
		int nextPageNum = rightRange - leftRange + 1;
		Vector2 curPointPosition=_pointItems[nextPageNum-1].GetPosition();
		Vector2 contentSize=new Vector2(curPointPosition.x+_endPointViewOffset, _startContentSize.y);
		if (contentSize.x < _screenSize.x)
		{
			contentSize.x = _screenSize.x;
		}
		_model.content.transform.sizeDelta = contentSize;
		//在越界之前,计算初始位置(只由表内index的位置和offset右偏移计算)
		Vector2 getPointPosition=_pointItems[redundantPointIndex-1].GetPosition();
		// Scrolls so the current point sits _leftOffset from the left edge, clamped so the
		// content's right edge never moves past the screen's right edge.
		Vector2 anchoredPosition=new Vector2(-getPointPosition.x+_leftOffset, _model.content.transform.anchoredPosition.y);
		if (anchoredPosition.x < _screenSize.x - contentSize.x)
		{
			anchoredPosition.x = _screenSize.x - contentSize.x;
		}
		_model.content.transform.anchoredPosition = anchoredPosition;
		//当前进度越过一半后,将流水线整体根据当前位置向左偏移屏幕中点
		var lastPosition = _pointItems[redundantPointIndex - 1].GetPosition();
		if (lastPosition.x > getPointPosition.x + _screenSize.x - _leftOffset * 2 - _leftViewOffset)
		{
			//此时重新计算偏移
			anchoredPosition = new Vector2(-lastPosition.x + (_screenSize.x - _leftOffset * 2 - _leftViewOffset), anchoredPosition.y);
			_model.content.transform.anchoredPosition = anchoredPosition;
		}
	}
	
	private void SetPlayerPosition( int realLevelPointIndex)
	{
		//进度物体表现变化
		var state = CheckPlayerIsLeft();
		var endPosition = _pointItems[realLevelPointIndex - 1].GetPosition();
		if (state)
		{
			// Subtracting (100, -30) moves the marker 100 left and 30 up from the point.
			endPosition -= _leftPlayerOffset;
			_model.player.transform.localEulerAngles=
				new Vector3(0, 180, 0);
		}
		else
		{
			endPosition += _rightPlayerOffset;
			_model.player.transform.localEulerAngles = Vector3.zero;
		}
 
		_model.player.transform.anchoredPosition= endPosition;
	}
	
	private bool PlayPlayerMoveAni(int levelCachePointIndex,int realLevelPointIndex)
	{
		// An index of 1 or less starts from the first point; the method always returns true.
		var startPosition = _pointItems[0].GetPosition();
		if (levelCachePointIndex > 1)
		{
			startPosition = _pointItems[levelCachePointIndex - 1].GetPosition();
		}
		startPosition += _rightPlayerOffset;
		_model.player.transform.anchoredPosition = startPosition;
		
		var endPosition = _pointItems[realLevelPointIndex-1].GetPosition();
		endPosition += _rightPlayerOffset;
		_model.player.transform.localEulerAngles = Vector3.zero;
		//移动至_levelCache之后处
		_model.player.transform.DOAnchorPos(endPosition, 0.3f);
		return true;
	}

	private SubGamePointItemData CreatePointItemData(int level, int showLevel)
	{
		SubGamePointItemData data = new SubGamePointItemData();
		
		var functionId = _functionId;
		var subGameConfig = GSubGameMainConfig.getG(functionId);
		var levelConfig = GSubGameLevelConfig.getG(functionId, level);
		// With no level config the data stays at its defaults and Level is not set.
		if (levelConfig == null)
		{
			return data;
		}
		data.Level=level;
		data.ShowLevel = showLevel;
		data.LevelDegree = 1;
		data.IsPass = hme.subGame.CheckLevelIsPass(functionId, level);
		data.IsReceiveNode = false;
		data.RewardId = levelConfig.passReward;
		// Compared with the shown level, so after the final level is settled the last level is
		// marked current.
		data.IsCurLevel = level == _curShowLevel;
		data.Path_pass = subGameConfig.joinShowPointPass;
		data.Path_notPass = subGameConfig.joinShowPointNotPass;
		data.Path_current = subGameConfig.joinShowPointCurrent;
		// Chapter 1 counts as the test chapter.
		data.IsTest = levelConfig.chapter == 1;
		data.IsFlag = hme.subGame.CheckIsChapterLevelEnd(functionId,level);
		return data;
	}

	/// <summary>
	/// 判断走位移动方式 ,右下角为流水线开始处,左上角为表格结束处,因此判断当前节点位于流水线前后
	/// </summary>
	/// <returns></returns>
	private bool CheckPlayerIsLeft()
	{
		return hme.subGame.CheckLevelIsPass(_functionId, _curShowLevel);
	}

	private void InitSack()
	{
		_sackStartScale = _model.Spine_sack.transform.localScale;
	}

	private void OnOpenNodeSack(SList<ItemData> seekList, Action callback)
	{
		_model.sack.setActive(true);
		_model.Text_sack.setActive(false);
		// The sack scales from zero to its start scale over 1 second while the looping animation
		// plays, then the closing animation plays once.
		_model.Spine_sack.skeleton.AnimationState.SetAnimation(0, "effect_box", true);
		_model.Spine_sack.transform.localScale=Vector3.zero;
		_model.Spine_sack.transform.DOScale(_sackStartScale, 1f).OnComplete(() =>
		{
			_model.Spine_sack.skeleton.AnimationState.SetAnimation(0, "effect_box2",false).Complete += (e) =>
			{
				_model.sack.setActive(false);
				SList<ItemData> rewards = new SList<ItemData>();
				for (int i = 0; i < seekList.Count; i++)
				{
					// Rewards are created from the id and count of each seek item once the closing
					// animation completes.
					rewards.add(hme.hbag.createItem(seekList.get(i).id, seekList.get(i).num));
				}
				// The hide callback is registered before show so the chain continues when the
				// reward popup closes.
				HGameUI.awesomeItem.addHideOverCall(() =>
				{
					callback?.Invoke();
				});
				HGameUI.awesomeItem.show(rewards);
			};
		});
	}
	
	private void RefreshChapterState()
	{
		_model.stageRoot.setActive(false);
		// The stage progress root is shown only outside the first-step chapter.
		if (hme.subGame.CheckLevelIsFirstStep(_functionId, _curShowLevel))
		{
			return;
		}

		_model.stageRoot.setActive(true);
	}

	private void ExecuteChapter(bool isLevelEnd)
	{
		RefreshChapterState();
		if (hme.subGame.CheckLevelIsFirstStep(_functionId, _curShowLevel))
		{
			return;
		}

		if (_chapterStepTool == null)
		{
			_chapterStepTool = new StepTool();
		}
		
		// Disabled before queuing; each Progress branch re-enables touch in its fly callback.
		SetScreenClickActive(false);
		if (_isEndChaper)
		{
			// For a chapter switch the bar snaps to the previous level, then the step fills it to
			// the shown level with 10 fly counts.
			RefreshIntegral(_curShowLevel - 1);
			_chapterStepTool.addStep((int) ChapterState.Progress, () =>
			{
				//步骤回调里面写的是UI效果..
				RefreshIntegral(_curShowLevel, 10, () =>
				{
					SetScreenClickActive(true);
					_chapterStepTool.completeStep((int) ChapterState.Progress);
				});
			});
		}
		else
		{
			// Otherwise the bar snaps one level below its target; a shown level of 8 that is not
			// the end snaps to 6 and fills to 7, while an end level 8 snaps to 7 and fills to 8.
			var sequenceLevel = isLevelEnd ? _curShowLevel - 1 : _curShowLevel - 2;
			var endLayer = isLevelEnd ? _curShowLevel : _curShowLevel - 1;
			RefreshIntegral(sequenceLevel);
			_chapterStepTool.addStep((int) ChapterState.Progress, () =>
			{
				RefreshIntegral(endLayer, 10, () =>
				{
					SetScreenClickActive(true);
					_chapterStepTool.completeStep((int) ChapterState.Progress);
				});
			});
			
			//结算的章节关
			if (isLevelEnd)
			{
				//保存缓存信息记录的问题,1表示需要刷新章节.将下一个已准备好奖励数据的章节显示.
				HGameC.player.hsystem.saveKeepStringOffLine(SubGameUtil.GetAllFinishDefine(_functionId), 1);
			}
		}

		//章节节点奖励
		if (_itemDatas != null&&!hme.subGame.CheckNodeRewardReceive(_functionId,_curRealLevel-1))
		{
			_chapterStepTool.addNext((int) ChapterState.NodeReward,()=>
			{
				SetScreenClickActive(false);
				OnOpenNodeSack(_itemDatas,()=>
				{
					SetScreenClickActive(true);
					_chapterStepTool.completeStep((int) ChapterState.NodeReward);
				});
			});
		}

		// 章节结束.进度满后切换章节.
		if (hme.subGame.CheckIsLevelEnd(_functionId))
		{
			RefreshEnterJointShow();
		}else if (hme.subGame.CheckIsChapterLevelEnd(_functionId, _curRealLevel - 1))
		{
			_chapterStepTool.addNext((int) ChapterState.NextChapter, () =>
			{
				// The real level is saved as the cache before the transition, so the rebuilt
				// layout is static.
				HGameC.player.hsystem.saveKeepStringOffLine(SubGameUtil.GetLevelPointDefine(_functionId), _curRealLevel);
				PostEffectData postEffectData = new PostEffectData(UIControl.getUICamera(), true);
				SetScreenClickActive(false);
				ExecuteSceneTranslate(postEffectData, () =>
				{
					//清除礼物. 节点重新刷新.
					DestroyGifts();
					SetData(false);
					postEffectData?.setClose.Invoke(null);
					_chapterStepTool.completeStep((int) ChapterState.NextChapter);
				},()=>
				{
					SetScreenClickActive(true);
				});
			});
		}

		_chapterStepTool.checkStep();
	}
	
 
	private void RefreshIntegral(int level, int flyScoreCount = 0, Action callback = null, bool playAnim = true)
	{
		// Also sets stage root visibility, so this call can be made from any flow.
		RefreshChapterState();
		//流水门进度显示
		if (hme.subGame.CheckLevelIsFirstStep(_functionId, _curShowLevel))
		{
			return;
		}

		// The template stays hidden; CreateGiftElement clones it.
		_model.klondikeScoreGift.setActive(false);
		//进度文本..
		var scoreRewards = hme.subGame.GetChapterNodeRewardList(_functionId, _curShowLevel);
		var restFromFirstLevel = level - _levelShowOffset;
		var endScoreReward = scoreRewards.getLast().key;
		var maxIntegral = endScoreReward - _levelShowOffset;
		// Both numbers are chapter-relative: with an offset of 20, level 25 and a last reward at
		// 30, the text holds "5 / 10".
		_model.Text_Integral.setString(string.Format( GTextEnum.Videogame_common_desc4, restFromFirstLevel + " / " + maxIntegral));
		
		int rewardLength = scoreRewards.Count;
		float oriProcessWidth = _model.Img_progress.image.rectTransform.sizeDelta.x * _model.Img_progress.gameObject.transform.localScale.x;
		// Each reward gets an equal slice of the scaled bar width; 4 rewards on an 800-wide bar
		// give 200 each.
		float oneWidth = oriProcessWidth / rewardLength;
		//进度条
		RefreshProgress(level - _levelShowOffset, oriProcessWidth, oneWidth, rewardLength, flyScoreCount, () =>
		{
			// Gifts are rebuilt when none exist or the first clone has been destroyed; otherwise
			// existing gifts are updated in place.
			if (_giftItemDatas.Count <= 0 || _giftItemDatas[0].element?.transform == null)
			{
				_giftItemDatas.clear();
				for (int i = 0; i < rewardLength; i++)
				{
					var realScoreRewardLevel=scoreRewards.get(i).key;
					var integral = realScoreRewardLevel - _levelShowOffset;
					var rewardId = scoreRewards.get(i).value;

					GiftItemData data = new GiftItemData();
					data.level = scoreRewards.get(i).key;
					data.index = i;
					data.integral = integral;
					data.rewardId = rewardId;
					data.isReward = hme.subGame.CheckNodeRewardIsReceive(_functionId, data.level);
					// A gift can be claimed when not yet received and the relative level has
					// reached its integral.
					data.canReward = !data.isReward &&! (restFromFirstLevel < data.integral);
					data.maxReward = i >= rewardLength - 1;
					// With a 200 slice, gifts sit at y = -200, 0, 200 and 400.
					float curElementY = oneWidth * (i + 1) - 400;
					UIElement_klondikeScoreGift element = CreateGiftElement(curElementY, i, integral, data.maxReward, data.isReward, data.canReward);
					data.element = element;

					element.eff.setActive(false);
					element.Effect_tail.setActive(false);
					
					if (playAnim)
					{
						// Gifts start transparent at a tenth of their size, then fade and scale
						// in.
						element.Image.image.color = new Color(1, 1, 1, 0);
						element.Image.transform.localScale = Vector3.one * 0.1f;
						bool canReward = data.canReward;
						
						if (i == 0)
						{
							setTimeOut(() =>
							{
								var target = element.Effect_tail;
								target.setActive(true);
								var vector3S = CardUtility.CalculateQuadraticParameter(new Vector2(-500, 200), Vector3.zero,
									new Vector2(-100, -100));
								target.transform.DOLocalPath(vector3S,0.2f);
							}, GGlobal.uiOpenCloseAnimationTime - ShowGiftDelay);
							
						}
						setTimeOut(() =>
						{
							element.Image.image.DOFade(1, ShowGiftFadeTime/1000f);
							element.Image.transform.DOScale(1,ShowGiftFadeTime/1000f).SetEase(Ease.OutBack).OnComplete(() =>
							{
								
								element.eff.setActive(canReward);
							});
						}, GGlobal.uiOpenCloseAnimationTime + ShowGiftEffect + i * ShowGiftInterval);
					}
					_giftItemDatas.add(data);
				}
			}
			else
			{
				for (int i = 0; i < _giftItemDatas.Count; i++)
				{
					var data = _giftItemDatas[i];
					data.isReward = hme.subGame.CheckNodeRewardIsReceive(_functionId, data.level);
					data.canReward = !data.isReward && !(restFromFirstLevel < data.integral);
					RefreshGiftElementIcon(data.element, data.maxReward, data.isReward, data.canReward, data.integral);
				}

			}
			// Runs after the bar update, which with fly counts is after the 800 delay and the
			// tween.
			callback?.Invoke();
		});

	}

	private void RefreshProgress(int level, float processWidth, float oneWidth, int rewardLength, int flyScoreCount, Action callBack)
	{
		var levels = hme.subGame.GetChapterNodeRewardList(_functionId, _curShowLevel);
		var endLevel = levels.get(rewardLength - 1).key;
		// Clamped to the range 0 to the last reward key.
		level = MathUtils.clamp(level, 0, endLevel);
 
		int maskAreaIndex = rewardLength;
		//计算进度条到达具体位置
		float progress;
		var rewardDictCount = levels.Count;

		// Finds the first reward whose relative level is at or above the current level; if none
		// matches, the bar is full.
		for (int i = 0; i < rewardDictCount; i++)
		{
			var showLevel = levels.get(i).key - _levelShowOffset;
			if (level <= showLevel)
			{
				maskAreaIndex = i;
				break;
			}
		}

		if (maskAreaIndex == rewardLength)
		{
			progress = 1;
		}
		else
		{
			float originMaskWidth = oneWidth * maskAreaIndex;
			var left = 0;
			var right = levels.get(maskAreaIndex).key - _levelShowOffset;
			if (maskAreaIndex != 0)
			{
				left = levels.get(maskAreaIndex - 1).key - _levelShowOffset;
			}
			// Interpolates inside the slice: rewards at relative 5, 10 and 20, a slice of 100 and
			// level 15 give 200 + 100 × 5/10 = 250, a progress of about 0.83 on a 300 bar.
			float differValue = oneWidth  / (right - left) * (level - left);
			progress = MathUtils.clamp(originMaskWidth + differValue, 0, processWidth) / processWidth;
		}

		float maskWidth = processWidth * progress;
		if (flyScoreCount > 0)
		{
			setTimeOut(() =>
			{
				float flyScoreTime = (flyScoreCount - 1) * FLY_SCORE_INTERVAL;
				_model.Effect_score_up.setActive(true);
				_model.Effect_score_keep.setActive(false);
				var curHeight = _model.slider_groupScore.transform.sizeDelta.y;
				PlaySoundByID(311);
				// Tweens the bar height from its current value to the target while the rising
				// effect follows its top edge.
				DOTween.To(() => curHeight, x => curHeight = x, maskWidth, flyScoreTime)
					.OnUpdate(() =>
					{
						_model.slider_groupScore.transform.sizeDelta = new Vector2(70, curHeight);
						_model.Effect_score_up.transform.anchoredPosition = new Vector2(0, curHeight);
					})
					.onComplete += () =>
				{
					_model.Effect_score_up.setActive(false);
					_model.Effect_score_keep.setActive(true);
					_model.Effect_score_keep.transform.anchoredPosition = new Vector2(0, maskWidth);
					callBack?.Invoke();
				};
			}, 800);
		}
		else
		{
			_model.Effect_score_keep.setActive(true);
			_model.slider_groupScore.transform.sizeDelta = new Vector2(70, maskWidth);
			_model.Effect_score_up.transform.anchoredPosition = new Vector2(0, maskWidth);
			_model.Effect_score_keep.transform.anchoredPosition = new Vector2(0, maskWidth);
			// Without a fly animation the callback runs at once, before the edge check hides the
			// effects.
			callBack?.Invoke();

			// Both effects are hidden when progress is at or beyond either flash threshold.
			if (progress <= GGlobal.progressFlashMin || progress >= GGlobal.progressFlashMax)
			{
				_model.Effect_score_up.setActive(false);
				_model.Effect_score_keep.setActive(false);
			}
		}
	}

	private void DestroyGifts()
	{
		for (int i = 0, len = _giftItemDatas.Count; i < len; i++)
		{
			UnityEngine.Object.Destroy(_giftItemDatas[i].element.gameObject);
		}

		// Clearing the list makes the next RefreshIntegral clone a fresh set.
		_giftItemDatas.clear();
	}
	
	private UIElement_klondikeScoreGift CreateGiftElement(float y, int index, int integral, bool maxGift, bool isReward, bool canReward)
	{
		GameObject item = UnityEngine.Object.Instantiate(_model.klondikeScoreGift.gameObject, _model.giftRoot.transform, false);
		item.SetActive(true);
		// Clones keep the template's x and take the computed y.
		item.GetComponent<RectTransform>().anchoredPosition = new Vector2(_model.klondikeScoreGift.transform.anchoredPosition.x, y);
		var element = new UIElement_klondikeScoreGift();
		element.init(item);
		RefreshGiftElementIcon(element, maxGift, isReward, canReward, integral);
		element.Button.click = () =>
		{
			// The handler captures the index, which must stay valid in _giftItemDatas while the
			// clone exists.
			OnClickGiftItem(index);
		};
		return element;
	}

	private void RefreshGiftElementIcon(UIElement_klondikeScoreGift element, bool maxGift, bool isReward, bool canReward, int integral)
	{
		var animator = element.Button.transform.GetComponent<Animator>();
		if (animator != null)
		{
			// The animator runs only for claimable gifts.
			animator.enabled = false;
		}
		element.libao.setActive(false);

		element.eff.setActive(canReward);
		if (canReward && animator != null)
		{
			animator.enabled = true;
		}
		element.Text_number.setString(integral.ToString());

		ShineEngine.GViewUtils.SetImageItem(element.Image.imageLoader, 186);
		element.Image.load(isReward ? _mainConfig.stageRewardOpenPath : _mainConfig.stageRewardClosePath);
		element.Image_board.load(GGlobal.subGameBoardPath);
	}

	private void OnClickGiftItem(int index)
	{
		if (!_clickTimePassData.isOver())
			return;

		_clickTimePassData.reStart();
		if (!hme.hsystem.checkOnline(true))
		{
			return;
		}
		
		var giftItemData = _giftItemDatas.get(index);
		// Item tips show only for gifts already received or not yet reached; the items come from
		// the reward config's id and count pairs.
		if (giftItemData.isReward || !giftItemData.canReward)
		{
			SList<ItemData> rewardList = new SList<ItemData>();
			var config = RewardConfig.get(giftItemData.rewardId);
			for (int i = 0, len = config.items.Length; i < len; i++)
			{
				var currencyInfo = config.items[i];
				var item = new ItemData();
				item.id = currencyInfo.key;
				item.num = currencyInfo.value;
				rewardList.add(item);
			}

			HGameUI.itemTips.showTips(this, rewardList, giftItemData.element.Button.gameObject);
		}
	}
}
