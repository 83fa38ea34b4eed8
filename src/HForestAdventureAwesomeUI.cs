/*
 * Shows a reward result panel. An optional grand prize, given by a reward config id, moves along a
 * curve into place and grows; then the reward list appears and the panel can be closed. On a tap,
 * gold and non-gold rewards become icons that fly toward targets on other screens. goldFlyEnd and
 * propFlyEnd record whether each kind is still in flight, and the flight path hides the panel only
 * in checkAllFlyEnd, once both are true. The scroll list's render callback also feeds this state
 * by recording the coin cell and queuing prop cells, so the exit animation relies on cells having
 * been rendered first.
 */
using System;
using DG.Tweening;
using ShineEngine;
using TriPeaks.Card;
using UnityEngine;

public class HForestAdventureAwesomeUI : HGameUIBase
{
	public HPlayer hme = HGameC.player;

	private UIModel_forestAdventureAwesomeUI _model;
	
	/// <summary>
	/// Item list taken from the show arguments at index 2; it is the scroll list's data and is
	/// indexed by data index in the render callback.
	/// </summary>
	private ShineEngine.SList<ItemData> _rewardItems;

	/// <summary>
	/// Gates mask clicks; it is set true only when the grand prize path animation completes.
	/// </summary>
	private bool _canClose;

	/// <summary>
	/// Anchored position captured once in init; its y is reused when a grand prize is shown.
	/// </summary>
	private Vector2 _scrollRewardNormalPos;

	/// <summary>
	/// Transform of the most recently rendered gold cell; non-null means gold in the list still
	/// needs a flight.
	/// </summary>
	private Transform _rewardCoin;
	
	/// <summary>
	/// Parallel to propConfigs: entry i here is the start transform for the icon of propConfigs[i],
	/// and a non-gold grand prize is added first.
	/// </summary>
	private SList<Transform> propTrans = new SList<Transform>();
	
	private SList<GItemConfig> propConfigs = new SList<GItemConfig>();
	
	private bool propFlyEnd;
	
	private bool goldFlyEnd;

