/*
 * Runs the puzzle activity screen: a horizontal scroll of puzzle pictures, a score bar with
 * milestone reward boxes, currency counters and a grand-reward display. On each entry, onEnter
 * rebuilds mapLists, which is the function's pictures sorted by id between a transparent head and
 * tail entry. It hands that list to the scroll view, whose RefreshDataAction binds every recycled
 * cell. InitProgress then lays out the slider and boxes, and SetViewProgress restores the scroll
 * position kept on hme.puzzleGame. That position lives in processScrollPos (scroll value times
 * 1000) and processPage; SaveCacheProgress writes it before another window opens, and closing
 * resets it to -1. A box claim goes out through RequestReward, and the reply on player event 606
 * plays a Spine animation and then shows the items.
 */
using System;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;
using ShineEngine.Language;
using ShineEngine.Keep;
using GamePlus.Analysis;
using GamePlus.Service;
using Tripeaks.DataModule.Functions.Puzzle;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;
using Tripeaks.Framework;
using Tripeaks.Framework.Utility;
using Tripeaks.Hotfix.Utility;
using Tripeaks.DataModule.Functions.LevelRoadMap;
using Tripeaks.NetCommon;
using Tripeaks.Utils;
using Debug = UnityEngine.Debug;
using Spine;
using src.game.view.tool;
using src.hotfix.logUtils;
using DG.Tweening;
using Model;

public class HThePuzzleUI:HGameUIBase
{
	/// <summary>
	/// Player object read once when the instance is built; every read and write of puzzle progress
	/// goes through it.
	/// </summary>
	public HPlayer hme = HGameC.player;
	private UIModel_thePuzzleUI _model;
	/// <summary>
	/// Data behind the scroll view: one entry per picture of this function, plus a transparent head
	/// (id 0) and tail (id 255) that RefreshDataAction hides. Rebuilt on every onEnter.
	/// </summary>
	private SList<JigsawMapItem> mapLists;
	/// <summary>
	/// One box per score threshold, in the same order as needScoreDic, so box i belongs to
	/// threshold i. Created only once, on the first onEnter after init.
	/// </summary>
	private UIElement_puzzleScoreGift[] rewardprogressObjs;
	/// <summary>
	/// Box i is placed at x = (i+1)/count * (814 - 43) + 43. With 4 thresholds, the first box sits
	/// at 235.75 and the last at 814.
	/// </summary>
	private readonly int GroupScoreFullLength = 814;
	private readonly int GroupScoreOffset = 43;
	/// <summary>
	/// Width of a cell's progress fill at 100%; at 37.5% the fill is 123.75 wide.
	/// </summary>
	private readonly float GroupPictureFullLength = 330;
	public UIPuzzleSScrollView<UIElement_thePuzzle> UiPuzzleSScrollView;
	/// <summary>
	/// Milestone index of the last claim request, -1 until one is made; OnRefreshReward reads it to
	/// pick the reward id and the animation.
	/// </summary>
	private int _index = -1;
	private int _grandRewardId;
	/// <summary>
	/// Returns efq, which keys every config and progress lookup in this class.
	/// </summary>
	private int _functionId => efq;
	private float _scrollViewNormalPosX;
	/// <summary>
	/// Scale given to the cells around the focused one in OnRefreshPage.
	/// </summary>
	private float smallScale = 0.8f;
	protected override UIModel createModel()
	{
		// The model is kept in _model so init and the refresh methods can reach its elements.
		return _model = new UIModel_thePuzzleUI();
	}
	protected override void registLogics()
	{
		base.registLogics();
	}
	private ActivityGiftShowTool activityGiftShowTool;
	protected override void init()
	{
		base.init();
		UiPuzzleSScrollView = new UIPuzzleSScrollView<UIElement_thePuzzle>();
		// The factory builds one UIElement_thePuzzle for each recycled grid slot.
		UiPuzzleSScrollView.setCreateFunc(() => new UIElement_thePuzzle());
		UiPuzzleSScrollView.name = "sScrollView_puzzle";
		UiPuzzleSScrollView.init(_model.sscrollview.gameObject);
		_model.btn_close.click = this.OnClickClose;
		_model.btn_help.click = this.OnClickHelp;
		_model.btn_gold.click = this.OnClickGold;
		_model.Button_puzzle.click = this.OnClickBtnPuzzle;
		_model.btn_close_grandshow.click = OnGrandCloseClick;
		_model.btn_puzzleGrand.click = OnGrandClick;
		// RefreshDataAction binds data to cells, and OnRefreshPage runs when the page changes.
		UiPuzzleSScrollView.setDataAction(RefreshDataAction);
		UiPuzzleSScrollView.setPageNum(1, OnRefreshPage);
		// Events 7, 606, 450, 438 and 631 are routed to the currency, reward and gift refresh
		// handlers below.
		registPlayerEventListener(7, OnRefreshCurrency);
		registPlayerEventListener(606, OnRefreshReward);
		registPlayerEventListener(450, OnRefreshOperationActivity);
		registPlayerEventListener(438, OnDaily);
		registPlayerEventListener(631, OnActivityPackOpen);
		_model.sscrollview.transform.sizeDelta = new Vector2(ImageMatch.realWidth, _model.sscrollview.transform.sizeDelta.y);
		// Makes the first onEnter instantiate the milestone boxes; the field itself is declared at
		// the end of the class.
		_initGiftBox = true;
		// Must follow the scroll view's init, because it reads the position of grid 1.
		ReSizePuzzleSscrollView();

		activityGiftShowTool = new ActivityGiftShowTool(_model.btnGiftShow);
		_model.debrisExchangeShopBtn.Button.click = () => { HDebrisExchangeShopUI.ClickShopButton(_functionId); };
	}

