/*
 * Plays an end-of-game reward animation in a fixed order: the pig slides in, an optional
 * multiplier badge grows and merges into the gold count, eight coins fly along curved paths into
 * the pig, then the pig slides back and the panel hides. The gold count and ratio come from the
 * show arguments. Each stage records its state so that a click on the mask can skip only that
 * stage. The shared tween, sequence, timeout index and coin list hold whatever is running so the
 * skip handler can stop it.
 */
using System;
using DG.Tweening;
using ShineEngine;
using TriPeaks.Card;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 额外奖励 存钱罐
/// </summary>
public class HEndGamePigSavingPotUI : HGameUIBase
{
	private UIModel_endGamePigSavingPotUI _model;

	private int _goldNum;
	private float _goldRatio;

	public HPlayer hme=HGameC.player;

	private enum State
	{
		PigIn,
		GoldRatio,
		GoldFly,
		PigOut
	}

	private State _state;
	
	private Tweener _tween;
	private Sequence _sequence;
	private readonly ShineEngine.SList<GameObject> _flyGoldList = new ShineEngine.SList<GameObject>();
	private int _timeoutIndex;

	private const float GoldScaleTime = 0.5f;
	private const float PigInTime = 0.5f;
	private const float RatioScaleTime = 0.5f;
	private const float RatioMoveTime = 0.5f;
	private const float RatioEffectTime = 0.5f;
	private const int FlyCoinCount = 8;
	private const float FlyCoinInterval = 0.08f;
	private const float FlyCoinTime = 1f;
	private const float PigOutTime = 0.5f;

	protected override UIModel createModel()
	{
		return _model = new UIModel_endGamePigSavingPotUI();
	}

	protected override void init()
	{
		base.init();
		_model.Image_mask.click = OnMaskClick;
	}

	protected override void onEnter()
	{
		base.onEnter();
		// The panel needs an int count followed by a float ratio, with exactly those types, or it
		// hides at once. The pattern variables shadow the fields, which is why the fields are
		// assigned through this.
		if (!(_showArgs.Length >= 2 && _showArgs[0] is int _goldNum && _showArgs[1] is float _goldRatio))
		{
			hide();
			return;
		}

		this._goldNum = _goldNum;
		this._goldRatio = _goldRatio;

		_model.ratio.setActive(false);
		_model.Effect_ratio.setActive(false);

		if (_goldRatio > 1)
		{
			// Before the multiplier is applied, the label shows the base amount. For 300 gold at
			// ratio 1.5 it reads x200.
			_model.downText.setString($"x{(int)Math.Round(_goldNum / _goldRatio)}");
			_model.Button_pigRatio.setActive(true);
			// A ratio within 0.01 of a whole number prints with no decimals, so 2 gives x2. Any
			// other ratio prints with one decimal, so 1.5 gives x1.5.
			var ratioString = Math.Abs(_goldRatio - (int)_goldRatio) < 0.01 ? $"x{_goldRatio:F0}" : $"x{_goldRatio:F1}";
			_model.Text_pigRatio.setString(ratioString);
			_model.Text_ratio.setString(ratioString);
		}
		else
		{
			_model.downText.setString($"x{_goldNum}");
			_model.Button_pigRatio.setActive(false);
		}

		_model.pig.transform.position = _model.Anchor_pigStart.transform.position;

		_model.gold.transform.localScale = Vector3.zero;
		_model.gold.transform.DOScale(1, GoldScaleTime).SetEase(Ease.OutBack);

		PigIn();
	}

	private void PigIn()
	{
		_state = State.PigIn;

		_tween = _model.pig.transform.DOAnchorPosX(0, PigInTime).SetEase(Ease.OutQuart).OnComplete(() =>
		{
			TimeDriver.instance.callLater(() =>
			{
				// A ratio of 1 or less skips the badge stage and goes straight to the coin flight.
				if (_goldRatio > 1)
				{
					ShowGoldRatio();
				}
				else
				{
					ShowGoldFly();
				}
			});
		});
	}

