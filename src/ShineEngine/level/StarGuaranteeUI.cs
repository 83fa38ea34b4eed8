/*
 * Shows an end-of-game popup in which a pig flies across the screen carrying a star, then counts
 * down and closes itself. Open reads the star count and starts a chain of four DOTween stages.
 * Each stage starts the next from its OnComplete, and each stores its sequence in _pigSequence, so
 * one Kill stops whatever stage is running. FlyPigAniEnd snaps everything to its final layout,
 * switches to Normal and starts a one-second countdown. A mask click during the animation skips to
 * that end state. A click in Normal, or the countdown reaching zero, runs the close handler once
 * and then calls Close.
 */
using System;
using DG.Tweening;
using Spine;
using Spine.Unity;
using TriPeaks.Card;
using UnityEngine;
using UnityEngine.UI;

namespace ShineEngine.level
{
	public class StarGuaranteeUI
	{
		private enum UIState
		{
			OpenAni,
			Normal
		}

		private UIElement_endGameStarGuarantee _model;

		private Action _closeHandler;

		private HPlayer _hme => HGameC.player;

		/// <summary>
		/// Holds the sequence of the current stage. OnKill handlers clear it only while it still
		/// refers to their own sequence.
		/// </summary>
		private Sequence _pigSequence;

		/// <summary>
		/// These four rest values are captured in the constructor; FlyPigAniEnd and FlyPigAni3 use
		/// them as the final layout.
		/// </summary>
		private Vector3 _starPosition;

		private Vector3 _starScale;

		private Vector3 _pigPosition;

		private Vector3 _pigScale;

		private Vector2 _sizeDate;

		private UIState _uiState;

		/// <summary>
		/// -1 means no interval is running; CheckTicketWait clears the interval only when the tag
		/// is above 0.
		/// </summary>
		private int ticketWaitTag = -1;

		private int ticketTick = 5;

		/// <summary>
		/// Same convention as ticketWaitTag, but for the fixed-update callback that makes the star
		/// follow the bone.
		/// </summary>
		private int _boneId = -1;

		private Image _btnMaskImage;

		public StarGuaranteeUI(UIElement_endGameStarGuarantee model)
		{
			_model = model;
			_model.btnMask.click = OnBtnMaskClick;
			_model.btnMaskWhite.click = OnBtnWhiteMaskClick;
			_starPosition = _model.star.transform.localPosition;
			_starScale = _model.star.transform.localScale;
			_pigPosition = _model.pig.transform.localPosition;
			_pigScale = _model.pig.transform.localScale;
			_btnMaskImage = _model.btnMask.transform.GetComponent<Image>();
		}

		/// <summary>
		/// Shows only the white mask, with no animation or countdown; _uiState is left unchanged.
		/// </summary>
		public void OpenWhiteMask(Action handler)
		{
			_model.setActive(value: true);
			_model.root.setActive(value: false);
			_model.btnMask.setActive(value: false);
			_model.btnMaskWhite.setActive(value: true);
			_closeHandler = handler;
		}

		public void Open(Action handler, Vector2 sizeDate)
		{
			_model.setActive(value: true);
			_model.root.setActive(value: true);
			_model.btnMask.setActive(value: true);
			_model.btnMaskWhite.setActive(value: false);
			_closeHandler = handler;
			_sizeDate = sizeDate;
			_model.pig.transform.localScale = Vector3.zero;
			int starCount = 0;
			// The loop has no break, so if several keys match, the last one wins; with no match
			// the text shows x0.
			foreach (DIntData entry in GGlobal.starGuaranteeGroup)
			{
				if (entry.key == HGameC.player.hrole.getHPartData().enterRate)
				{
					starCount = entry.value;
				}
			}
			_model.txtStar.setString("x" + starCount);
			_model.txtContent.text.text = string.Format(GTextEnum.Star_guarantee, HGameC.player.hrole.getHPartData().enterRate);
			FlyPigAni(null);
		}

		private void FlyPigPrepare()
		{
			_model.txtStar.setActive(value: false);
			_model.Image_clover.transform.localScale = Vector3.zero;
			_btnMaskImage.color = new Color(0.09803922f, 0.09803922f, 0.09803922f, 0f);
			_model.star_eff.gameObject.transform.localScale = Vector3.zero;
			refreshTicketTimeStart();
		}

