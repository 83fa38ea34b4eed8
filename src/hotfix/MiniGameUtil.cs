/*
 * Holds the parameter and data types that mini-game screens pass to each other, one view class for
 * a level point on a paged map, and helpers that build per-function storage key strings. Before
 * Init is called, Trans and PageIndex must be set on a PointItemView. Init caches the text
 * component, computes the point's position across pages and wires both buttons. SetData then sets
 * which marker images show and whether the level button can be pressed.
 */
using System;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;
using src.game.view.tool;

namespace hotfix
{
	public class MiniGameUtil
	{
		public class DefeatViewParam
		{
			public int FunctionId;
			public int Level;
			public int DefeatType;
			public string DefeatDesc;
			public string Title;
		}

		public class VictoryViewParam
		{
			public int Type;
			public int FunctionId;
			public int Level;
			public int RewardId;
			public SList<ItemData> RewardItems;
		}

		public class JoinViewParam
		{
			public int FunctionId;
			public Action StartGameHandler;
		}

		public class RankViewParam
		{
			public int FunctionId;
			public Action StartGameHandler;
			public Action HideHandler;
		}

		public class EndMiniGameParam
		{
			public int FunctionId;
			public EndType EndType;
			public int DefeatType;
		}

		/// <summary>
		/// Win and Lose share the values of Pass and Fail, 0 and 1, so either name matches the same
		/// operate value.
		/// </summary>
		public enum EndType
		{
			Pass,
			Fail,
			ReChallenge,
			FirsWin,
			NotFirstWin,
			Revive,
			// LevelEndRequest's operate: 0 is a win, 1 a loss.
			Win = Pass,
			Lose = Fail
		}

		/// <summary>
		/// DefeatType of a defeat: 1 is a defeat from the level itself, the one that can be revived.
		/// </summary>
		public enum DefeatType
		{
			Level = 1
		}

		/// <summary>
		/// VictoryViewParam.Type: 1 shows the function's level reward; any other type shows RewardItems.
		/// </summary>
		public static class VictoryReward
		{
			public const int Function = 1;
		}

		/// <summary>
		/// A level point on the map, backed by its PointItemData, that reports clicks on its level
		/// button through the handler given to RegisterListen.
		/// </summary>
		public class PointItemView
		{
			public int Index;
			public int PageIndex;
			public RectTransform Trans;
			public Text ShowText;

			private Vector2 _position;
			private UIElement_threeClearNodePointView _uiElement;
			private PointItemData _pointItemData;
			private Action _enterLevelHandler;

			public PointItemView(UIElement_threeClearNodePointView uiElement)
			{
				_uiElement = uiElement;
			}

			public void Init(float pageWidth)
			{
				ShowText = Trans.GetComponentInChildren<Text>();
				// PageIndex counts from 1. For example, with a page width of 1080, PageIndex 3 and
				// an anchored x of 200, the position x is 200 + 2 * 1080 = 2360, while page 1 adds
				// nothing.
				_position = new Vector2(Trans.anchoredPosition.x + (PageIndex - 1) * pageWidth, Trans.anchoredPosition.y);

				_uiElement.Button_gift.click = OnButtonGiftClick;
				_uiElement.Button_level.click = OnButtonLevelClick;
			}

			private void OnButtonGiftClick()
			{
				// A RewardId of 0 means the point has no reward, so the click does nothing.
				if (_pointItemData.RewardId == 0)
				{
					return;
				}

				var rewardConfig = RewardConfig.get(_pointItemData.RewardId);
				HGameUI.itemTips.showTips(HGameUI.threeClear, rewardConfig.getShowItems(), _uiElement.Button_gift.gameObject);
			}

			private void OnButtonLevelClick()
			{
				// Until RegisterListen is called, clicks are ignored.
				_enterLevelHandler?.Invoke();
			}

			public Vector2 GetPosition()
			{
				return _position;
			}

			public void RegisterListen(Action enterLevel)
			{
				_enterLevelHandler = enterLevel;
			}

			public void SetData(PointItemData pointItemData)
			{
				// A level of 0 or less hides the view, but the data is still stored and the images
				// are still filled.
				_uiElement.setActive(pointItemData.Level > 0);
				_pointItemData = pointItemData;

				_uiElement.Text_level.setText(pointItemData.Level.ToString());
				_uiElement.Image_pass.load(pointItemData.Path_pass);
				_uiElement.Image_notPass.load(pointItemData.Path_notPass);
				_uiElement.Image_passDiffcult.load(pointItemData.Path_passDiffcult);

				// Every marker is switched off before the checks below, so a reused view shows
				// nothing left over from its previous data.
				_uiElement.Image_giftBox.setActive(false);
				_uiElement.Image_diffcult.setActive(false);
				_uiElement.Image_pass.setActive(false);
				_uiElement.Image_passDiffcult.setActive(false);
				_uiElement.Image_notPass.setActive(false);
				_uiElement.Image_flag.setActive(false);

				if (pointItemData.RewardId > 0)
				{
					_uiElement.Image_giftBox.setActive(true);
					_uiElement.Image_check.setActive(pointItemData.IsReceiveNode);
				}

				if (pointItemData.IsNode)
				{
					_uiElement.Image_flag.setActive(true);
				}

				// 难度
				if (pointItemData.LevelDegree == 1)
				{
					_uiElement.Image_diffcult.setActive(true);
				}

				// 是否已通关
				if (pointItemData.IsPass)
				{
					_uiElement.Image_pass.setActive(true);
				}
				else
				{
					if (pointItemData.LevelDegree == 1)
					{
						_uiElement.Image_passDiffcult.setActive(true);
					}
					else
					{
						_uiElement.Image_notPass.setActive(true);
					}
				}

				// The level button can be pressed only on the current level.
				_uiElement.Button_level.button.interactable = _pointItemData.IsCurLevel;
			}
		}

		public struct PointItemData
		{
			public int Level;
			public int LevelDegree;
			public bool IsPass;
			public bool IsNode;
			public bool IsReceiveNode;
			public int RewardId;
			public bool IsCurLevel;

			public string Path_pass;
			public string Path_notPass;
			public string Path_passDiffcult;
		}

		/// <summary>
		/// Each key gets the function id, so id 12 gives "MiniGameLevelPointKey_12".
		/// </summary>
		private const string LevelPointKey = "MiniGameLevelPointKey_{0}";
		private const string GiftDailyKey = "MiniGameGiftDailyKey_{0}";
		private const string PlayedMaxLevelKey = "MiniGamePlayedMaxLevelKey_{0}";

		public static string GetLevelPointDefine(int functionId)
		{
			return string.Format(LevelPointKey, functionId.ToString());
		}

		public static string GetGiftDailyDefine(int functionId)
		{
			return string.Format(GiftDailyKey, functionId.ToString());
		}

		public static string GetPlayedMaxLevelDefine(int functionId)
		{
			return string.Format(PlayedMaxLevelKey, functionId.ToString());
		}
	}
}