	private void ShowGoldRatio()
	{
		_state = State.GoldRatio;
		_model.ratio.setActive(true);
		var downTextPos = _model.downText.transform.localPosition;
		// The badge starts 200 units to the right of the count label, grows, then moves onto it.
		// When it arrives, the label switches to the full amount.
		_model.ratio.transform.localPosition = new Vector3(downTextPos.x + 200, downTextPos.y);
		_model.ratio.transform.localScale = Vector3.zero;
		_tween = _model.ratio.transform.DOScale(1, RatioScaleTime).SetEase(Ease.OutBack).OnComplete(() =>
		{
			_tween = _model.ratio.transform.DOMove(_model.downText.transform.position, RatioMoveTime).SetEase(Ease.OutBack).OnComplete(() =>
			{
				_model.Effect_ratio.setActive(true);
				_model.ratio.setActive(false);
				_model.downText.setString($"x{_goldNum}");
				// The index is kept so a skip can cancel the pending start of the coin flight.
				_timeoutIndex = setTimeOut(() =>
				{
					_model.Effect_ratio.setActive(false);
					ShowGoldFly();
				}, (int)(RatioEffectTime*1000));
			});
		});
	}

	private void ShowGoldFly()
	{
		_state = State.GoldFly;
		
		foreach (var go in _flyGoldList)
		{
			Destroy(go);
		}
		_flyGoldList.clear();
		
		var start = _model.gold.transform.position;
		var end = _model.Anchor_pig.transform.position;
		// The curve's control point sits above the pig at the height of the gold. Each coin shifts
		// it by up to 1 unit horizontally and 1.5 units vertically, so no two paths are quite the
		// same.
		var center = new Vector3(end.x, start.y);
		var goldScale = new Vector3(0.35f, 0.35f, 1f);

		_sequence = DOTween.Sequence();
		for (var i = 0; i < FlyCoinCount; i++)
		{
			var gobj = Instantiate(_model.coin.gameObject, _model.gold.transform);
			gobj.SetActive(false);
			gobj.transform.position = start;
			gobj.transform.localScale = goldScale;
			gobj.SetActive(true);
			
			var centerOffset = center + new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1.5f, 1.5f));
			var movePath = CardUtility.CalculateQuadraticParameter(start, end, centerOffset);
			// Each coin launches 0.08 s after the one before, so the eighth starts at 0.64 s. The
			// trailing one-second interval lets the last coin land before PigOut runs.
			_sequence.AppendInterval(FlyCoinInterval);
			_sequence.AppendCallback(() =>
			{
				gobj.transform.DOPath(movePath, FlyCoinTime, PathType.CatmullRom, PathMode.Full3D).SetEase(Ease.InCubic).OnComplete(()=>
				{
					gobj.gameObject.SetActive(false);
					Destroy(gobj);
					// A coin that lands destroys itself, leaves the list and plays sound 403.
					_flyGoldList.removeObj(gobj);
					GMainC.audio.playSoundByID(403, true);
				});
			});
			_flyGoldList.add(gobj);
		}

		_sequence.AppendInterval(FlyCoinTime);
		_sequence.OnComplete(PigOut);
	}

	private void PigOut()
	{
		_state = State.PigOut;

		_tween = _model.pig.transform.DOAnchorPosX(_model.Anchor_pigStart.transform.anchoredPosition.x, PigOutTime).SetEase(Ease.OutQuart).OnComplete(hide);
	}

	private void OnMaskClick()
	{
		switch (_state)
		{
			case State.PigIn:
				// The pig snaps to its end position. Kill(true) completes the tween, so its
				// OnComplete still schedules the next stage.
				_model.pig.transform.anchoredPosition = new Vector2(0, _model.pig.transform.anchoredPosition.y);
				_tween.Kill(true);
				break;
			case State.GoldRatio:
				// Kill(false) stops the badge tween without running its callbacks. The pending
				// timeout is then cancelled and the final label state is set directly.
				_tween.Kill(false);
				clearTimeOut(_timeoutIndex);
				_model.ratio.setActive(false);
				_model.Effect_ratio.setActive(false);
				_model.downText.setString($"x{_goldNum}");
				ShowGoldFly();
				break;
			case State.GoldFly:
				// The coins still in flight are destroyed, then the sequence is completed so its
				// OnComplete starts PigOut.
				foreach (var i in _flyGoldList)
				{
					Destroy(i);
				}
				_flyGoldList.clear();
				_sequence.Kill(true);
				break;
			case State.PigOut:
				// The slide-out tween is killed without completing it, so hide runs only once,
				// from here.
				_tween.Kill(false);
				hide();
				break;
		}
	}
}