		private void FlyPigAni(Action callback)
		{
			_uiState = UIState.OpenAni;
			_model.pig.skeleton.AnimationState.SetAnimation(0, "fly", loop: true);
			FlyPigPrepare();
			CheckPigTweener();
			Sequence sequence = (_pigSequence = DOTween.Sequence());
			// Starts the pig beyond the left edge; for example, a width of 1080 gives -640 and a
			// height of 1920 gives y 408, and the pig then moves to -280 over 2s.
			float startX = (0f - _sizeDate.x) / 2f - 100f;
			float startY = _sizeDate.y / 2f - 552f;
			RectTransform pigRect = _model.pig.gameObject.GetComponent<RectTransform>();
			// Parents the star to the pig's star point so that it rides along with the pig during
			// this stage.
			GGameUtils.setCustomParent(_model.star.transform, _model.pigStarPoint.transform, false);
			pigRect.localScale = new Vector3(0.65f, 0.65f);
			Vector3 localPosition = new Vector2(startX, startY);
			pigRect.localPosition = localPosition;
			_pigSequence.Join(_model.pig.transform.DOLocalMoveX(startX + 360f, 2f).SetEase(Ease.Linear));
			Bone bone = _model.pig.skeleton.Skeleton.FindBone("z");
			CheckPigSpineBone();
			// On every fixed update, places the star point at the bone's local y times 100 plus
			// 70; for example, a bone y of 0.5 gives 120.
			_boneId = TimeDriver.instance.setFixedUpdate(delegate
			{
				_model.pigStarPoint.transform.localPosition = new Vector3(-9f, bone.GetLocalPosition().y * 100f + 70f);
			});
			// Stops the bone follow before stage 2, where the skeleton is frozen.
			_pigSequence.OnComplete(delegate
			{
				CheckPigSpineBone();
				FlyPigAni2(delegate
				{
					callback?.Invoke();
				});
			}).OnKill(delegate
			{
				// OnKill also fires after OnComplete, when the finished sequence is killed
				// automatically; by then the next stage has stored its own sequence, so this guard
				// keeps that one.
				if (_pigSequence == sequence)
				{
					_pigSequence = null;
				}
			});
		}

		private void FlyPigAni2(Action callback)
		{
			_model.pig.skeleton.freeze = true;
			CheckPigSpineBone();
			Sequence sequence = (_pigSequence = DOTween.Sequence());
			float startX = (0f - _sizeDate.x) / 2f - 100f;
			// Continuing the 1080 example: a quick dash to x -190 in 0.5s.
			_pigSequence.Join(_model.pig.transform.DOLocalMoveX(startX + 450f, 0.5f).SetEase(Ease.Linear));
			// Both scale tweens are joined at time 0 and the second one is delayed 0.25s, giving a
			// pulse up to 0.8 and back down to 0.7.
			_pigSequence.Join(_model.pig.transform.DOScale(new Vector3(0.8f, 0.8f), 0.25f).SetEase(Ease.Linear));
			_pigSequence.Join(_model.pig.transform.DOScale(new Vector3(0.7f, 0.7f), 0.25f).SetEase(Ease.Linear).SetDelay(0.25f));
			_pigSequence.OnComplete(delegate
			{
				FlyPigAni3(delegate
				{
					callback?.Invoke();
				});
			}).OnKill(delegate
			{
				if (_pigSequence == sequence)
				{
					_pigSequence = null;
				}
			});
		}

		private void FlyPigAni3(Action callback)
		{
			Sequence sequence = (_pigSequence = DOTween.Sequence());
			float duration = 0.8f;
			_model.pig.skeleton.freeze = true;
			// The control point sits at the rest x and the current height; the path runs from the
			// current position to _pigPosition.
			Vector2 p = new Vector2(_pigPosition.x, _model.pig.transform.localPosition.y);
			Vector3[] path = CardUtility.CalculateQuadraticParameter(_model.pig.transform.localPosition, _pigPosition, p);
			_pigSequence.Join(_model.pig.transform.DOLocalPath(path, duration, PathType.CatmullRom, PathMode.Ignore).SetEase(Ease.Linear));
			_pigSequence.Join(_model.pig.transform.DOScale(new Vector3(0.8f, 0.8f), duration).SetEase(Ease.InCubic));
			// Transform.SetParent keeps the world position, so the star's localPosition is now in
			// the pig parent's space and it can fly independently.
			_model.star.transform.SetParent(_model.pig.transform.parent);
			float midX = (_model.star.transform.localPosition.x + _starPosition.x) / 2f;
			// The midpoint is raised by 150, then shifted +100 x and -100 y; for example, a star
			// at (0,0) with a rest of (200,400) gives a middle of (200,250).
			float midY = (_model.star.transform.localPosition.y + _starPosition.y + 300f) / 2f;
			Vector2 middle = new Vector2(midX + 100f, midY - 100f);
			Vector3[] starPath = new Vector3[3]
			{
				_model.star.transform.localPosition,
				middle,
				_starPosition
			};
			_pigSequence.Join(_model.star.transform.DOLocalPath(starPath, duration, PathType.CatmullRom, PathMode.Ignore).SetEase(Ease.Linear));
			_pigSequence.Join(_model.star.transform.DOScale(_starScale, duration).SetEase(Ease.Linear));
			// This fade ends at the same alpha that FlyPigAniEnd sets, so skipping the animation
			// produces the same look.
			_pigSequence.Join(_btnMaskImage.DOFade(0.8823529f, duration).SetEase(Ease.Linear));
			_pigSequence.OnComplete(delegate
			{
				FlyPigAni4(delegate
				{
					callback?.Invoke();
				});
			}).OnKill(delegate
			{
				if (_pigSequence == sequence)
				{
					_pigSequence = null;
				}
			});
		}

