/*
 * Plays building-removal and building-change effects in the scene for the outer UI, and forwards
 * several activity events to gameOuterActivity. Both effect methods look up the item's group
 * config. When anything needed is missing they call the callback at once; otherwise they place a
 * copy of a UI-model template under one shared effect node. That node is emptied each time an
 * effect starts, so only the newest effect stays. A removal callback that is still waiting is run
 * before the node is emptied, so it is not lost when a newer effect replaces it. Small buff data
 * classes are also declared here.
 */
using System;
using UnityEngine;
using hotfix;
using ShineEngine;
using battlepass;
using facebook;
using GamePlus.GPromotion;
using GamePlus.utils;
using trip.game.GamePlus.GBoost;
using trip.weekend;
using _HGame;

public partial class HGameOuterUI:HGameUIBase
{
	/// <summary>
	/// Holds the discount data shared by the buff kinds below.
	/// </summary>
	public class BuffBase
	{
		public BuffDiscountOneData buffData;
	}

	public class BuffDiscount : BuffBase
	{
		public int type;

		public static BuffDiscount create(int type, BuffDiscountOneData buffData)
		{
			return new BuffDiscount() { type = type, buffData = buffData };
		}
	}
	
	public class BuffItem : BuffBase
	{
		public int itemID;
		public long endTime;
		public static BuffItem create(int itemID, long endTime)
		{
			return new BuffItem() { itemID = itemID, endTime = endTime };
		}
	}

	/// <summary>
	/// Finish action of the removal effect still running, or null when none waits.
	/// GetBuildingRootEffectTrans invokes it before emptying the effect node, and the finish action
	/// ignores any call once it is no longer the stored one.
	/// </summary>
	private Action _pendingClearCallback;

