/*
 * Shows the retry panel after a mini-game defeat. The title, description and level come from the
 * defeat parameters, the resurrection cost comes from the level gift config, and an optional paid
 * revive button comes from the retry config. A row of five level nodes around the current level is
 * labeled and grayed, and the slider is placed on the current level's node. Close hides the panel
 * and switches the common column back.
 */
using System.Collections.Generic;
using ShineEngine;
using Tripeaks.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace hotfix
{
	/// <summary>
	/// 小游戏重试界面
	/// </summary>
	public class MiniGameRetryPanel
	{
		public HPlayer hme=HGameC.player;

		private UIElement_miniGameRetryPanel _uiElement;
		
		private int _functionId;
		private int _curLevel;
		private MiniGameUtil.DefeatViewParam _defeatViewParam;

		public MiniGameRetryPanel(UIElement_miniGameRetryPanel uiElement)
		{
			_uiElement = uiElement;
			_showLevelNodeItems.Clear();
			// Creates one LevelNodeItem per child of level_progress, in child order; Open fills
			// the first five, so at least five children are needed.
			int num = _uiElement.level_progress.transform.childCount;
			for (int i = 0; i < num; i++)
			{
				LevelNodeItem levelNodeItem = new LevelNodeItem(_uiElement.level_progress.transform.GetChild(i));
				_showLevelNodeItems.Add(levelNodeItem);
			}
		}

		/// <summary>
		/// Slider values at the first and fifth node, with four equal gaps between them.
		/// </summary>
		private float _startProgress = 0.117f;
		private float _endProgress = 0.887f;

		private List<int> _showLevels = new List<int>();
		private List<LevelNodeItem> _showLevelNodeItems = new List<LevelNodeItem>();

		public void Dispose()
		{
			_showLevelNodeItems.Clear();
		}

		public void Open(MiniGameUtil.DefeatViewParam defeatViewParam)
		{
			_defeatViewParam = defeatViewParam;
			_functionId = defeatViewParam.FunctionId;
			_curLevel = defeatViewParam.Level;

			int level = _curLevel;
			_uiElement.setActive(true);

			RefreshRestoreInfo();
			_uiElement.Text_title.setText(defeatViewParam.Title);
			_uiElement.Text_level.setText(string.Format(GTextEnum.ThreeClear_currentLevel01, level.ToString()));

			_uiElement.Button_retry.setTextString(GTextEnum.ThreeClear_restart);
			_uiElement.Button_giveUp.setTextString(GTextEnum.ThreeClear_lostprogress);
			
			// backLevel decides which levels the node row shows and which node gets the point
			// label.
			int backLevel =  hme.miniGame.FindLastBackNode(_functionId,true);
			_uiElement.Text_content.setText(defeatViewParam.DefeatDesc);
			
			// The cost is looked up by the real level mapped from the displayed level.
			int realLevel = hme.miniGame.getRealLevelByLevel(_functionId, level);
			DIntData costData = GMiniGameLevelGiftConfig.getG(_functionId,realLevel).resurrectionCost;
			GCurrencyConfig currencyConfig = GCurrencyConfig.getG(costData.key);
			_uiElement.Image_currencyIcon.load(currencyConfig.icon);
			_uiElement.Text_buy.setString("x" + costData.value);
			
			HGameUI.commonColumn.ChangeToDataById(5);

			_showLevels.Clear();

			// Each branch yields exactly five levels. Levels 1 and 2 both show 1 to 5. With
			// backLevel 1 at level 6, the row is 1,5,6,7,8. With backLevel equal to level 6, it is
			// 4,5,6,7,8. Otherwise, for example level 8 with backLevel 5, it is 4,5,8,9,10.
			if (level == 1)
			{
				for (int i = 1; i <= 5; i++)
				{
					_showLevels.Add(i);
				}
			}
			else if (level == 2)
			{
				_showLevels.Add(1);
				for (int i = 2; i <= 5; i++)
				{
					_showLevels.Add(i);
				}
			}
			else if (backLevel == 1)
			{
				_showLevels.Add(backLevel);
				for (int i = level-1; i <= level+2; i++)
				{
					_showLevels.Add(i);
				}
			}
			else if(backLevel == level)
			{
				for (int i = level-2; i <= level+2; i++)
				{
					_showLevels.Add(i);
				}
			}
			else
			{
				_showLevels.Add(backLevel-1);
				_showLevels.Add(backLevel);
				for (int i = level; i <= level+2; i++)
				{
					_showLevels.Add(i);
				}
			}

			int localIndex = 0;
			
			for (int j = 0; j < _showLevels.Count; j++)
			{
				int showLevel = _showLevels[j];
				LevelNodeItem levelNodeItem = _showLevelNodeItems[j];
				levelNodeItem.ResetShow();
				// The current-level label takes precedence over the back-level label, and levels
				// above the current one are grayed.
				if (level == showLevel)
				{
					levelNodeItem.SetText(GTextEnum.ThreeClear_currentLevel);
					levelNodeItem.SetSpecial();
					localIndex = j;
				}
				else if(backLevel == showLevel)
				{
					levelNodeItem.SetText(GTextEnum.ThreeClear_point);
				}
				else
				{
					levelNodeItem.SetText("lv."+showLevel);
				}
				levelNodeItem.SetGray(level<showLevel);
			}

			// The step between nodes is (0.887 - 0.117) / 4 = 0.1925, so a current level at index
			// 2 sets the slider to 0.502; if no node matches the current level, the index stays 0.
			float progressDis = (_endProgress - _startProgress) / 4f;

			float localDis = localIndex * progressDis;
			_uiElement.slider_groupScore.slider.value = _startProgress + localDis;
			
			
		}
		
		private void RefreshRestoreInfo()
		{
			_uiElement.Button_revive.setActive(false);
			GMiniGameRetryConfig config = GMiniGameRetryConfig.getG(_functionId,_defeatViewParam.DefeatType);
			// The revive button stays hidden unless a retry config exists for this function and
			// defeat type with a positive shop ID; its price text comes from OsUtil.Price.
			if (config!=null && config.reviveRmbShopId>0)
			{
				_uiElement.Button_revive.setActive(true);
				_uiElement.Button_revive.setTextString(GTextEnum.ThreeClear_save);
				_uiElement.Image_reviveTips.load(config.reviveShowTips);
				float price = OsUtil.Price(config.reviveRmbShopId);
				_uiElement.revive_Text_buy.setString(price.ToString());
			}
		}

		public void Close()
		{
			HGameUI.commonColumn.ChangeToDataById(2);
			_uiElement.setActive(false);
		}

		/// <summary>
		/// Wraps one level node: two text variants with the same content, only one of them shown,
		/// plus a reached image and an unreached image.
		/// </summary>
		public class LevelNodeItem
		{
			Text _text1;

			Text _text2;

			Image _image_reach;

			Image _image_noReach;

			public LevelNodeItem(Transform item)
			{
				_text1 = item.Find("Text").GetComponent<Text>();
				_text2 = item.Find("Text2").GetComponent<Text>();
				_image_reach = item.Find("Image_reach").GetComponent<Image>();
				_image_noReach = item.Find("Image_noReach").GetComponent<Image>();
			}

			public void SetText(string msg)
			{
				_text1.text = msg;
				_text2.text = msg;
			}

			public void ResetShow()
			{
				_text1.gameObject.SetActive(true);
				_text2.gameObject.SetActive(false);
			}

			/// <summary>
			/// Shows the second text variant instead of the first; ResetShow undoes this.
			/// </summary>
			public void SetSpecial()
			{
				_text1.gameObject.SetActive(false);
				_text2.gameObject.SetActive(true);
			}

			public void SetGray(bool isGray)
			{
				_image_noReach.gameObject.SetActive(isGray);
				_image_reach.gameObject.SetActive(!isGray);
			}
		}
	}
}
