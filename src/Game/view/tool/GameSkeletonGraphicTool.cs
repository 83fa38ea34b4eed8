/*
 * Wraps a Spine SkeletonGraphic for UI, given directly or taken from a UISkeletonGraphicLoader
 * when its load ends. The ShowNpc overloads reset state, point the loader's finish callback at
 * OnNpcSpineOver and start the load. ShowSpine marks a graphic that is already present as loaded
 * and does that work at once. PlaySpineAni requests made before loading ends are kept as one
 * PlayCache and replayed afterwards. Later requests go straight to track 0, and a Complete handler
 * then either returns to idle or stays, depending on isContinue. FadeShow fades the graphic in
 * with a DOTween sequence.
 */
using System;
using DG.Tweening;
using Game;
using Shine;
using ShineEngine;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace src.game.view.tool
{
	public class GameSkeletonGraphicTool
	{
		/// <summary>
		/// The ShowNpc overloads need this constructor because they load through the loader; a tool
		/// built from a SkeletonGraphic uses ShowSpine instead.
		/// </summary>
		public GameSkeletonGraphicTool(UISkeletonGraphicLoader showSpineLoader)
		{
			this._showSpineLoader = showSpineLoader;
		}

		public GameSkeletonGraphicTool(SkeletonGraphic showSpine)
		{
			this._showSpine = showSpine;
		}

		public void Dispose()
		{
			if (this._playCache != null)
			{
				this._playCache.callback = null;
				this._playCache = null;
			}
			if (this._showSpine != null && this._showSpine.AnimationState != null)
			{
				this._showSpine.AnimationState.Complete -= this.NpcSpinePlayAniComplete;
			}
			this._playAniHandler = null;
			this.ClearNpcShowTweener();
		}

		public void SetActive(bool active)
		{
			if (this._showSpineLoader != null)
			{
				this._showSpineLoader.setActive(active);
			}
			if (this._showSpine != null)
			{
				this._showSpine.gameObject.SetActive(active);
			}
		}

		/// <summary>
		/// Every show starts as not loaded and drops any cached play, so PlaySpineAni must be
		/// called after ShowNpc or ShowSpine for its request to survive.
		/// </summary>
		private void InitShowNpc()
		{
			this._isLoadComplete = false;
			if (this._playCache != null)
			{
				this._playCache.callback = null;
				this._playCache = null;
			}
		}

		/// <summary>
		/// scale and pos each need at least two values, x then y, for example scale {1, 1} and pos
		/// {0, -200}. They are applied to the loader's transform right after the load starts.
		/// </summary>
		public void ShowNpc(int gameNpcId, float[] scale, float[] pos, string idle = "", Action callback = null)
		{
			this.InitShowNpc();
			this._gameNpcId = gameNpcId;
			this._idle = idle;
			this._showHandle = callback;
			GGameNPCConfig npcConfig = GGameNPCConfig.getG(this._gameNpcId);
			if (npcConfig == null)
			{
				Ctrl.errorLog(string.Format("没有npc资源， gameNpcId:{0}", this._gameNpcId));
				return;
			}
			this._showSpineLoader.setOverFunc(delegate()
			{
				this.OnNpcSpineOver();
			});
			this._showSpineLoader.load(npcConfig.path);
			this._showSpineLoader.transform.localScale = new Vector2(scale[0], scale[1]);
			this._showSpineLoader.transform.anchoredPosition = new Vector2(pos[0], pos[1]);
		}

		public void ShowNpc(string path, string idle = "", Action callback = null)
		{
			this.InitShowNpc();
			this._idle = idle;
			this._showHandle = callback;
			this._showSpineLoader.setOverFunc(delegate()
			{
				this.OnNpcSpineOver();
			});
			this._showSpineLoader.load(path);
		}

		public void ShowNpc(int gameNpcId, string idle = "", Action callback = null)
		{
			this.InitShowNpc();
			this._gameNpcId = gameNpcId;
			this._idle = idle;
			this._showHandle = callback;
			GGameNPCConfig npcConfig = GGameNPCConfig.getG(this._gameNpcId);
			if (npcConfig == null)
			{
				Ctrl.errorLog(string.Format("没有npc资源， gameNpcId:{0}", this._gameNpcId));
				return;
			}
			this._showSpineLoader.setOverFunc(delegate()
			{
				this.OnNpcSpineOver();
			});
			this._showSpineLoader.load(npcConfig.path);
		}

		public void ShowSpine(string idle = "")
		{
			this.InitShowNpc();
			this._idle = idle;
			this._isLoadComplete = true;
			this.OnNpcSpineOver();
		}

		/// <summary>
		/// With a loader, the graphic is taken from it here, so _showSpine is usable by later plays
		/// only after this runs.
		/// </summary>
		private void OnNpcSpineOver()
		{
			if (this._showSpineLoader != null)
			{
				this._showSpine = this._showSpineLoader.skeletonGraphic;
			}
			this._isLoadComplete = true;
			if (this._playCache != null)
			{
				// A cached play takes precedence over the idle animation. The replay uses the cached
				// isContinue value.
				this.PlaySpineAni(this._playCache.spineAnimName, this._playCache.isLoop, this._playCache.isContinue, this._playCache.callback);
				// The replay runs with _isLoadComplete already true, so it plays instead of
				// caching itself again.
				this._playCache = null;
				Action showHandle = this._showHandle;
				if (showHandle == null)
				{
					return;
				}
				showHandle();
				return;
			}
			else
			{
				// The show callback runs in every branch below, including when the idle name is
				// missing from the skeleton data.
				if (string.IsNullOrEmpty(this._idle))
				{
					Action showHandle2 = this._showHandle;
					if (showHandle2 == null)
					{
						return;
					}
					showHandle2();
					return;
				}
				else if (this._showSpine.AnimationState.Data.SkeletonData.FindAnimation(this._idle) == null)
				{
					Ctrl.errorLog("缺少spine动画," + this._idle);
					Action showHandle3 = this._showHandle;
					if (showHandle3 == null)
					{
						return;
					}
					showHandle3();
					return;
				}
				else
				{
					this._showSpine.AnimationState.SetAnimation(0, this._idle, true);
					Action showHandle4 = this._showHandle;
					if (showHandle4 == null)
					{
						return;
					}
					showHandle4();
					return;
				}
			}
		}

		/// <summary>
		/// Non-looping plays return to idle when they complete. Looping plays keep running, and the
		/// callback fires on their first Complete.
		/// </summary>
		public void NpcSpinePlayAni(string spineAnimName, bool isLoop = false, Action callback = null)
		{
			bool isContinue = !isLoop;
			this.PlaySpineAni(spineAnimName, isLoop, isContinue, callback);
		}

		/// <summary>
		/// Plays once and stays on that animation after it ends, without going back to idle.
		/// </summary>
		public void NpcSpinePlayAniOnce(string spineAnimName, Action callback = null)
		{
			this.PlaySpineAni(spineAnimName, false, false, callback);
		}

		public void PlaySpineAni(string spineAnimName, bool isLoop = false, bool isContinue = true, Action callback = null)
		{
			// Before loading ends, only the latest request is kept; an earlier cached request and
			// its callback are replaced.
			if (!this._isLoadComplete)
			{
				this._playCache = new GameSkeletonGraphicTool.PlayCache
				{
					spineAnimName = spineAnimName,
					isLoop = isLoop,
					isContinue = isContinue,
					callback = callback
				};
				return;
			}
			if (string.IsNullOrEmpty(spineAnimName))
			{
				Ctrl.errorLog("缺少spine动画," + spineAnimName);
				Action playAniHandler = callback;
				if (playAniHandler == null)
				{
					return;
				}
				playAniHandler();
				return;
			}
			else
			{
				this._playAniHandler = callback;
				this._isContinue = isContinue;
				// A name the skeleton lacks logs and calls the callback immediately.
				if (this._showSpine.AnimationState.Data.SkeletonData.FindAnimation(spineAnimName) == null)
				{
					Debug.LogError("缺少spine动画," + spineAnimName);
					Action playAniHandler2 = this._playAniHandler;
					if (playAniHandler2 == null)
					{
						return;
					}
					playAniHandler2();
					return;
				}
				else
				{
					this._showSpine.AnimationState.SetAnimation(0, spineAnimName, isLoop);
					// Removing before adding keeps a single subscription across repeated plays.
					this._showSpine.AnimationState.Complete -= this.NpcSpinePlayAniComplete;
					this._showSpine.AnimationState.Complete += this.NpcSpinePlayAniComplete;
					return;
				}
			}
		}

		private void NpcSpinePlayAniComplete(TrackEntry trackEntry)
		{
			if (this._showSpine.Skeleton == null)
			{
				return;
			}
			this._showSpine.AnimationState.Complete -= this.NpcSpinePlayAniComplete;
			// With isContinue false, completion only calls the callback, so the finished animation
			// stays. With true, the idle loop is restored first if the skeleton has it.
			if (!this._isContinue)
			{
				Action playAniHandler = this._playAniHandler;
				if (playAniHandler == null)
				{
					return;
				}
				playAniHandler();
				return;
			}
			else
			{
				if (!string.IsNullOrEmpty(this._idle) && this._showSpine.SkeletonData.FindAnimation(this._idle) != null)
				{
					this._showSpine.AnimationState.SetAnimation(0, this._idle, true);
				}
				Action playAniHandler2 = this._playAniHandler;
				if (playAniHandler2 == null)
				{
					return;
				}
				playAniHandler2();
				return;
			}
		}

		public void Stop()
		{
		}

		/// <summary>
		/// Kills only a sequence that is still playing, without completing it, so the fade stops at
		/// the color it had reached.
		/// </summary>
		private void ClearNpcShowTweener()
		{
			if (this._npcShowSequence != null && this._npcShowSequence.IsPlaying())
			{
				this._npcShowSequence.Kill(false);
			}
		}

		public void FadeShow()
		{
			this.ClearNpcShowTweener();
			this._npcShowSequence = DOTween.Sequence();
			// Starts as fully transparent white and tweens to opaque white over 0.2 s. The
			// captured color holds the current value, so the tween's kill callback leaves the last
			// reached color on the graphic. The sequence's OnKill clears the field.
			Color color = new Color(1f, 1f, 1f, 0f);
			this._showSpine.color = color;
			this._npcShowSequence.Join(DOTween.To(() => color, delegate(Color x)
			{
				color = x;
				this._showSpine.color = color;
			}, Color.white, 0.2f).OnKill(delegate()
			{
				this._showSpine.color = color;
			}));
			this._npcShowSequence.OnKill(delegate()
			{
				this._npcShowSequence = null;
			});
		}

		public UISkeletonGraphicLoader _showSpineLoader;

		public SkeletonGraphic _showSpine;

		private int _gameNpcId;

		private Action _playAniHandler;

		private bool _isContinue;

		private Action _clickHandle;

		private Action _showHandle;

		private bool _isLoadComplete;

		private GameSkeletonGraphicTool.PlayCache _playCache;

		private Sequence _npcShowSequence;

		private string _idle = "";

		/// <summary>
		/// Holds one deferred PlaySpineAni request; isContinue defaults to true, the same as
		/// PlaySpineAni's own default.
		/// </summary>
		private class PlayCache
		{
			public string spineAnimName;

			public bool isLoop;

			public Action callback;

			public bool isContinue = true;
		}
	}
}