	/// <summary>
	/// 播放点击物品移除动画。
	/// </summary>
	/// <param name="entity"> 建筑实体对象。</param>
	/// <param name="callback"> 移除回调。</param>
	public void ShowClearBuildingAnim(BuildItemEntity entity, Action callback)
	{
		// Each guard below reports completion at once, so callers get their callback whether or
		// not an effect plays.
		if (entity == null || entity.Anchor == null)
		{
			callback?.Invoke();
			return;
		}

		var config = GBuildingItemConfig.getG(entity.itemID);
		if (config == null)
		{
			callback?.Invoke();
			return;
		}

		var groupConfig = GBuildingItemGroupConfig.getG(config.roomId, config.itemIndex);
		if (groupConfig == null)
		{
			callback?.Invoke();
			return;
		}

		// Zero or a negative value marks a group with no removal effect.
		if (groupConfig.clearAnimType <= 0)
		{
			callback?.Invoke();
			return;
		}

		var animConfig = GBuildingClearAnimConfig.getG(groupConfig.clearAnimType);
		if (animConfig == null)
		{
			callback?.Invoke();
			return;
		}

		// All later work runs in this callback, so the effect starts only after the camera has
		// reached the item.
		Singleton<CameraMoveControl>.Instance.MoveToSceneTargetPosition(entity.Anchor.position, () =>
		{
			Vector3 position = Vector3.zero;
			if (groupConfig.clearAnimOffset != null && groupConfig.clearAnimOffset.Length >= 2)
			{
				position = new Vector3(groupConfig.clearAnimOffset[0], 0, groupConfig.clearAnimOffset[1]);
			}
			// This must run before _pendingClearCallback is set below, because getting the node
			// invokes the stored action; set first, the new finish would fire the caller's
			// callback straight away.
			var parent = GetBuildingRootEffectTrans();
			var spineObj = UnityEngine.Object.Instantiate(_model.Spine_clearBuildingAnim.gameObject, parent);
			Action finish = null;
			// Runs the caller's callback only while this finish is still the stored one. The
			// animation end, a failed load and a flush by a newer effect can each reach it, but
			// the callback runs at most once.
			finish = () =>
			{
				if (_pendingClearCallback != finish)
					return;
				_pendingClearCallback = null;
				callback?.Invoke();
			};
			_pendingClearCallback = finish;
			var spineTrans = spineObj.transform;
			var skeleton = spineTrans.GetComponent<Spine.Unity.SkeletonAnimation>();
			if (skeleton != null)
			{
				LoadControl.loadOne(animConfig.animPath, () =>
				{
					// A Unity object destroyed during the load, for example when a newer effect
					// empties the node, compares equal to null.
					if (spineObj == null)
					{
						finish();
						return;
					}
					var skeletonDataAsset = LoadControl.getResource(animConfig.animPath) as Spine.Unity.SkeletonDataAsset;
					if (skeletonDataAsset != null)
					{
						skeleton.skeletonDataAsset = skeletonDataAsset;
						skeleton.Initialize(true);
						skeleton.enabled = true;
						skeleton.state.SetAnimation(0, animConfig.animName, false).Complete += _ =>
						{
							// The copy is hidden here, not destroyed; it goes when the effect node
							// is next emptied.
							spineObj.SetActive(false);
							finish();
						};
					}
					else
					{
						finish();
					}
				});
			}
			else
			{
				finish();
			}
			position = entity.Anchor.position + position;
			// Lifts the effect by EffectHeight and pulls it back by EffectHeight·√3, a 30° slope
			// that matches the 30° tilt set below. With EffectHeight 2 the shift is (0, 2, about
			// -3.46).
			position += new Vector3(0, EffectHeight, -(float)(EffectHeight * Math.Sqrt(3)));
			var scale = Vector3.one;
			// One value scales evenly. Two give x and y, with z as their mean, so [2, 4] becomes
			// (2, 4, 3). Three or more use the first three.
			if (groupConfig.clearAnimScale != null && groupConfig.clearAnimScale.Length > 0)
			{
				if (groupConfig.clearAnimScale.Length == 1)
				{
					scale = new Vector3(groupConfig.clearAnimScale[0], groupConfig.clearAnimScale[0], groupConfig.clearAnimScale[0]);
				}
				else if (groupConfig.clearAnimScale.Length == 2)
				{
					scale = new Vector3(groupConfig.clearAnimScale[0], groupConfig.clearAnimScale[1], (groupConfig.clearAnimScale[0] + groupConfig.clearAnimScale[1]) / 2f);
				}
				else
				{
					scale = new Vector3(groupConfig.clearAnimScale[0], groupConfig.clearAnimScale[1], groupConfig.clearAnimScale[2]);
				}
			}
			spineTrans.position = position;
			spineTrans.localScale = scale;
			spineTrans.localRotation = Quaternion.Euler(30, 0, 0);
			spineObj.SetActive(true);
		});
	}
	
	/// <summary>
	/// Uses the same lookups and placement as the removal effect, but with no camera move or asset
	/// load. The callback runs right after the effect is shown, not when it ends.
	/// </summary>
	public void ShowChangeBuildingAnim(BuildItemEntity entity, Action callback)
	{
		if (entity == null || entity.Anchor == null)
		{
			callback?.Invoke();
			return;
		}

		var config = GBuildingItemConfig.getG(entity.itemID);
		if (config == null)
		{
			callback?.Invoke();
			return;
		}

		var groupConfig = GBuildingItemGroupConfig.getG(config.roomId, config.itemIndex);
		if (groupConfig == null)
		{
			callback?.Invoke();
			return;
		}
		
		// A value of 1 turns the change effect off for the group.
		if (groupConfig.noChangeEffect == 1)
		{
			callback?.Invoke();
			return;
		}
		
		Vector3 position = Vector3.zero;
		if (groupConfig.changeAnimOffset != null && groupConfig.changeAnimOffset.Length >= 2)
		{
			position = new Vector3(groupConfig.changeAnimOffset[0], 0, groupConfig.changeAnimOffset[1]);
		}
		position = entity.Anchor.position + position;

		var scale = Vector3.one;
		if (groupConfig.changeAnimScale != null && groupConfig.changeAnimScale.Length > 0)
		{
			if (groupConfig.changeAnimScale.Length == 1)
			{
				scale = new Vector3(groupConfig.changeAnimScale[0], groupConfig.changeAnimScale[0], groupConfig.changeAnimScale[0]);
			}
			else if (groupConfig.changeAnimScale.Length == 2)
			{
				scale = new Vector3(groupConfig.changeAnimScale[0], groupConfig.changeAnimScale[1], (groupConfig.changeAnimScale[0] + groupConfig.changeAnimScale[1]) / 2f);
			}
			else
			{
				scale = new Vector3(groupConfig.changeAnimScale[0], groupConfig.changeAnimScale[1], groupConfig.changeAnimScale[2]);
			}
		}

		// Emptying the node here also ends any removal effect still playing and fires its
		// callback.
		var parent = GetBuildingRootEffectTrans();
		var effectObj = UnityEngine.Object.Instantiate(_model.Effect_changeBuildingAnim.gameObject, parent);
		var effectTrans = effectObj.transform;
		
		position += new Vector3(0, EffectHeight, -(float)(EffectHeight * Math.Sqrt(3)));
		effectTrans.position = position;
		effectTrans.localScale = scale;
		effectTrans.localRotation = Quaternion.identity;
		effectObj.SetActive(true);
		callback?.Invoke();
	}

