/*
 * Sets up an in-game overlay for the current card scene according to the level's scene type,
 * toggling its edge panels and side markers. For one scene type it also builds a row of reward
 * boxes along a progress bar. SetData reads the scene and level config, and InitMobileBox then
 * clears any earlier boxes, creates one box per reward id in the challenge config and calls
 * RefreshLayer with the starting layer. RefreshLayer updates each box's icon, finish mark,
 * animator and the progress mask width, then swaps a per-layer effect that loads asynchronously.
 * The box list, the box spacing and the effect name and object are shared state across these
 * calls.
 */
using ShineEngine;
using UnityEngine;
using System.Collections.Generic;
using System;
using src.game.view.tool;
using Tripeaks.Utils;
using TriPeaks;

namespace hotfix
{
	public class GameInnerMobileView
	{
		/// <summary>
		/// Set by the field initializer when the view is constructed, so it keeps that player
		/// reference even if HGameC.player changes later.
		/// </summary>
		public HPlayer hme = HGameC.player;

		private UIElement_gameInnerMobile _element;

		private CardSceneBase _scene;

		/// <summary>
		/// One entry per reward id: layer is the index of the levelReward row the id came from, and
		/// index is its position counted across all rows.
		/// </summary>
		private class MobileBoxItemData
		{
			public int index; // 序号
			public int layer; // 层数
			public int rewardId;
			public UIElement_gameinnerMobileBoxItem element;
			public Animator animator;
			/// <summary>
			/// The icon's scale at creation, restored by RefreshMobileBox once the box's animator
			/// is switched off.
			/// </summary>
			public Vector3 iconNormalScale;
		}

		private List<MobileBoxItemData> _mobileBoxs;
		/// <summary>
		/// Distance between neighbouring boxes; box k sits at k times this value.
		/// </summary>
		private float _mobileBoxOneWidth;
		/// <summary>
		/// Indexed by layer; for layer 3 or above no effect is loaded and the current one stays in
		/// place.
		/// </summary>
		private string[] _mobileBoxEffectNames =
		{
			"uiEffect/effct/FX/FX_ui_jindutiao01.prefab",
			"uiEffect/effct/FX/FX_ui_jindutiao02.prefab",
			"uiEffect/effct/FX/FX_ui_jindutiao03.prefab"
		};
		private string _mobileBoxEffectName;
		private GameObject _mobileBoxEffect;


		public GameInnerMobileView(UIElement_gameInnerMobile uiElement)
		{
			_element = uiElement;
		}

		/// <summary>
		/// The three markers are hidden first, so only the chosen branch turns any back on. Types
		/// 1, 5 and 6 hide the whole element, and unknown types leave it active with the markers
		/// hidden.
		/// </summary>
		public void SetData()
		{
			_scene = HGameC.card.GetCardSceneBase();
			_element.setActive(true);
			_element.progressEffectRoot.setActive(false);

			showRight(false);
			showStartUp(false);
			showEndUp(false);

			GMapLevelConfig levelConfig = HGameC.card.GetCardSceneBase().getGMapLevelConfig();

			int type = levelConfig.cardSceneType;

			switch (type)
			{
				case CardSceneType.BOYA:
					{
						_scene.showLeft(true);
						_scene.showLeftWall(false);
						// Both zhedang objects follow the same iPhone X check.
						bool iphoneX = MatchUtil.IsIphoneX();
						_element.zhedang_left.setActive(iphoneX);
						_element.zhedang_right.setActive(iphoneX);
						break;
					}
				case CardSceneType.PAYAO:
					{
						_scene.showLeft(true);
						_scene.showLeftWall(true);
						break;
					}
				case CardSceneType.MOBILE:
					{
						_element.zhedang_left.setActive(false);
						_element.zhedang_right.setActive(false);
						_element.progressEffectRoot.setActive(true);
						// A single desktop entry shows end_up; any other count shows start_up.
						if(_scene.GetCardSceneData().getDesktopDic().Count == 1)
						{
							showStartUp(false);
							showEndUp(true);
						}
						else
						{
							showStartUp(true);
							showEndUp(false);
						}

						InitMobileBox(levelConfig);
						break;
					}
				case 1:
				case 5:
				case 6:
					{
						_element.setActive(false);
						break;
					}
				default:
					{
						break;
					}
			}


		}

