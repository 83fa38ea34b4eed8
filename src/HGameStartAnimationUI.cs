/*
 * Plays a short intro before a card game. A dimming mask fades in, a configured Spine character
 * slides in and plays one animation, then both fade or slide away and the UI hides. A StepTool
 * orders the steps, and the first show argument picks the animation config; id 0 skips straight to
 * the end step. _stepType records the running step, so mask clicks and late completion callbacks
 * only act on the step they belong to. _canClickMask blocks clicks during each transition.
 */
using TriPeaks.Gameplay;
using trip.weekend;
using UnityEngine;
using _HGame;
using DG.Tweening;
using ShineEngine;
using Spine.Unity;

public class HGameStartAnimationUI : HGameUIBase
{
	private UIModel_gameStartAnimationUI _model;
	private bool _canClickMask;
	private float _enterTime;
	private float _exitTime;
	private float _positionX;
	private int _gameStartAniId;
	private AnimationStepType _stepType;
	private StepTool _stepTool;
	/// <summary>
	/// Anchored y the character enters from and returns to when it slides out.
	/// </summary>
	private float _spineStartPosition = -1500;
	private float _maskAlpha = 0.7f;

	public HPlayer hme=HGameC.player;

	protected override UIModel createModel()
	{
		return _model = new UIModel_gameStartAnimationUI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void init()
	{
		base.init();
		_model.Button_mask.click = OnClickBtnMask;
	}

	protected override void dispose()
	{
		base.dispose();
		_stepTool?.clearStates();
		_stepTool = null;
	}

	protected override void onEnter()
	{
		base.onEnter();
		
		// With no id there is nothing to play, so the UI closes at once.
		if (_showArgs.Length == 0)
		{
			hide();
			return;
		}
		_gameStartAniId = (int)_showArgs[0];
		HideAllRoot();
		StartAnimation();
	}

	protected override void onExit()
	{
		base.onExit();
	}

	private void HideAllRoot()
	{
		_model.Image_mask.setAlpha(0f);
		_model.SpineRoot.setActive(false);
		_model.StreakFeedRoot.setActive(false);
	}

	private void StartAnimation()
	{
		_stepType = AnimationStepType.None;
		_stepTool = new StepTool();
		if (_gameStartAniId != 0)
		{
			_stepTool.addNext(1, PlayGameStartAnimation);
		}
		// EndAnimation is added as step 3; the start animation's exit later completes step 1.
		_stepTool.addNext(3, EndAnimation);
		_stepTool.checkStep();
	}


	private void EndAnimation()
	{
		_stepType = AnimationStepType.Done;
		_canClickMask = false;
		hide();
	}

	private void OnClickBtnMask()
	{
		// Clicks are off while a step enters or exits, and come back on after each timeout.
		if (!_canClickMask)
		{
			return;
		}
		switch (_stepType)
		{
			case AnimationStepType.GameStartAnimation:
				ExitGameStartAnimation(true);
				break;
			case AnimationStepType.StreakFeed:
				ExitStreakFeedAnimation(true);
				break;
		}
	}

	private void TweenMaskAlpha()
	{
		// A mask that is still visible is left as it is rather than faded in again.
		if (_model.Image_mask.image.color.a > 0f)
		{
			return;
		}
		var alpha = 0f;
		DOTween.To(()=> alpha, x=> alpha = x, _maskAlpha, _enterTime)
			.OnUpdate(() => { _model.Image_mask.setAlpha(alpha); });
	}

	private void PlayGameStartAnimation()
	{
		_stepType = AnimationStepType.GameStartAnimation;
		_model.SpineRoot.setActive(true);
		_canClickMask = false;
		var animationConfig = GGameStartAnimationConfig.getG(_gameStartAniId);
		_enterTime = animationConfig.enterTime;
		_exitTime = animationConfig.exitTime;
		_positionX = animationConfig.positionX;
		_model.Spine.transform.localScale = Vector3.one * animationConfig.scale;
		_model.Spine.transform.anchoredPosition = new Vector2(_positionX, _spineStartPosition);
		_model.Spine.skeleton.color = Color.white;
		TweenMaskAlpha();
		// The skeleton data loads asynchronously while the slide-in tween already runs. The
		// animation is set once both the load and the tween have completed, by whichever ends last.
		var loaded = false;
		System.Action playAnimation = null;
		LoadControl.loadOne(animationConfig.spinePath, () =>
		{
			_model.Spine.skeleton.skeletonDataAsset = LoadControl.getResource(animationConfig.spinePath) as SkeletonDataAsset;
			_model.Spine.skeleton.Initialize(true);
			loaded = true;
			// A load that ends after the slide-in plays the animation, unless a mask click has
			// already ended the start animation.
			if (_stepType == AnimationStepType.GameStartAnimation)
			{
				playAnimation?.Invoke();
			}
		});
		var animationName = animationConfig.animationName;
		var endPos = animationConfig.endPosition;
		_model.Spine.transform.DOAnchorPos(new Vector2(_positionX, endPos), _enterTime).onComplete = () =>
		{
			playAnimation = () =>
			{
				GMainC.audio.playSoundByID(127, true);
				_model.Spine.skeleton.AnimationState.SetAnimation(0, animationName, false)
					.Complete += _ =>
				{
					// A mask click during the animation has already run the exit.
					if (_stepType == AnimationStepType.GameStartAnimation)
					{
						ExitGameStartAnimation();
					}
				};
			};
			if (loaded)
			{
				playAnimation();
			}
		};
		// Skipping by click unlocks once the slide-in time has passed; an enterTime of 0.4 gives
		// 400 ms.
		setTimeOut(() =>
		{
			_canClickMask = true;
		}, (int)(_enterTime * 1000));
	}

	private void ExitGameStartAnimation(bool complete = false)
	{
		// Tells the card scene the intro is over before the fade starts. Setting the step to None
		// stops the completion handler and a late load from acting.
		var controller = HGameC.card.GetCardSceneBase();
		controller.GameStartPlayDone();
		_stepType = AnimationStepType.None;
		_canClickMask = false;
		var alpha = _maskAlpha;
		DOTween.To(() => alpha, x => alpha = x, 0, _exitTime)
			.OnUpdate(() => { _model.Image_mask.setAlpha(alpha); });
		// A click (complete true) fades the character out where it stands; the natural end slides
		// it back down to the start y.
		if (complete)
		{
			var spineColor = _model.Spine.skeleton.color;
			DOTween.To(() => spineColor, x => spineColor = x, new Color(1, 1, 1, 0), _exitTime)
				.OnUpdate(() => { _model.Spine.skeleton.color = spineColor; });
		}
		else
		{ 
			_model.Spine.transform.DOAnchorPos(new Vector2(_positionX, _spineStartPosition), _exitTime);
		}
		// completeStep(1) runs only after the exit time, so the next step does not start under a
		// fading intro.
		setTimeOut(() =>
		{
			_canClickMask = true;
			_stepTool.completeStep(1);
		}, (int)(_exitTime * 1000));
	}

	private void ExitStreakFeedAnimation(bool complete = false)
	{
		// DOKill with complete true jumps the tweens to their end values before stopping them.
		_model.spine_cat.transform.DOKill(complete);
		_model.Image_catFood.transform.DOKill(complete);
		_canClickMask = true;
		_model.StreakFeedRoot.setActive(false);
		_stepTool.completeStep(2);
	}

	private enum AnimationStepType
	{
		None,
		GameStartAnimation,
		StreakFeed,
		Done
	}
}