	/// <summary>
	/// Focuses the 1-based page i. The cell's root is scaled to 1, tinted white, unmasked and
	/// raised 80 units, and up to three neighbouring grids are shrunk, tinted grey, masked and
	/// reset to the origin. Page 1 does nothing. The 0-based page index is written to processPage.
	/// </summary>
	private void OnRefreshPage(int i)
	{
		Vector2 localNormal = new Vector2(0, 0);
		Vector2 WillShowVector = new Vector2(0, 80);
		if (i == 1)
		{
			//左上角矫正
			return;
		}

		//check _grid 是否越界
		i = i - 1;
		// The scroll view recycles gridSize cells, so a page index maps to grid index % gridSize.
		int divided = UiPuzzleSScrollView.gridSize;

		int tp = i;
		int processIndex = i % divided;
		var grid_root = UiPuzzleSScrollView.getGrid(processIndex);
		// The grid holding the last data item (the transparent tail) is never focused, and the
		// neighbours keep their current state.
		if (UiPuzzleSScrollView.getGridDataIndexByGrid(grid_root) == mapLists.Count - 1)
		{
			return;
		}

		if (grid_root.transform.Find("root") == null)
		{
			return;
		}
		// Stores the decremented value; for page 3 this stores 2.
		hme.puzzleGame.processPage = tp;
		// 当前 要拿出来放大
		grid_root.transform.Find("root").transform.DOScale(1, 0.5f);
		grid_root.btn_mask.setActive(false);
		FindChildAndImageComeToBlack(grid_root.transform, new Color(1, 1, 1, 1)); 
		grid_root.transform.Find("root").transform.GetComponent<RectTransform>().anchoredPosition = WillShowVector;
		// 上一个 变小 跟着移动
		var leftValue = (i + 1) % divided;
		var rightValue = (i - 1) % divided;
		// Example with gridSize 4 and page 3: i = 2, focused grid 2, left 3, right 1; (2+2)%4 = 0
		// differs from 2, so away is grid 0.
		var awayvalue = ((i + 2) % divided) == i ? (i - 2) % divided : (i + 2) % divided;

		//开启遮罩 输入响应
		UiPuzzleSScrollView.getGrid(leftValue).btn_mask.setActive(true);
		UiPuzzleSScrollView.getGrid(rightValue).btn_mask.setActive(true);
		UiPuzzleSScrollView.getGrid(awayvalue).btn_mask.setActive(true);
		//left
		UiPuzzleSScrollView.getGrid(leftValue).transform.Find("root").transform.DOScale(smallScale, 0.5f);
		// Half grey dims a cell; the focused cell gets white again above.
		FindChildAndImageComeToBlack(UiPuzzleSScrollView.getGrid(leftValue).transform, new Color(0.5f, 0.5f, 0.5f, 1));
		//right
		UiPuzzleSScrollView.getGrid(rightValue).transform.Find("root").transform.DOScale(smallScale, 0.5f);
		FindChildAndImageComeToBlack(UiPuzzleSScrollView.getGrid(rightValue).transform, new Color(0.5f, 0.5f, 0.5f, 1));
		//away
		UiPuzzleSScrollView.getGrid(awayvalue).transform.Find("root").transform.DOScale(smallScale, 0.5f);
		FindChildAndImageComeToBlack(UiPuzzleSScrollView.getGrid(awayvalue).transform, new Color(0.5f, 0.5f, 0.5f, 1));

		//变换坐标系 相对位置 1 2 3 变动位置
		UiPuzzleSScrollView.getGrid(leftValue).transform.Find("root").transform.GetComponent<RectTransform>().anchoredPosition = localNormal;
		UiPuzzleSScrollView.getGrid(rightValue).transform.Find("root").transform.GetComponent<RectTransform>().anchoredPosition = localNormal;
		UiPuzzleSScrollView.getGrid(awayvalue).transform.Find("root").transform.GetComponent<RectTransform>().anchoredPosition = localNormal;
	}
	/// <summary>
	/// Depth-first walk over every descendant of transform, but not transform itself. It sets the
	/// colour of each Image and of each Text except those named "Text_Name", so picture names keep
	/// their own colour.
	/// </summary>
	private void FindChildAndImageComeToBlack(Transform transform, Color Setcolor)
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			var Image = transform.GetChild(i).GetComponent<Image>();
			if (Image != null)
			{
				Image.color = Setcolor;
			}
			var text = transform.GetChild(i).GetComponent<Text>();
			if (text != null && text.gameObject.name != "Text_Name")
			{
				text.color = Setcolor;
			}
			FindChildAndImageComeToBlack(transform.GetChild(i), Setcolor);
		}
	}

	private void OnClickGold()
	{
		// When checkOnline fails the screen hides itself; every click handler here does the same.
		if (!hme.hsystem.checkOnline(true))
		{
			hide();
		}
		else
		{
			// Saves the scroll position so the next onEnter comes back to the same spot.
			SaveCacheProgress();
			// The shop does not open while the fruit slots window is showing and not over, or
			// while the shop is already among the open windows.
			if (HGameUI.fruitSlots.isShow && !HGameUI.fruitSlots.passData.isOver())
			{
				return;
			}
			if (WinManager.Instance.isInWins(HGameUI.shop.id))
			{
				return;
			}
			bool floatWin = WinManager.Instance.HaveFloatWindow();
			// The shop opens with argument 1 and is told whether a floating window is present.
			HGameUI.shop.Open(floatWin, new object[1] { Convert.ToInt32(1) });
		}
	}


	private void OnClickBtnPuzzle()
	{
		hme.hrole.enterMainLevel(null, null);
	}




	/// <summary>
	/// Handler for event 606. objs is an object array: element 1 is the success flag and element 2
	/// must cast to int, though its value is thrown away. The bar and boxes are refreshed first, so
	/// the claimed box shows its open icon.
	/// </summary>
	private void OnRefreshReward(object objs)
	{
		object[] obj = (object[])objs;
		bool status = (bool)obj[1];
		_ = (int)obj[2];

		InitProgress();

		if (status.Equals(true))
		{
			// _index was set by OnClickReward before the request went out.
			int rewardId = GetRewardByIndex(_functionId, _index);

			// Dim overlay: a 1x1 rect scaled to the real screen width and height so that it covers
			// the whole screen. It stays hidden until the Spine asset has loaded.
			GameObject mask = new GameObject();
			mask.AddComponent<Image>().color = new Color(0, 0, 0, 0.7f);
			mask.transform.parent = _model.transform;
			var rect = mask.transform as RectTransform;
			if (rect != null)
			{
			    rect.sizeDelta = new Vector2(1, 1);
			}
			mask.transform.localScale = new Vector3(BaseSetting.Real_Width, BaseSetting.Real_Height, 1);
			mask.transform.localPosition = new Vector3(0, 0, 0);
			mask.SetActive(false);

			var length = GPuzzleGameMainConfig.scoreSectionTool.needScoreDic.get(_functionId).Count;
			// Every milestone except the last plays rewardSpine; the last one plays
			// finalRewardSpine.
			if (_index != length - 1)
			{
				LoadControl.loadOne(GPuzzleGameMainConfig.getG(_functionId).rewardSpine, () =>
				{
					var monoBeh = new GameObject();
					var skty = monoBeh.AddComponent<SkeletonGraphic>();
					var trans = skty.transform;
					trans.parent = _model.transform;
					trans.localScale = new Vector3(1.5f, 1.5f, 1f);
					trans.localPosition = new Vector3(0, -100, 0);
					skty.gameObject.SetActive(true);
					skty.skeletonDataAsset = LoadControl.getResource(GPuzzleGameMainConfig.getG(_functionId).rewardSpine) as SkeletonDataAsset;
					// The Spine object is built only after loadOne has finished loading the asset,
					// because the data asset is taken from LoadControl here.
					skty.Initialize(false);

					mask.SetActive(true);
					skty.gameObject.SetActive(true);
					skty.AnimationState.SetAnimation(0, GPuzzleGameMainConfig.getG(_functionId).rewardSpineAnimation, false).Complete += ((entry) =>
					{
						skty.gameObject.SetActive(false);
						mask.SetActive(false);
						GameObject.Destroy(monoBeh);
						GameObject.Destroy(mask);
						// These callbacks replace the ones set in OnClickReward, so this path
						// hides the gold button and the coin panel while the items show. The
						// final-reward path keeps OnClickReward's callbacks.
						HGameUI.awesomeItem.setShowOverCall(() =>
						{
							_model.btn_gold.setActive(false);
							_model.txt_puzzleCoin.transform.parent.parent.transform.gameObject.SetActive(false);
						});
						HGameUI.awesomeItem.setHideOverCall(() =>
						{
							_model.btn_gold.setActive(true);
							_model.txt_puzzleCoin.transform.parent.parent.transform.gameObject.SetActive(true);
						});
						HGameUI.awesomeItem.show(RewardConfig.get(rewardId).getShowItems());
					});
				}, -1);
			}
			else
			{
				LoadControl.loadOne(GPuzzleGameMainConfig.getG(_functionId).finalRewardSpine, () =>
				{
					var monoBeh = new GameObject();
					var skty = monoBeh.AddComponent<SkeletonGraphic>();
					var trans = skty.transform;
					trans.parent = _model.transform;
					trans.localScale = new Vector3(1.5f, 1.5f, 1f);
					trans.localPosition = new Vector3(0, -100, 0);
					skty.gameObject.SetActive(true);
					skty.skeletonDataAsset = LoadControl.getResource(GPuzzleGameMainConfig.getG(_functionId).finalRewardSpine) as SkeletonDataAsset;
					skty.Initialize(false);

					mask.SetActive(true);
					skty.gameObject.SetActive(true);
					skty.AnimationState.SetAnimation(0, GPuzzleGameMainConfig.getG(_functionId).finalRewardSpineAnimation, false).Complete += ((entry) =>
					{
						skty.gameObject.SetActive(false);
						mask.SetActive(false);
						GameObject.Destroy(monoBeh);
						GameObject.Destroy(mask);

						HGameUI.awesomeItem.show(RewardConfig.get(rewardId).getShowItems());
					});
				}, -1);
			}

			((EventLog)EventTracker.Instance()).Add("progress_id", _index + 1).Add("reward_id", rewardId).Add("reward_array", ItemLogUtils.GetItemArrayByReward(rewardId))
				.LogEventThinkData("puzzle_progress_reward");
		}
    }
	/// <summary>
	/// Claims milestone index. The index is stored for OnRefreshReward, which runs when the reply
	/// arrives as event 606.
	/// </summary>
	void OnClickReward(int index)
	{
		if (!hme.hsystem.checkOnline(true))
		{
			hide();
			return;
		}

		_index = index;
		HGameUI.awesomeItem.setShowOverCall(() =>
		{
			_model.btn_gold.setActive(false);
			_model.btn_puzzleGrand.setActive(false);
		});
		HGameUI.awesomeItem.setHideOverCall(() =>
		{
			_model.btn_gold.setActive(true);
			_model.btn_puzzleGrand.setActive(true);
		});
		hme.puzzleGame.RequestReward(_functionId, index);
	}

	/// <summary>
	/// Binds list entry dataindex to grid itemindex. Grids are recycled, so every visible state is
	/// set on every path, including resetting the gift parent to active before it may be hidden
	/// again.
	/// </summary>
	private void RefreshDataAction(int itemindex, int dataindex)
	{
		JigsawMapItem item = mapLists[dataindex];
		UIElement_thePuzzle map = UiPuzzleSScrollView.getGrid(itemindex);

		if (item.isTransparent.Equals(true))
		{
			map.setActive(false);
			return;
		}
		var configMyZJ = GPuzzleGamePictureConfig.getG(_functionId, item._pictureId);
		string name = configMyZJ?.name;
		map.txt_name.setText(name);

		GPuzzleGamePictureConfig config = GPuzzleGamePictureConfig.getG(_functionId, item._pictureId);
		map.img_puzzle.load(config.icon);
		string lineUrl = string.Format(JigSawUtil.JIGSAW_OUTLINE_PATH, config.size);
		map.img_line.load(lineUrl);

		map.btn_gift.click = () =>
		{
			// Re-reads the list at click time rather than using the item captured at bind time.
			JigsawMapItem currentItem = mapLists[dataindex];
			GPuzzleGamePictureConfig tmp_config = GPuzzleGamePictureConfig.getG(_functionId, currentItem._pictureId);
			HGameUI.itemTips.showTips(this, RewardConfig.get(tmp_config.rewardId).getShowItems(), map.btn_gift.gameObject, true, false, "");
		};

		//debris
		IntObjectMap<IntList> debrisIdMap = hme.puzzleGame.getHPartData().funcDataMap.get(_functionId).puzzleSuccessDebrisIdMap;
		float percent = 0;
		if (debrisIdMap.get(item._pictureId) != null)
		{
			// Progress is the number of solved debris over size squared; a size 4 picture with 6
			// debris gives 6/16 = 0.375.
			percent = debrisIdMap.get(item._pictureId).Count / ((GPuzzleGamePictureConfig.getG(_functionId, item._pictureId).size) * (GPuzzleGamePictureConfig.getG(_functionId, item._pictureId).size) * 1.0f);
		}
		IntSet set = hme.puzzleGame.getHPartData().funcDataMap.get(_functionId).puzzleFinishPictureIdSet;
		map.btn_gift.transform.parent.gameObject.SetActive(true);
		if (set.contains(item._pictureId))
		{
			map.btn_gift.transform.parent.gameObject.SetActive(false);
		}

		percent = Mathf.Clamp(percent, 0, 1);

		// A picture in the finished set always counts as 100%, whatever the debris count.
		if (set.contains(item._pictureId))
		{
			percent = 1;
		}

		map.btn_play.setActive(!percent.Equals(1));
		map.img_badge.setActive(percent.Equals(1));
		map.img_line.setActive(!percent.Equals(1));


		// 0.375 shows as "37.50%".
		map.txt_percent.setText((percent * 100).ToString("f2") + "%");
		map.img_progress.transform.sizeDelta = new Vector2(GroupPictureFullLength * percent, 34);



		map.txt_percent.transform.parent.gameObject.SetActive(!percent.Equals(1));
		// percent is captured at bind time; these handlers open the inner puzzle, passing whether
		// that value was 100%.
		map.btn_play.click = () =>
		{
			if (!hme.hsystem.checkOnline(true))
			{
				hide();
				return;
			}

			SaveCacheProgress();
			bool isFinish = false;
			if (percent == 1)
			{
				isFinish = true;
			}
			hme.puzzleGame.isContinued = false;
			hme.puzzleGame.BtnContinuedActive = false;
			HGameUI.thePuzzleInner.Open(false, _functionId, item._pictureId, isFinish);
		};

		map.btn_enter.click = () =>
		{
			if (!hme.hsystem.checkOnline(true))
			{
				hide();
				return;
			}
			SaveCacheProgress();
			bool isFinish = false;
			if (percent == 1)
			{
				isFinish = true;
			}
			hme.puzzleGame.isContinued = false;
			hme.puzzleGame.BtnContinuedActive = false;
			HGameUI.thePuzzleInner.Open(false, _functionId, item._pictureId, isFinish);
		};
		// Unfinished pictures get an empty enter handler, so they open only through btn_play.
		if (!percent.Equals(1))
		{
			map.btn_enter.click = () =>
			{
			};
		}

		//是不是linkpicture
		bool linkCondition = hme.puzzleGame.IsDiscreteUnLockPicture(_functionId, item._pictureId);
		if (linkCondition)
		{
			GGameUtils.setGrayImage(map.img_puzzle.image, false, true);
		}
		else
		{
			if (!percent.Equals(1))
			{
				map.btn_play.setActive(false);
				GGameUtils.setGrayImage(map.img_puzzle.image, true, true);
				map.btn_play.click = null;

				map.btn_enter.click = () =>
				{
					if (!hme.hsystem.checkOnline(true))
					{
						hide();
						return;
					}

					SaveCacheProgress();
					HGameUI.getTips().showText(GTextEnum.PuzzleGameDiscretePicture, default(Vector3), 1200);

				};
			}
			else
			{
				GGameUtils.setGrayImage(map.img_puzzle.image, false, true);
			}
		}

	}

	private void OnClickHelp()
	{
		if (!hme.hsystem.checkOnline(true))
		{
			hide();
		}
		else
		{
			SaveCacheProgress();
			HGameUI.activityImageHelp.ShowTips(GTextEnum.PuzzleGameHelpTitle, "", FunctionId.puzzleGame, true, "");
		}
	}

	private void OnClickClose()
	{
		// -1 makes the next SetViewProgress work out the position again from finished pictures
		// instead of restoring it.
		hme.puzzleGame.processScrollPos = -1;
		hide();
	}

	/// <summary>
	/// args is a currency type: 1 updates the gold text, 32 updates the puzzle coin text shortened
	/// to 3 digits, and any other type is ignored.
	/// </summary>
	private void OnRefreshCurrency(object args)
	{
		var type = (int)args;
		switch (type)
		{
			case 1:
				_model.txt_gold.setString(hme.role.getCurrency(1).SimplifyNumberLength());
				break;

			case 32:
				_model.txt_puzzleCoin.setString(hme.role.getCurrency(32).SimplifyNumberLength(3));
				break;
		}
	}
	/// <summary>
	/// Clones the reward_process template once per threshold under the same parent. Each clone is
	/// named after its score as a fraction of the top score, and the box scale grows 1, 1.5, 2 and
	/// so on by index.
	/// </summary>
	private void InstantiateProgressObjs()
	{
		var sList = GPuzzleGameMainConfig.scoreSectionTool.needScoreDic.get(_functionId);
		rewardprogressObjs = new UIElement_puzzleScoreGift[sList.Count];
		int MaxScore = sList.get(sList.Count - 1);
		for (int i = 0; i < sList.Count; i++)
		{
			int score = sList.get(i);
			var gameObject = UnityEngine.Object.Instantiate(_model.reward_process.gameObject, _model.reward_process.gameObject.transform.parent);
			gameObject.name = ((float)score / MaxScore).ToString();
			gameObject.SetActive(true);
			int tmp_key = i + 1;
			Vector3 loPosition = new Vector3((float)tmp_key / (float)sList.Count * (GroupScoreFullLength - GroupScoreOffset) + GroupScoreOffset, _model.reward_process.gameObject.transform.localPosition.y);
			gameObject.gameObject.GetComponent<RectTransform>().anchoredPosition = loPosition;
			var uiElement = new UIElement_puzzleScoreGift();
			uiElement.name = "puzzleScoreGift";
			uiElement.init(gameObject);
			rewardprogressObjs[i] = uiElement;


			float scale = 1f + i * 0.5f;
			ChangeTheScale(uiElement, scale);
		}
	}
	/// <summary>
	/// Maps a score onto the bar, where each threshold owns an equal 1/count share, so threshold i
	/// sits at (i+1)/count, the same fraction used to place its box. With thresholds [100, 300,
	/// 600]: score 50 gives 0.1667, 100 gives 0.3333, 200 gives 0.5, and 700 gives 1. An empty list
	/// falls through and returns the score itself.
	/// </summary>
	private float GetPercent(int score)
	{
		var sList = GPuzzleGameMainConfig.scoreSectionTool.needScoreDic.get(_functionId);

		for (int i = 0; i < sList.Count; i++)
		{
			int tmp_key = i + 1;
			if (score < sList.get(i))
			{
				return score / (float)sList.get(i) * (int)tmp_key / (float)sList.Count;
			}
			else if (score >= sList.get(i) && tmp_key < sList.Count && score < sList.get(tmp_key))
			{
				return (int)tmp_key / (float)sList.Count + ((float)score - sList.get(i)) / (sList.get(i + 1) - sList.get(i)) * ((float)1 / (float)sList.Count);
			}
			else if (score >= sList.get(sList.Count - 1))
			{
				return 1;
			}
		}
		return score;

	}


	/// <summary>
	/// Shows the total score, moves the slider, and sets the icon, effect and click handler of
	/// every box. Callers must have created rewardprogressObjs first, because it is indexed in step
	/// with the threshold list.
	/// </summary>
	public void InitProgress()
	{
		int currentScore = hme.puzzleGame.getHPartData().funcDataMap.get(_functionId).totalScore;
		_model.txt_Score.setString(currentScore.ToString());

		var sList = GPuzzleGameMainConfig.scoreSectionTool.needScoreDic.get(_functionId);
		if (_model.progress_groupScore.transform == null)
		{
			return;
		}
		// beforeTotalScore of -1 means no earlier value exists, so the first display does not
		// animate.
		if (hme.puzzleGame.beforeTotalScore == -1)
		{
			hme.puzzleGame.beforeTotalScore = currentScore;
		}
		int beforeScore = hme.puzzleGame.beforeTotalScore;
		_model.slider_groupScore.slider.handleRect.gameObject.SetActive(true);
		if (Mathf.Abs(currentScore - beforeScore) > 0)
		{
			// When the score has changed since the last display, the slider tweens linearly from
			// the old fraction to the new one over 1.5 s, and the new score is stored only when
			// the tween completes.
			float startPercent = GetPercent(beforeScore);
			float endPercent = GetPercent(currentScore);
			_model.slider_groupScore.slider.value = Mathf.Clamp(startPercent, 0, 1);
			_model.slider_groupScore.slider.DOValue(Mathf.Clamp(endPercent, 0, 1), 1.5f).SetEase(DG.Tweening.Ease.Linear).OnComplete(() =>
			{
				_model.slider_groupScore.slider.value = Mathf.Clamp(endPercent, 0, 1);
				hme.puzzleGame.beforeTotalScore = currentScore;
				_model.slider_groupScore.slider.handleRect.gameObject.SetActive(!(_model.slider_groupScore.slider.value >= GGlobal.progressFlashMin || _model.slider_groupScore.slider.value <= GGlobal.progressFlashMax));
			});

		}
		else
		{
			float percent = GetPercent(currentScore);
			_model.slider_groupScore.slider.value = Mathf.Clamp(percent, 0, 1);
			hme.puzzleGame.beforeTotalScore = currentScore;
			_model.slider_groupScore.slider.handleRect.gameObject.SetActive(!(_model.slider_groupScore.slider.value >= GGlobal.progressFlashMin || _model.slider_groupScore.slider.value <= GGlobal.progressFlashMax));
		}
		int levelLevel = hme.hrole.getHPartData().levelLevel;
		var dic = GPuzzleGameMainConfig.scoreSectionTool.sectionToolDic.get(_functionId);
		for (int i = 0; i < rewardprogressObjs.Length; i++)
		{
			var ScoreGift = rewardprogressObjs[i];
			ScoreGift.eff.setActive(false);
			int score = sList.get(i);
			SectionTool<int> tool = dic.get(score);
			// Reward id for this box, chosen by threshold score and then by the player's
			// levelLevel.
			int reward = tool.get(levelLevel);



			ScoreGift.Button.transform.GetComponent<Animator>().enabled = false;
			// This sets the final-reward icons first; boxes other than the last one replace them a
			// few lines below.
			ScoreGift.Image.load(hme.puzzleGame.IsContainIndex(_functionId, i) ? GPuzzleGameMainConfig.getG(_functionId).finalRewardOpenIcon : GPuzzleGameMainConfig.getG(_functionId).finalRewardCloseIcon);
			ScoreGift.Image.setActive(true);
			if (i != rewardprogressObjs.Length - 1)
			{
				ScoreGift.libao.setActive(false);
				if (currentScore >= score && !hme.puzzleGame.IsContainIndex(_functionId, i))
				{
					ScoreGift.eff.setActive(true);
				}
				ScoreGift.Image.load(hme.puzzleGame.IsContainIndex(_functionId, i) ? GPuzzleGameMainConfig.getG(_functionId).rewardOpenIcon : GPuzzleGameMainConfig.getG(_functionId).rewardCloseIcon);
			}
			else
			{
				// The last box shows a looping Spine gift unless it has been reached and already
				// claimed; in that case it keeps the static open icon.
				if (currentScore >= score)
				{
					if (!hme.puzzleGame.IsContainIndex(_functionId, i))
					{
						ScoreGift.Image.setActive(false);
						ScoreGift.eff.setActive(true);
						LoadControl.loadOne(GPuzzleGameMainConfig.getG(_functionId).finalRewardSmallSpine, () =>
						{
							ScoreGift.libao.setActive(true);
							ScoreGift.libao.skeleton.skeletonDataAsset = LoadControl.getResource(GPuzzleGameMainConfig.getG(_functionId).finalRewardSmallSpine) as SkeletonDataAsset;
							ScoreGift.libao.skeleton.Initialize(true);
							ScoreGift.libao.skeleton.AnimationState.SetAnimation(0, GPuzzleGameMainConfig.getG(_functionId).finalRewardSmallSpineAnimation, true).Complete += ((entry) =>
							{
							});
						}, -1);
					}
					else
					{
						ScoreGift.libao.setActive(false);
					}
				}
				else
				{
					ScoreGift.Image.setActive(false);
					ScoreGift.eff.setActive(false);
					LoadControl.loadOne(GPuzzleGameMainConfig.getG(_functionId).finalRewardSmallSpine, () =>
					{
						ScoreGift.libao.setActive(true);
						ScoreGift.libao.skeleton.skeletonDataAsset = LoadControl.getResource(GPuzzleGameMainConfig.getG(_functionId).finalRewardSmallSpine) as SkeletonDataAsset;
						ScoreGift.libao.skeleton.Initialize(true);
						ScoreGift.libao.skeleton.AnimationState.SetAnimation(0, GPuzzleGameMainConfig.getG(_functionId).finalRewardSmallSpineAnimation, true).Complete += ((entry) =>
						{
						});
					}, -1);
				}

			}
			int index = i;
			ScoreGift.Text_number.setString(((long)score).SimplifyNumberLength(3));
			// currentScore and score are captured, so a click uses the values of this call until
			// InitProgress runs again. A reached, unclaimed box sends a claim; every other case
			// shows a preview of its items.
			ScoreGift.Button.click = () =>
			{
				if (currentScore >= score)
				{
					if (hme.puzzleGame.IsContainIndex(_functionId, index))
					{
						HGameUI.itemTips.showTips(this, RewardConfig.get(reward).getShowItems(), ScoreGift.Button.gameObject, false, false, "");
					}
					else
					{
						if (!hme.hsystem.checkOnline(true))
						{
							return;
						}

						OnClickReward(index);
					}
				}
				else
				{
					HGameUI.itemTips.showTips(this, RewardConfig.get(reward).getShowItems(), ScoreGift.Button.gameObject, false, false, "");
				}
			};
		}


	}

	private void InitTime()
	{
		ActivityConfig config = GActivityConfig.getG(FunctionId.puzzleGame);
		if (config == null)
		{
			return;
		}

		// Remaining milliseconds until the activity's next end time. At zero or below, an alert is
		// shown, the screen hides, and the timer is still started at 0.
		long timemill = DateControl.getTimeMillis();
		long endTime = config.endTimeT.getNextTime() - timemill;
		if (endTime <= 0)
		{
			HGameUI.alert2.showAlert1(string.Empty, GTextEnum.Activity_end, GTextEnum.Ok, this.hide);
			this.hide();
			endTime = 0;
		}

		initTime(_model.Node_time.transform, endTime);
	}
	protected override void dispose()
	{
		base.dispose();
		// _initGiftBox is not set back here, so the boxes are not created again on later entries.
		rewardprogressObjs = null;
	}
	protected override void onEnter()
	{
		base.onEnter();
		if (!hme.hsystem.checkOnline(true))
		{
			hide();
			return;
		}

		// The boxes are instantiated on the first entry only.
		if (_initGiftBox)
		{
			_initGiftBox = false;
			InstantiateProgressObjs();
		}

		InitTime();
		// The list must be rebuilt before SetViewProgress, which looks up page indices in it.
		mapLists = new SList<JigsawMapItem>();
		OnRefreshCurrency(32);
		OnRefreshCurrency(1);
		InitMapList();
		RefreshList();
		InitProgress();
		SetViewProgress();
		// Sets _grandRewardId, which OnGrandClick needs just below.
		RefreshGrandReward();
		int popupType = GetGrandRewardPopupType();
		// On the first open, popup type 1 or 2 shows the grand reward. After that, only type 2
		// shows it, at most once per day.
		if (hme.hactivity.CheckIsFirstOpen(FunctionId.puzzleGame))
		{
			if ((1 == popupType) || (2 == popupType))
			{
				OnGrandClick();
			}
			hme.hactivity.SetIsOpen(FunctionId.puzzleGame, hme.getTimeMillis());
			hme.hactivity.SetIsFirstOpen(FunctionId.puzzleGame);
		}
		else if ((2 == popupType) && (!hme.hactivity.GetIsOpenInSameDay(FunctionId.puzzleGame)))
		{
			OnGrandClick();
			hme.hactivity.SetIsOpen(FunctionId.puzzleGame, hme.getTimeMillis());
		}


		activityGiftShowTool.initData(_functionId, GTextEnum.PuzzleGiftShowTitle, null);

		FbEventLog.Instance.Log_fb_event(13, "", "");

		HDebrisExchangeShopUI.CheckShopButton(_functionId, _model.debrisExchangeShopBtn, true, null);
	}

	/// <summary>
	/// Returns 0 when the function has no grand reward config, and 0 shows no popup.
	/// </summary>
	private int GetGrandRewardPopupType()
	{
		GActivityGrandRewardConfig config = GActivityGrandRewardConfig.getG(_functionId);
		if (config != null)
		{
			return config.popupType;
		}

		return 0;
	}

	/// <summary>
	/// With processScrollPos at -1, the view scrolls to the highest finished picture. If every
	/// picture is finished, it uses the id one below instead. Example: finished id 3 sits at list
	/// index 3, so the page is 4 and the position is 3 * coverWidth. With nothing finished it falls
	/// through, focuses page 2 (the first real picture) and scrolls to 0. Any other stored value is
	/// divided by 1000 and restored.
	/// </summary>
	private void SetViewProgress()
	{
		if (hme.puzzleGame.processScrollPos == -1)
		{
			int pictureId = hme.puzzleGame.GetFinishedMaxPictureId(_functionId);
			int pictureConfigId = hme.puzzleGame.GetFunctionMaxPictureId(_functionId);
			if (pictureId == pictureConfigId)
			{
				pictureId--;
			}

			if (pictureId != 0)
			{
				int page = MaplistGetPageByPictureId(pictureId);
				CaculatingViewPosAndSetting((page) + 1);
				hme.puzzleGame.processPage = page + 1;
				return;
			}
			else
			{
				hme.puzzleGame.processScrollPos = 0;
				hme.puzzleGame.processPage = 1;
			}
		}

		if (hme.puzzleGame.processPage == 1 || hme.puzzleGame.processPage == 0 || hme.puzzleGame.processScrollPos == 0)
		{
			OnRefreshPage(2);//pass => show mask
			hme.puzzleGame.processScrollPos = 0;
			UiPuzzleSScrollView.scrollView.setScrollPosion(0);
		}
		if (hme.puzzleGame.processScrollPos != 0)
		{
			var value = hme.puzzleGame.processScrollPos / 1000.0f;
			UiPuzzleSScrollView.scrollView.setScrollPosion(value);
		}
	}



	/// <summary>
	/// Linear scan where the last match wins; returns -1 when the id is absent. Indices count the
	/// head entry, so the first real picture is at 1.
	/// </summary>
	public int MaplistGetPageByPictureId(int pictureId)
	{
		int result = -1;
		for (int i = 0; i < mapLists.Count; i++)
		{
			if (mapLists[i]._pictureId.Equals(pictureId))
			{
				result = i;
			}
		}

		return result;
	}

	public void CaculatingViewPosAndSetting(int page)
	{
		float width = (CaculatingViewPos(page));
		// The cast applies to width before the multiply, so the stored value drops width's
		// fractional part.
		hme.puzzleGame.processScrollPos = (int)width * 1000;
		UiPuzzleSScrollView.scrollView.setScrollPosion(width);
	}
	public float CaculatingViewPos(int page)
	{
		// Page 1 maps to 0, and each further page adds one grid cover width.
		return (page - 1) * (UiPuzzleSScrollView.scrollView).getGridCoverWidth();
	}

	/// <summary>
	/// 初始化地图集合
	/// </summary>
	private void InitMapList()

    {
		// Keeps only pictures whose config id equals _functionId.
		var dic = GPuzzleGamePictureConfig.getGDic();

		JigsawMapItem head = new JigsawMapItem();
		head._pictureId = 0;
		head.isTransparent = true;
		mapLists.add(head);
		foreach (var item in dic)
		{
			if (item?.id == _functionId)
			{
				JigsawMapItem tmpMap = new JigsawMapItem();
				tmpMap._pictureId = item.pictureId;
				tmpMap.isTransparent = false;
				mapLists.add(tmpMap);
			}
		}
		// The head (id 0) is sorted along with the pictures. The tail is appended after sorting,
		// so it always stays last.
		mapLists.sort((v1, v2) =>
		{
			return v1._pictureId <= v2._pictureId ? -1 : 1;
		});
		JigsawMapItem tail = new JigsawMapItem();
		tail._pictureId = 255;
		tail.isTransparent = true;
		mapLists.add(tail);
	}
	public void ReSizePuzzleSscrollView()
	{
		// How far grid 1 must shift so that its centre lands at the centre of the screen.
		float diffX = (ImageMatch.realWidth / 2 - (UiPuzzleSScrollView.scrollView).getGridWidth() / 2 - UiPuzzleSScrollView.getGrid(1).transform.anchoredPosition.x);

		Vector3 WillChangePos = UiPuzzleSScrollView.transform.anchoredPosition;
		// The view is moved by that distance plus 50, and its content is offset back by -diffX.
		this._scrollViewNormalPosX = WillChangePos.x + diffX + 50;
		UiPuzzleSScrollView.transform.anchoredPosition = new Vector3(this._scrollViewNormalPosX, WillChangePos.y, WillChangePos.z);

		Quaternion durPosition = Quaternion.Euler(new Vector3(0, 0, 0));
		UiPuzzleSScrollView.transform.transform.localRotation = durPosition;
		UiPuzzleSScrollView.scrollView.SetOffset(-diffX);
	}
	public void RefreshList()
	{
		UiPuzzleSScrollView.setDataList(mapLists);
	}

	protected override void onExit()
	{
		base.onExit();

		// Stops the gift timer and closes the debris shop if it is open, so neither outlives this
		// screen.
		activityGiftShowTool.ClearGiftTime();


		if (HGameUI.debrisExchangeShop.isShow)
		{
			HGameUI.debrisExchangeShop.hide();
		}
	}
	private void RefreshGrandReward()
	{
		// The grand reward is the reward of the last threshold. Its first item must be currency 1,
		// whose amount is shown in both grand-reward texts; an empty reward or any other first
		// item only logs an error.
		_grandRewardId = GetGrandReward(_functionId);
		RewardConfig config = RewardConfig.get(_grandRewardId);
		if(config.items.Length > 0)
		{
			if (GItemConfig.getG(config.items[0].key).isTargetCurrency(1))
			{
				var GoldNumber = ((long)config.items[0].value).SimplifyNumberLength();
				_model.Text_PuzzleGrand.setString(GoldNumber);
				_model.Text_GrandShowWindow.setString(GoldNumber);
			}
			else
			{
			    Ctrl.errorLog("@策划，忘记奖励第一个是金币的约定了吗, reward id " + _grandRewardId);
			}
		}
		else
		{
			Ctrl.errorLog("@策划，没有拼图大奖, reward id " + _grandRewardId);
		}
	}

	private void OnGrandClick()
	{
		HGameUI.activityGrandRewardShow.RewardShow(_functionId, _grandRewardId);
	}

	private void OnGrandCloseClick()
	{
		_model.GrandShowWindow.setActive(false);
	}
	private void SaveCacheProgress()
	{
		// Stored as the scroll value times 1000, truncated; 2.3456 is stored as 2345.
		int tp = (int)(UiPuzzleSScrollView.scrollView.getScrollPosion * 1000);
		hme.puzzleGame.processScrollPos = tp;
	}

	/// <summary>
	/// page is 1-based, like OnRefreshPage. The effect starts at that page's grid root and moves to
	/// the score image in 0.7 s, then hides and sets the model's local position to Vector3.one.
	/// </summary>
	void PlayFlyingEffect(int page)
	{
		page = page - 1;
		_model.eff_puzzle_end.setActive(true);
		int processIndex = page % UiPuzzleSScrollView.gridSize;
		Vector3 toPosition = UiPuzzleSScrollView.getGrid(processIndex).transform.Find("root").position;
		_model.eff_puzzle_end.transform.position = new Vector3(toPosition.x, toPosition.y);

        Vector3 endPos = _model.eff_puzzle_end.transform.parent.InverseTransformPoint(_model.progress_groupScore.transform.Find("Image_score").position);
		_model.eff_puzzle_end.transform.DOLocalMove(endPos, 0.7f).OnComplete(() =>
		{
			_model.eff_puzzle_end.setActive(false);
			_model.transform.localPosition = Vector3.one;
		});

	}



	/// <summary>
	/// Public entry for returning from the inner puzzle, delayed by 300 ms. A finished picture
	/// scrolls to the next page, or stays on its own page if it is the highest id. Example: id 3 at
	/// index 3 gives page 4, so the view scrolls to 3 * coverWidth and the effect flies from grid 3
	/// % gridSize. Unfinished pictures fly from the next page when _isCommit is set, from their own
	/// page when isContinued is set, and otherwise not at all.
	/// </summary>
	public void AfterInnerFinish(bool finishStatus,int _pictureId)
    {
		setTimeOut(() =>
		{
			if (finishStatus)
			{
				int tp = 0;
				tp = HGameUI.thePuzzle.MaplistGetPageByPictureId(_pictureId);
				if (!_pictureId.Equals(hme.puzzleGame.GetFunctionMaxPictureId(_functionId)))
				{
					tp = tp + 1;
				}
				else
				{
					tp = HGameUI.thePuzzle.MaplistGetPageByPictureId(_pictureId);
				}
				

				HGameUI.thePuzzle.CaculatingViewPosAndSetting(tp);
				PlayFlyingEffect(tp);
			}
			else
			{


				int tp = 0;
				tp = HGameUI.thePuzzle.MaplistGetPageByPictureId(_pictureId);

				if(hme.puzzleGame._isCommit)
                {
					PlayFlyingEffect(tp + 1);
				}
				else
				{
					if (hme.puzzleGame.isContinued)
					{
						PlayFlyingEffect(tp);
					}
				}
			}
			
		}, 300);
    }
	/// <summary>
	/// Multiplies the scales of the gift Spine, the icon and the effect by scale, and pins the gift
	/// Spine's y position at 134.
	/// </summary>
	private void ChangeTheScale(UIElement_puzzleScoreGift gift, float scale)
	{
		Vector3 localScale = gift.libao.transform.localScale;
		Vector3 imgLocalScale = gift.Image.transform.localScale;
		Vector3 localScaleEff = gift.eff.gameObject.transform.localScale;
		Vector2 winLocalPosResult = gift.libao.transform.anchoredPosition;
		gift.libao.transform.localScale = new Vector3(localScale.x * scale, localScale.y * scale, localScale.z * scale);
		gift.Image.transform.localScale = new Vector3(imgLocalScale.x * scale, imgLocalScale.y * scale, imgLocalScale.z * scale);
		gift.eff.gameObject.transform.localScale = new Vector3(localScaleEff.x * scale, localScaleEff.y * scale, localScaleEff.z * scale);
		gift.libao.transform.anchoredPosition = new Vector2(winLocalPosResult.x, 134);
	}



	/// <summary>
	/// Reward id of the highest threshold for the player's current level.
	/// </summary>
	public int GetGrandReward(int functionId)
	{
		var sList = GPuzzleGameMainConfig.scoreSectionTool.needScoreDic.get(functionId);

		return GetRewardByIndex(functionId, sList.Count - 1);
	}
	/// <summary>
	/// Reward ids depend on the player's levelLevel, so the same index can give different rewards.
	/// </summary>
	private int GetRewardByIndex(int functionId, int index)
	{
		int levelLevel = hme.hrole.getHPartData().levelLevel;
		var rewardId = GPuzzleGameMainConfig.scoreSectionTool.GetRewardIDByIndex(functionId, index, levelLevel);
		return rewardId;
	}

	/// <summary>
	/// Events 450, 438 and 631 all refresh the gift display.
	/// </summary>
	private void OnRefreshOperationActivity(object obj)
	{
		activityGiftShowTool.RefreshGift();
	}
	
	private void OnDaily()
	{
		activityGiftShowTool.RefreshGift();
	}
	
	private void OnActivityPackOpen()
	{
		activityGiftShowTool.RefreshGift();
	}

	/// <summary>
	/// Set by init and cleared by the first onEnter.
	/// </summary>
	private bool _initGiftBox = false;
}