	protected override UIModel createModel()
	{
		return this._model = new UIModel_forestAdventureAwesomeUI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void init()
	{
		base.init();
		this._model.Button_Mask.click = new Action(this.OnClickBtnMask);
		this._model.scrollReward.setDataAction(new Action<int, int>(this.OnRenderRewardItem));
		this._model.scrollReward.scrollView.lockScroll = true;
		this._scrollRewardNormalPos = this._model.scrollReward.transform.anchoredPosition;
	}

	protected override void dispose()
	{
		base.dispose();
	}

	protected override void onEnter()
	{
		base.onEnter();
		// Expects an object[] with a boxed int at [1] and the item list at [2]; the unboxing cast
		// fails if [1] is not an int.
		int tRewards = (int) ((object[]) this._showArgs)[1];
		this._rewardItems = ((object[]) this._showArgs)[2] as ShineEngine.SList<ItemData>;
		RefreshUI(tRewards);
	}

	protected override void onExit()
	{
		base.onExit();
	}

	private void RefreshUI(int finalRewardId)
	{
		_canClose = false;
		// Both flags start true, meaning nothing is left to fly. They turn false when a grand
		// prize of that kind is shown or when a non-gold cell is rendered.
		goldFlyEnd = true;
		propFlyEnd = true;
		propTrans.clear();
		propConfigs.clear();
		_rewardCoin = null;
		_model.effectRoot.setActive(false);
		_model.scrollReward.setActive(false);
		_model.Image_title.setActive(false);
		_model.Text_tap.setActive(false);
		_model.firstItemRoot.setActive(true);
		_model.Text_tap.setString(GTextEnum.Click_to_close);
		_model.grandPrizeRoot.transform.localScale = Vector3.one;
		_model.grandPrizeRoot.transform.anchoredPosition = _model.grandPrizeStartPos.transform.anchoredPosition;
		var scrollY = 0f;
		// A finalRewardId of zero or less hides the grand prize and leaves scrollY at 0, so the
		// list sits at y 0 instead of its normal y.
		bool showFirst = finalRewardId > 0;
		_model.firstItemRoot.setActive(showFirst);
		if (showFirst)
		{
			RewardConfig reward = RewardConfig.get(finalRewardId);
			// Only the first item of the reward config is displayed and flown.
			var itemConfig = GItemConfig.getG(reward.items[0].key);
			if (itemConfig.isTargetCurrency(SharedConst.CURRENCY_TYPE_GOLD))
			{
				_model.Text_grandPrizeNum.setString("x" + GGameUtils.FormatCoinShow(reward.items[0].value));
				goldFlyEnd = false;
			}
			else
			{
				_model.Text_grandPrizeNum.setString("x" + reward.items[0].value);
				propFlyEnd = false;
				propTrans.add(_model.grandPrizeRoot.transform);
				propConfigs.add(itemConfig);
			}

			scrollY = _scrollRewardNormalPos.y;
		}
		
		// Cells rendered by OnRenderRewardItem, registered in init, set _rewardCoin and append to
		// the prop lists.
		_model.scrollReward.setDataList(_rewardItems);
		var scrollX = _scrollRewardNormalPos.x;
		//計算道具少於10個的時候  讓道具往有邊平鋪
		if (_rewardItems.Count < 10)
		{
			var cellWidth = _model.scrollReward.scrollView.getGridCoverWidth();
			// With 6 items, a cover width of 200 and scale 1: (10 - 6) * 100 * 1 = 400. This value
			// replaces the normal x rather than being added to it.
			scrollX = (10 - _rewardItems.Count) * (cellWidth / 2) * _model.scrollReward.transform.localScale.x;
		}
		_model.scrollReward.transform.anchoredPosition = new Vector2(scrollX, scrollY);

		// Delayed start of the grand prize entrance; everything else stays hidden until its path
		// completes.
		setTimeOut(() =>
		{
			var startPos = _model.grandPrizeStartPos.transform.position;
			var endPos = _model.grandPrizeEndPos.transform.position;
			float subY = startPos.y - endPos.y;
			subY *= 0.2f;
			// The control point keeps the start x and uses a y of 20% of the vertical drop. For
			// example, start y 300 and end y 100 give a y of 40.
			var center = new Vector3(startPos.x, subY);
			Vector3[] wayPoints = CardUtility.CalculateQuadraticParameter(startPos, endPos, center);
			_model.grandPrizeRoot.transform.DOPath(wayPoints, 0.5f, PathType.CatmullRom, PathMode.Full3D)
				.onComplete += () =>
			{
				_model.effectRoot.setActive(true);
				_model.scrollReward.setActive(true);
				_model.Image_title.setActive(true);
				_model.Text_tap.setActive(true);
				_canClose = true;
			};
			// Runs alongside the 0.5 path, so the prize reaches scale 1.7 as it arrives.
			_model.grandPrizeRoot.transform.DOScale(1.7f, 0.5f);
		}, 500);
	}
	
	/// <summary>
	/// index is the grid slot and dataIndex the position in _rewardItems. Each gold cell overwrites
	/// _rewardCoin, so the last one rendered is the one flown.
	/// </summary>
	private void OnRenderRewardItem(int index, int dataIndex)
	{
		UIElement_forestAdventureRewardItem ui = _model.scrollReward.getGrid(index);
		ItemData tData = _rewardItems[dataIndex];
		ui.Image_tag.setActive(false);
		GItemConfig iconfig = GItemConfig.getG(tData.id);
		ui.Image_item.load(iconfig.icon);
		if (iconfig.isTargetCurrency(SharedConst.CURRENCY_TYPE_GOLD))
		{
			_rewardCoin = ui.Root.gameObject.transform;
			ui.Text_num.setString("x" + GGameUtils.FormatCoinShow(tData.num));
		}
		else
		{
			propFlyEnd = false;
			ui.Text_num.setString("x" + tData.num);
			propTrans.add(ui.Root.gameObject.transform);
			propConfigs.add(GItemConfig.getG(iconfig.id));
		}
	}

	private void PlayExitAnimator()
	{
		// Touch stays disabled until checkAllFlyEnd sees both flights finished.
		GUIControl.setTouchEnabled(false);
		_model.Image_title.setActive(false);
		_model.Text_tap.setActive(false);;
		_model.firstItemRoot.setActive(false);
		_model.scrollReward.setActive(false);
		// A pending gold grand prize flies from 50 units below its root. The list's coin cell is
		// used only when no gold grand prize is pending.
		if (!goldFlyEnd)
		{
			// The start point is in the local space of firstItemRoot's parent.
			FlyGold(_model.firstItemRoot.transform.localPosition + new Vector3(0, -50));
		}
		else if (_rewardCoin != null)
		{
			goldFlyEnd = false;
			// Converts the coin cell's world position into the outer model's local space, which is
			// where FlyGold parents its coins.
			FlyGold(HGameUI.gameOuter.getSModel().transform.InverseTransformPoint(_rewardCoin.position));
		}
		if (!propFlyEnd)
		{
			FlyProp();
		}
	}

	/// <summary>
	/// Spawns 10 scaled coin copies under the outer model. Each flies a curve toward the gold
	/// column whose control point uses the target x, the start y and a random offset, and launches
	/// are staggered 0.08 apart.
	/// </summary>
	private void FlyGold(Vector3 goidInitPos)
	{
		var targetPos = HGameUI.commonColumn.GetGoldLocalPos();
		var movePos = new Vector3(targetPos.x, goidInitPos.y);
			
		float count = 10;
		var scale = new Vector3(0.35f, 0.35f, 1);
		Sequence sequence = DOTween.Sequence();
		// Shared across all coin callbacks, so AddDynamicGold runs only on the first arrival while
		// every arrival vibrates and pulses the column.
		var isAddDynamicGold = false;
		for (int i = 0; i < count; i++)
		{
			GameObject image = UnityEngine.Object.Instantiate(_model.animator_Image_gold.gameObject);
			image.SetActive(false);
			image.transform.SetParent(HGameUI.gameOuter.getSModel().transform);
			image.transform.localPosition = goidInitPos;
			image.transform.localScale = scale;
			image.SetActive(true);
			// Integer Random.Range excludes the maximum, giving offsets of -100..99 and -150..149.
			var offset = new Vector3(UnityEngine.Random.Range(-100, 100), UnityEngine.Random.Range(-150, 150));
			var point2 = movePos + offset;
			Vector3[] movePath = CardUtility.CalculateQuadraticParameter(goidInitPos, targetPos, point2);
			sequence.AppendInterval(0.08f);
			sequence.AppendCallback(delegate()
			{
				image.transform.DOLocalPath(movePath, 1f, PathType.CatmullRom, PathMode.Full3D)
					.SetEase(Ease.InCubic).OnComplete(delegate()
					{
						if (!isAddDynamicGold)
						{
							HGameUI.commonColumn.AddDynamicGold(0L);
							isAddDynamicGold = true;
						}
						VibrationControl.play(VibrationType.Button2);
						HGameUI.commonColumn.PlayGoldScaleAnim();
						image.gameObject.SetActive(false);
						UnityEngine.Object.Destroy(image);
					});
			});
		}
		
		// Launches take 10 × 0.08 = 0.8; the last coin lands at 1.8, and the trailing 1.8 wait
		// ends the sequence at 2.6, after every 1-second flight.
		sequence.AppendInterval(1.8f);
		sequence.OnComplete(() =>
		{
			goldFlyEnd = true;
			checkAllFlyEnd();
			HGameUI.commonColumn.PlayGoldEffect();
		});
	}
	
	/// <summary>
	/// Creates one sorted icon per queued prop at its start position, lifts it by (100, 200) while
	/// scaling it to 1.5, then moves it to its goal. propCount is shared by all completions, and
	/// the last one sets propFlyEnd.
	/// </summary>
	private void FlyProp()
	{
		int propCount = 0; 
		for (int i = 0; i < propTrans.Count; i++)
		{
			GameObject image = new GameObject();
			image.AddComponent<UnityEngine.UI.Image>();
			image.AddComponent<ImageLoader>().load(propConfigs[i].icon);
			image.transform.SetParent(HGameUI.gameOuter.getSModel().transform);
			image.transform.position = propTrans[i].position;
			image.transform.localScale = Vector3.one * 1.2f;
			Canvas c = image.AddComponent<Canvas>();
			c.overrideSorting = (true);
			c.sortingOrder = (300);
			Vector3 goalTa = HGameUI.gameOuter.GetLevelWorldPos();
			// Goal overrides run in order, so a later matching rule wins: store items go to the
			// decorate spot, and excavate items go to a panel only while it is shown.
			if (propConfigs[i].showType == ItemShowType.STORE)
			{
				goalTa = HGameUI.gameOuter.GetDecorateWorldPos();
			}
			if (propConfigs[i].isActionType(ActionType.ExcavateMetal) && HGameUI.excavateReward.isShow)
			{
				goalTa = HGameUI.excavateReward.GetDollarPos();
			}
			if (propConfigs[i].isActionType(ActionType.ExcavateTreasure) && HGameUI.excavateMaze.isShow)
			{
				goalTa = HGameUI.excavateMaze.GetPropPos(propConfigs[i].id);
			}
			var sq = DOTween.Sequence();
			sq.Append(image.transform.DOLocalMove(image.transform.localPosition + new Vector3(100, 200), 0.6f));
			sq.Insert(0, image.transform.DOScale(1.5f, 0.6f));
			sq.Append(image.transform.DOMove(goalTa, 0.6f));
			sq.OnComplete(delegate
			{
				VibrationControl.play(VibrationType.Button2);
				propCount++;
				UnityEngine.Object.Destroy(image);
				if (propCount == propTrans.Count)
				{
					propFlyEnd = true;
					checkAllFlyEnd();
				}
			});
		}
	}

	/// <summary>
	/// Called from both the gold and the prop completion; only the call made after both have
	/// finished re-enables touch and hides the panel.
	/// </summary>
	private void checkAllFlyEnd()
	{
		if (propFlyEnd && goldFlyEnd)
		{
			GUIControl.setTouchEnabled(true);
			this.hme.hrole.delayRefreshCoin.setOver();
			base.hide();
			HGameUI.gameOuter.changeMoveState(GamePlayType.Adventure);
		}
	}
	
	private void OnClickBtnMask()
	{
		if (!_canClose)
			return;
		// With nothing pending and no coin cell in the list, the panel hides at once without
		// flights.
		if (propFlyEnd && goldFlyEnd && _rewardCoin == null)
		{
			base.hide();
		}
		else
		{
			PlayExitAnimator();
		}
	}

	public override bool escHide()
	{
		return false;
	}
}