		public void showStartUp(bool avaliable)
		{
			_element.start_up.setActive(avaliable);
		}

		public void showEndUp(bool avaliable)
		{
			_element.end_up.setActive(avaliable);
		}

		public void showRight(bool avaliable = true)
		{
			_element.end_right.setActive(avaliable);
		}

		public bool isShowRight()
		{
			return _element.end_right.gameObject.activeSelf;
		}

		#region 口袋（斗罗）

		private void InitMobileBox(GMapLevelConfig levelConfig)
		{
			// Every child under the box root, and the box list, is removed before the early returns
			// below. A level that is not DOUDIZHU therefore ends up with no boxes.
			for (int i = _element.mobile_BoxRoot.transform.childCount - 1; i >= 0; i --)
			{
				GameObject.Destroy(_element.mobile_BoxRoot.transform.GetChild(i).gameObject);
			}
			DestroyMobileBox();

			if (levelConfig.useType != MapLevelFunctionConfigType.DOUDIZHU)
			{
				return;
			}

			var challengeConfig = GConstellChallengeConfig.getG(HGameC.player.constellChallenge.constellIdFromLv(levelConfig.level));
			if (challengeConfig == null)
			{
				return;
			}

			_mobileBoxs = new List<MobileBoxItemData>();
			// For example, a root 600 wide with rewards [[a,b],[c],[d]] gives 4 boxes and a
			// spacing of 600/3 = 200, placing them at 0, 200, 400 and 600, so the first and last
			// boxes sit on the root's edges.
			float boxRothWidth = _element.mobile_BoxRoot.transform.sizeDelta.x;
			int boxCount = GetBoxCount(challengeConfig);
			_mobileBoxOneWidth = boxRothWidth / (boxCount - 1);
			int index = 0;
			for (int i = 0, iLen = challengeConfig.levelReward.Length; i < iLen; ++i)
			{
				var rewardIds = challengeConfig.levelReward[i];
				for (int j = 0; j < rewardIds.Length; ++j)
				{
					var boxItemData = new MobileBoxItemData();
					boxItemData.index = index;
					boxItemData.layer = i;
					boxItemData.rewardId = rewardIds[j];
					float posX = _mobileBoxOneWidth * index;
					boxItemData.element = CreateGiftElement(posX, index);
					boxItemData.animator = boxItemData.element.icon.gameObject.GetComponent<Animator>();
					// Kept off until RefreshMobileBox finds that this box's layer is the current
					// one.
					boxItemData.animator.enabled = false;
					boxItemData.iconNormalScale = boxItemData.element.icon.transform.localScale;
					_mobileBoxs.Add(boxItemData);
					++index;
				}
			}

			// The starting layer is the scene's own layer plus the stage offset the player data
			// gives for this level.
			int curLayer = _scene.CurLayer + HGameC.player.constellChallenge.getLevelStage(levelConfig.level);
			RefreshLayer(curLayer);
		}

		private int GetBoxCount(GConstellChallengeConfig challengeConfig)
		{
			var boxCount = 0;
			for (int i = 0, iLen = challengeConfig.levelReward.Length; i < iLen; ++i)
			{
				var rewardIds = challengeConfig.levelReward[i];
				boxCount += rewardIds.Length;
			}
			return boxCount;
		}

		public void RefreshLayer(int layer)
		{
			RefreshMobileBox(layer);
			RefreshMobileBoxEffect(layer);
		}