		private void FlyPigAni4(Action callback)
		{
			_model.pig.skeleton.freeze = false;
			_model.star_eff.setActive(value: true);
			_model.txtStar.setActive(value: true);
			_pigSequence = DOTween.Sequence();
			_pigSequence.Join(_model.Image_clover.transform.DOScale(Vector3.one, 0.5f));
			// The two tweens run back to back: a pop to 1.4 over 0.3s, then a return to 1 over the
			// next 0.2s.
			_pigSequence.Join(_model.starImageClover.transform.DOScale(Vector3.one * 1.4f, 0.3f));
			_pigSequence.Join(_model.starImageClover.transform.DOScale(Vector3.one, 0.2f).SetDelay(0.3f));
			_pigSequence.Join(_model.star_eff.gameObject.transform.DOScale(Vector3.one * 120f, 0.5f));
			_pigSequence.OnComplete(delegate
			{
				FlyPigAniEnd();
				callback?.Invoke();
			}).OnKill(delegate
			{
				_pigSequence = null;
			});
		}

		/// <summary>
		/// Reached both from stage 4 completion and from a skip click, so it sets every animated
		/// property again and repeats the star reparent, in case a stage was cut short.
		/// </summary>
		private void FlyPigAniEnd()
		{
			CheckPigSpineBone();
			_model.pig.transform.localPosition = _pigPosition;
			_model.pig.transform.localScale = _pigScale;
			_model.star.transform.SetParent(_model.pig.transform.parent);
			_model.star.transform.localPosition = _starPosition;
			_model.star.transform.localScale = _starScale;
			_model.Image_clover.transform.localScale = Vector3.one;
			_model.star_eff.gameObject.transform.localScale = Vector3.one * 120f;
			_uiState = UIState.Normal;
			_model.star_eff.setActive(value: true);
			_model.txtStar.setActive(value: true);
			_btnMaskImage.color = new Color(0.09803922f, 0.09803922f, 0.09803922f, 0.8823529f);
			_model.pig.skeleton.freeze = false;
			// Clears any earlier interval so that only one countdown runs.
			CheckTicketWait();
			ticketTick = 5;
			refreshTicketTime();
			// Shows 4s down to 0s, one step per second after the initial 5s; at 0 it runs the
			// handler, clears it and closes.
			ticketWaitTag = TimeDriver.instance.setInterval(delegate
			{
				ticketTick--;
				refreshTicketTime();
				if (ticketTick <= 0)
				{
					_closeHandler?.Invoke();
					_closeHandler = null;
					Close();
				}
			}, 1000);
		}

		private void CheckTicketWait()
		{
			if (ticketWaitTag > 0)
			{
				TimeDriver.instance.clearInterval(ticketWaitTag);
				ticketWaitTag = -1;
			}
		}

		private void CheckPigSpineBone()
		{
			if (_boneId > 0)
			{
				TimeDriver.instance.clearFixedUpdate(_boneId);
				_boneId = -1;
			}
		}

		/// <summary>
		/// Nulls the handler without invoking it, so a direct Close never triggers it.
		/// </summary>
		public void Close()
		{
			CheckTicketWait();
			CheckPigSpineBone();
			CheckPigTweener();
			_model.setActive(value: false);
			_closeHandler = null;
		}

		private void refreshTicketTime()
		{
			_model.txtContinue.setString(GTextEnum.Click_to_continue + "(" + ticketTick + "s)");
		}

		private void refreshTicketTimeStart()
		{
			// No seconds suffix is shown while the animation is still playing.
			_model.txtContinue.setString(GTextEnum.Click_to_continue ?? "");
		}

		private void CheckPigTweener()
		{
			// Only a playing sequence is killed; Kill runs the OnKill handlers, which may null
			// _pigSequence.
			if (_pigSequence != null && _pigSequence.IsPlaying())
			{
				_pigSequence.Kill();
			}
		}

		private void OnBtnMaskClick()
		{
			// During the animation, a click kills the running stage and jumps to the end state
			// instead of closing.
			if (_uiState == UIState.OpenAni)
			{
				CheckPigTweener();
				FlyPigAniEnd();
				_uiState = UIState.Normal;
			}
			else if (_uiState == UIState.Normal)
			{
				_closeHandler?.Invoke();
				_closeHandler = null;
				Close();
			}
		}

		/// <summary>
		/// Does not clear the handler or close, so repeated clicks invoke it again.
		/// </summary>
		private void OnBtnWhiteMaskClick()
		{
			_closeHandler?.Invoke();
		}
	}
}