	/// <summary>
	/// Returns the scene's effect node, or null when there is no scene root. A missing node is
	/// created under the scene root with an identity local transform. An existing node is emptied
	/// after the waiting removal callback is invoked.
	/// </summary>
	private Transform GetBuildingRootEffectTrans()
	{
		var root = Singleton<BuildNewControl>.Instance.SceneRoot;
		if (root == null || root.transform == null)
		{
			return null;
		}
		var effectTrans = root.transform.Find(EffectTransformName);
		if (effectTrans != null)
		{
			_pendingClearCallback?.Invoke();
			Framework.Tools.Utility.ClearChild(effectTrans);
			return effectTrans;
		}
		var gameObject = new GameObject(EffectTransformName);
		effectTrans = gameObject.transform;
		effectTrans.SetParent(root.transform);
		effectTrans.localPosition = Vector3.zero;
		effectTrans.localRotation = Quaternion.identity;
		effectTrans.localScale = Vector3.one;
		return effectTrans;
	}
	
	void onOpenFunEvent(object obj)
	{
		gameOuterActivity.onOpenFunEvent(obj);
	}
	
	void onRefreshFunEvent(object obj)
	{
		gameOuterActivity.onRefreshFunEvent(obj);
	}

	/// <summary>
	/// Handled by the same activity refresh as onRefreshFunEvent.
	/// </summary>
	void onRefreshBingPushEvent(object obj)
	{
		gameOuterActivity.onRefreshFunEvent(obj);
	}
	
	void onRefreshTimeLimitReward(object obj)
	{
		gameOuterActivity.onRefreshTimeLimitReward(obj);
	}
	
	void onRemoveOneLeftBtn(object obj)
	{
		gameOuterActivity.RemoveOneLeftBtnByFunctionId(obj);
	}
	
	void onRefreshFunction(object obj)
	{
		gameOuterActivity.onRefreshFunction(obj);
	}
	
	/// <summary>
	/// Handled by the same activity refresh as onRefreshFunction.
	/// </summary>
	void onRefreshInbox(object obj)
	{
		gameOuterActivity.onRefreshFunction(obj);
	}

	/// <summary>
	/// Shows the battle pass guide only when no building task runs, this UI is shown, no tutorial
	/// is active and no floating window is open.
	/// </summary>
	private void onOpenTreasureHuntMain()
	{
		if (Singleton<BuildingTaskActionController>.Instance.isInTask)
			return;
		if (!isShow)
			return;
		if (HGameC.tutorial.isTutorial())
			return;
		if (Tripeaks.Utils.WinManager.Instance.HaveFloatWindow() == true)
			return;
		_battlePassGameOuterView.ShowGuide();
	}
}