		/// <summary>
		/// Boxes on a lower layer than the given one are finished, and boxes on the same layer are
		/// current and animate. Every other box has its icon position and scale put back, because a
		/// disabled Animator leaves the last values it wrote.
		/// </summary>
		private void RefreshMobileBox(int layer)
		{
			if (_mobileBoxs == null || _mobileBoxs.Count <= 0)
			{
				return;
			}

			int finishCount = 0;
			for (int index = 0; index < _mobileBoxs.Count; ++index)
			{
				var mobileBoxItemData = _mobileBoxs[index];
				bool isFinish = mobileBoxItemData.layer < layer;
				string resPath = isFinish ? "uiTexture/gift/entrance_icon_03_01.png" : "uiTexture/gift/entrance_icon_03.png";
				GViewUtils.SetImageItem(mobileBoxItemData.element.icon.imageLoader, 178f, true);
				mobileBoxItemData.element.icon.load(resPath);
				mobileBoxItemData.element.Image_finish.setActive(isFinish);
                
				bool isCur = mobileBoxItemData.layer == layer;
				mobileBoxItemData.animator.enabled = isCur;
				if (!isCur)
				{
					mobileBoxItemData.element.icon.transform.anchoredPosition = Vector2.zero;
					mobileBoxItemData.element.icon.transform.localScale = mobileBoxItemData.iconNormalScale;
				}

				// Counts finished boxes plus the boxes on the current layer.
				if (mobileBoxItemData.layer <= layer)
				{
					++finishCount;
				}
			}

			// With spacing 200 and rows [[a,b],[c],[d]], layer 1 counts a, b and c, which is 3, so
			// the mask is 400 wide and ends at box c. Layer 0 counts 2 and gives 200.
			float posX = (finishCount - 1) * _mobileBoxOneWidth;
			_element.progress_mask.transform.sizeDelta = new Vector2(posX, _element.progress_mask.transform.sizeDelta.y);
		}

		/// <summary>
		/// Clones the hidden template under the box root at x and wires its button to show the
		/// reward tips for the box at index.
		/// </summary>
		private UIElement_gameinnerMobileBoxItem CreateGiftElement(float x, int index)
		{
			var obj = GameObject.Instantiate(_element.gameinnerMobileBoxItem.gameObject, _element.mobile_BoxRoot.transform, false);
			obj.SetActive(true);
			obj.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, 0);
			var uiElement = new UIElement_gameinnerMobileBoxItem();
			uiElement.init(obj);
			// The lambda captures this call's index, so each button keeps its own box.
			uiElement.Button.click = () => OnClickGiftItem(index);
			return uiElement;
		}

		private void DestroyMobileBox()
		{
			if (_mobileBoxs != null)
			{
				for (int i = 0, iLen = _mobileBoxs.Count; i < iLen; ++i)
				{
					GameObject.Destroy(_mobileBoxs[i].element.gameObject);
				}
				_mobileBoxs.Clear();
			}
			_mobileBoxs = null;
		}

		/// <summary>
		/// Only layers 0 to 2 replace the effect. The previous effect is unloaded first, and the
		/// loaded one is parented under child number layer of progressEffectRoot, so that root
		/// needs at least layer+1 children.
		/// </summary>
		private void RefreshMobileBoxEffect(int layer)
		{
			if (layer >= _mobileBoxEffectNames.Length )
			{
				return;
			}

			DestroyMobileBoxEffect();
			_mobileBoxEffectName = _mobileBoxEffectNames[layer];
			LoadControl.loadOne(_mobileBoxEffectName, () =>
			{
				_mobileBoxEffect = LoadControl.getAsset(_mobileBoxEffectName);
				var parentTrans = _element.progressEffectRoot.transform.GetChild(layer);
				_mobileBoxEffect.transform.SetParent(parentTrans.transform);
				_mobileBoxEffect.transform.localPosition = Vector3.zero;
				_mobileBoxEffect.transform.localRotation = Quaternion.identity;
				_mobileBoxEffect.transform.localScale = Vector3.one;
			});
		}

		private void DestroyMobileBoxEffect()
		{
			if (!string.IsNullOrEmpty(_mobileBoxEffectName))
			{
				LoadControl.unloadOne(_mobileBoxEffectName);
				_mobileBoxEffectName = null;
			}
			if (_mobileBoxEffect != null)
			{
				GameObject.Destroy(_mobileBoxEffect);
				_mobileBoxEffect = null;
			}
		}

		/// <summary>
		/// Ignores clicks when there are no boxes or the index is past the list; otherwise it shows
		/// the box's reward items anchored at the box.
		/// </summary>
		private void OnClickGiftItem(int index)
		{
			if (_mobileBoxs == null || index >= _mobileBoxs.Count)
			{
				return;
			}

			var mobileBox = _mobileBoxs[index];
			HGameUI.itemTips.showTips(HGameUI.gameInner, RewardConfig.get(mobileBox.rewardId).getShowItems(), mobileBox.element.gameObject, false, true);
		}

		#endregion

		public void Dispose()
		{

		}
	}
}
