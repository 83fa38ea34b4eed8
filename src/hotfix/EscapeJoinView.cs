/*
 * Drives the join panel of an escape-style activity. Init binds the UI element and its buttons
 * once. SetData must then supply the function and activity ids and load the main config, because
 * OpenJoinView needs them to compute the join cooldown, fill the reward row and play any pending
 * gold animation. The cooldown end time is kept in cdTime and shared by CheckCD, which switches
 * between the join button and a countdown button, and by OnJoinTime. Reward item views are cloned
 * from a hidden prefab, reused across openings and destroyed by Dispose.
 */
using System;
using System.Collections.Generic;
using ShineEngine;
using UnityEngine;

namespace hotfix
{
	public class EscapeJoinView
	{
		public void Init(UIElement_escapeJoinView uiElement)
		{
			_uiElement = uiElement;
			_escapeGoldView = new EscapeGoldView(_uiElement.escapeGoldView, true);
			_imageItemPrefab = _uiElement.item_prefab;
			// The prefab stays hidden so that only the clones made by CreateJoinViewItem are
			// shown.
			_imageItemPrefab.setActive(false);
			_uiElement.Button_help.click = OnClickHelp;
			_uiElement.Button_joinTime.click = OnJoinTime;
		}

		public void OpenJoinView()
		{
			HGameUI.commonColumn.ChangeToDataById(5);
			// When joins or open time remain, the cooldown comes from the player's next allowed
			// join time; otherwise the button waits until the next daily reset.
			if (CheckJoinNum())
			{
				cdTime = hme.escape.GetCanJoinTime(_functionId);
			}
			else
			{
				cdTime = TimeUtils.getNextDailyTime();
			}

			GActivityConfig activityConfig = GActivityConfig.getG(GActivityConfig.getIDByFunctionID(_functionId));
			// Clamps the cooldown so the countdown never runs past the activity's next end time
			// from its config.
			if (cdTime>activityConfig.endTimeT.getNextTime())
			{
				cdTime = activityConfig.endTimeT.getNextTime();
			}
			
			SetJoinViewActive(true);
			_uiElement.Text_title.setString(GTextEnum.EmigratedCompetition_join);
			_uiElement.Button_join.setTextString(GTextEnum.EmigratedCompetition_join);
			_uiElement.Text_already.setText(GTextEnum.Newracing_gettips);
			int rewardId = mainConfig.joinReward;
			_uiElement.Text_giftName.transform.parent.gameObject.SetActive(true);
			_uiElement.Text_giftName.setText(GTextEnum.Newracing_reward);
			SetJoinProp(rewardId);
			// Runs after cdTime is final, because it chooses the visible button from that value.
			CheckCD();
			InitGoldView();
		}
		
		private bool CheckJoinNum()
		{
			// Joining is refused only when both the join count and the open time are zero or
			// below.
			if (hme.escape.GetJoinNum(_functionId) <= 0 && hme.escape.GetOpenTime(_functionId) <= 0)
			{
				return false;
			}
			return true;
		}

		private void CheckCD()
		{
			if (DateControl.getTimeMillis() >= cdTime)
			{
				_uiElement.Button_join.setActive(true);
				_uiElement.Button_joinTime.setActive(false);
				return;
			}
			_uiElement.Button_join.setActive(false);
			_uiElement.Button_joinTime.setActive(true);
			var leftTime = cdTime - DateControl.getTimeMillis();
			// When the countdown finishes, the callback calls CheckCD again, which shows the join
			// button or restarts the countdown if time still remains.
			HGameUI.escape.InitJoinCDTime(_uiElement.Button_joinTime.transform, leftTime, () =>
			{
				CheckCD();
			},null);
		}
		
		void OnJoinTime()
		{
			long leftTime = cdTime - DateControl.getTimeMillis();
			if (leftTime > 0)
			{
				HGameUI.getTips().showText(string.Format(GTextEnum.Pubg_tips01,TimeUtils.getTimeStringByMillis(leftTime, false, true)), new UnityEngine.Vector3(), 1200);
			}
		}
		
		public void SetData(int funcId, int acId)
		{
			_functionId = funcId;
			_activityId = acId;
			mainConfig = GEscapeMainConfig.getG(_functionId);
			ClostBtnState();
		}
		
