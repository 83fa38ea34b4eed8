/*
 * Shows an NPC as a Spine SkeletonAnimation. ShowNpc resolves an asset path, either from an NPC
 * config id or given directly, and loads it through LoadControl. When loading ends, OnNpcSpineOver
 * assigns the skeleton data, initializes it and starts the idle loop. NpcSpinePlayAni then plays
 * another animation and, through a Complete handler, returns to idle and calls the caller's
 * callback. The last path is kept so Dispose can unload it.
 */
using System;
using Game;
using Shine;
using ShineEngine;
using Spine;
using Spine.Unity;
using UnityEngine;

namespace src.game.view.tool
{
	public class GameSkeletonAnimationTool
	{
		public GameSkeletonAnimationTool(SkeletonAnimation showSpine)
		{
			this._showSpine = showSpine;
		}

		public void SetActive(bool active)
		{
			this._showSpine.gameObject.SetActive(active);
		}

		public void SetActiveByScale(Vector3 scale)
		{
			this._showSpine.gameObject.transform.localScale = scale;
		}

		public void Dispose()
		{
			// Releases the asset for the last path loaded by ShowNpc.
			if (string.IsNullOrEmpty(this._resPath))
			{
				return;
			}
			LoadControl.unloadOne(this._resPath);
		}

		/// <summary>
		/// An unknown id logs an error and returns without loading or calling the callback;
		/// _resPath keeps its previous value, so a later Dispose releases the earlier asset.
		/// </summary>
		public void ShowNpc(int gameNpcId, string idle = "", Action callback = null)
		{
			this._gameNpcId = gameNpcId;
			this._idle = idle;
			this._showHandle = callback;
			GGameNPCConfig npcConfig = GGameNPCConfig.getG(this._gameNpcId);
			if (npcConfig == null)
			{
				Ctrl.errorLog(string.Format("没有npc资源， gameNpcId:{0}", this._gameNpcId));
				return;
			}
			this._resPath = npcConfig.path;
			LoadControl.loadOne(this._resPath, delegate()
			{
				this.OnNpcSpineOver();
			}, -1);
		}

		public void ShowNpc(string path, string idle = "", Action callback = null)
		{
			this._resPath = path;
			this._idle = idle;
			this._showHandle = callback;
			if (string.IsNullOrEmpty(this._resPath))
			{
				Ctrl.errorLog("没有npc资源， path:" + this._resPath);
				return;
			}
			LoadControl.loadOne(this._resPath, delegate()
			{
				this.OnNpcSpineOver();
			}, -1);
		}

		/// <summary>
		/// The loaded resource is cast to SkeletonDataAsset, and Initialize(true, ...) rebuilds the
		/// skeleton from the new data.
		/// </summary>
		private void OnNpcSpineOver()
		{
			SkeletonDataAsset skeletonDataAsset = (SkeletonDataAsset)LoadControl.getResource(this._resPath);
			this._showSpine.skeletonDataAsset = skeletonDataAsset;
			this._showSpine.Initialize(true, false);
			if (this._showSpine.AnimationState == null)
			{
				return;
			}
			// The show callback runs only when idle is empty or the idle loop started; a null
			// AnimationState or an idle name missing from the skeleton returns before it.
			if (!string.IsNullOrEmpty(this._idle))
			{
				if (this._showSpine.AnimationState.Data.SkeletonData.FindAnimation(this._idle) == null)
				{
					Ctrl.errorLog("缺少spine动画," + this._idle);
					return;
				}
				this._showSpine.AnimationState.SetAnimation(0, this._idle, true);
			}
			Action showHandle = this._showHandle;
			if (showHandle == null)
			{
				return;
			}
			showHandle();
		}

		public void NpcSpinePlayAni(string spineAnimName, bool isLoop = false, string idle = "", Action callback = null)
		{
			if (string.IsNullOrEmpty(spineAnimName))
			{
				// An empty name invokes the callback passed here, which is not stored.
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
				// A name the skeleton lacks logs and calls the callback at once, so callers go on
				// as if the animation had ended.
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
					this._idle = idle;
					// Removing before adding keeps a single subscription across repeated plays,
					// and because the handler removes itself, it runs once per play.
					this._showSpine.AnimationState.Complete -= this.NpcSpinePlayAniComplete;
					this._showSpine.AnimationState.Complete += this.NpcSpinePlayAniComplete;
					return;
				}
			}
		}

		/// <summary>
		/// On the first Complete after a play, puts track 0 back on the stored idle loop if the
		/// skeleton has it, then calls the stored callback. Does nothing once the skeleton is gone.
		/// </summary>
		private void NpcSpinePlayAniComplete(TrackEntry trackEntry)
		{
			if (this._showSpine.Skeleton == null)
			{
				return;
			}
			this._showSpine.AnimationState.Complete -= this.NpcSpinePlayAniComplete;
			if (!string.IsNullOrEmpty(this._idle) && this._showSpine.AnimationState.Data.SkeletonData.FindAnimation(this._idle) != null)
			{
				this._showSpine.AnimationState.SetAnimation(0, this._idle, true);
			}
			Action playAniHandler = this._playAniHandler;
			if (playAniHandler == null)
			{
				return;
			}
			playAniHandler();
		}

		public SkeletonAnimation _showSpine;

		private int _gameNpcId;

		private string _resPath;

		private Action _playAniHandler;

		private Action _clickHandle;

		private Action _showHandle;

		private string _idle = "";

		private Vector3 _startScale = Vector3.one;
	}
}