		private void InitGoldView()
		{
			// A value of -1 marks a pending amount as absent, and the shown sum counts it as zero;
			// for example, final 120 and box -1 show 120.
			if (hme.escape.finalGoldNum!=-1 || hme.escape.boxGoldNum!=-1)
			{
				var num = (hme.escape.finalGoldNum != -1 ? hme.escape.finalGoldNum : 0) + (hme.escape.boxGoldNum != -1 ? hme.escape.boxGoldNum : 0);
				_escapeGoldView.Refresh(num);
				_uiElement.escapeGoldView.setActive(true);
				// Touch is disabled for the animation and re-enabled in the move callback, and
				// both calls pass the same 30000 argument.
				GUIControl.setTouchEnabled(false,30000);
				HGameUI.escape.SetTimeOut(() =>
				{
					_escapeGoldView.HideAlpha(0.3f);
					_escapeGoldView.MoveY(-79, 0.3f, () =>
					{
						// Resetting both amounts to -1 keeps the animation from replaying on the
						// next open.
						hme.escape.finalGoldNum = -1;
						hme.escape.boxGoldNum = -1;
						HGameUI.commonColumn.AddDynamicGold(0);
						GUIControl.setTouchEnabled(true,30000);
					});
				},600);
			}
			else
			{
				_uiElement.escapeGoldView.setActive(false);
			}
		}

		private void ClostBtnState()
		{
			// The close button's visibility comes from the config and depends on whether this is
			// the first opening of the activity.
			bool toggle = hme.hactivity.CheckIsFirstOpen(_activityId) ? mainConfig.fristOpenClosetBtn : mainConfig.againOpenClosetBtn;
			_uiElement.Button_close.setActive(toggle);
		}

		public virtual void SetJoinBtnListen(Action action)
		{
			_uiElement.Button_join.click = action;
		}

		public virtual void SetCloseBtnListen(Action action)
		{
			_uiElement.Button_close.click = action;
		}

		public virtual void SetJoinViewActive(bool active)
		{
			_uiElement.setActive(active);
		}
		
		public void SetJoinProp(int rewardId)
		{
			// Hides every earlier item first, so a shorter reward list leaves no stale entries.
			foreach (var i in _joinViewItems)
			{
				i.setActive(false);
			}

			if (rewardId>0)
			{
				_uiElement.itemGroup.setActive(true);
				_uiElement.Text_giftName.setActive(true);
				_imageItemPrefab.transform.parent.gameObject.SetActive(true);
				RewardConfig reward = RewardConfig.get(rewardId);
				if (reward == null)
				{
					Ctrl.localLogError(string.Format("没有的奖励配置， rewardId:{0}",rewardId));
					return;
				}

				for (int i = 0; i < reward.items.Length; i++)
				{
					// Item views are created on demand and reused afterwards; for example, 3 items
					// on the first open and 2 later reuse the first two views and leave the third
					// hidden.
					if (i >= _joinViewItems.Count)
					{
						_joinViewItems.Add(CreateJoinViewItem());
					}
					
					var item = _joinViewItems[i];
					item.setActive(true);
					GItemConfig itemConfig = GItemConfig.getG(reward.items[i].key);
					item.Image_item.load(itemConfig.icon);
					item.downText.setText(string.Format("x{0}", GGameUtils.FormatCoinShow(reward.items[i].value, 5)));
				}
			}
			else
			{
				_uiElement.itemGroup.setActive(false);
				_uiElement.Text_giftName.setActive(false);
				_imageItemPrefab.transform.parent.gameObject.SetActive(false);
			}
		}
		
		private UIElement_itemCommon3 CreateJoinViewItem()
		{
			var itemObj = new UIElement_itemCommon3();
			itemObj.name = "itemCommon3";
			itemObj.init(MonoBehaviour.Instantiate(_imageItemPrefab.gameObject,_imageItemPrefab.transform.parent));
			return itemObj;
		}

		private void OnClickHelp()
		{
			HGameUI.activityImageHelp.ShowTips(GTextEnum.Help_title, "", _activityId,true);
		}

		public void OnExit()
		{
			if (hme.hactivity.CheckIsFirstOpen(_activityId))
			{
				// Records that the first opening is over, so ClostBtnState later uses the
				// repeat-open setting.
				hme.hactivity.SetIsFirstOpen(_activityId);
			}
		}
		
		public void Dispose()
		{
			if (_joinViewItems != null)
			{
				for (var i = 0; i < _joinViewItems.Count; i++)
				{
					// The list holds only clones, so the prefab itself is kept.
					if (_joinViewItems[i].gameObject!=null)MonoBehaviour.Destroy(_joinViewItems[i].gameObject);
				}
				_joinViewItems.Clear();
			}
		}
		
		private UIElement_escapeJoinView _uiElement;
		protected int _functionId = -1;
		protected UIElement_itemCommon3 _imageItemPrefab;
		private List<UIElement_itemCommon3> _joinViewItems = new List<UIElement_itemCommon3>();
		private int _activityId;
		private GEscapeMainConfig mainConfig = null;
		public HPlayer hme = HGameC.player;
		private OperationsActivity1Tool _normalOPTool;
		private GOperationsActivity1Config _normalOPConfig;
		private EscapeGoldView _escapeGoldView;
		private long cdTime;
	}
}
