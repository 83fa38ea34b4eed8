/*
 * Drives a PK activity card: the player's head on the left, a robot opponent on the right, a crown
 * and a larger scale on whoever leads, both scores, and a countdown. SetData has to run before
 * RefreshUI, because it caches the arg, the view and the PK data entry, initialises the robot
 * score and wires the start button. RefreshUI reads hme.pk to pick one of three states (not
 * joined, joined, waiting for reward) and calls the Rush helpers for that state. The card and the
 * button both open the PK window, unless the end-game screen is showing.
 */
using System;
using TMPro;
using UnityEngine;
using ShineEngine;
namespace hotfix
{
	public class ActivityInfoItemPKCommon:ActivityInfoItemBase
	{
		private ActivityInfoItemPKArg info;
		private UIElement_activityInfoItemPKCommon _model;
		private PkData pkData;
		
		public override void SetData(ActivityInfoItemInfoArg arg,ShineEngine.UIElement element)
		{
			// Set before base.SetData so the base class already receives the arg with showTime
			// false.
			arg.showTime = false;
			base.SetData(arg,element);
			info = arg as ActivityInfoItemPKArg;
			_model = element as UIElement_activityInfoItemPKCommon;
			// pkData is read later by RushRight, RushKing and RushSlier, so this lookup must
			// happen before any refresh.
			pkData = hme.pk.getHPartData().funcMap[989];//pk玩法类型为989
			hme.pk.InitRobotScore();
			_model.btn.setTextString(GTextEnum.Text_start);
			_model.btn.click = ClickBtn;
		}
		
		public override void RefreshUI()
		{
			RushTime();
			// Not joined shows the animated placeholder opponent and the start button; the other
			// two states show the robot, the crowns and the score pair instead.
			if (!hme.pk.IsJoin())//未参加
			{
				RushLeft();
				RushRight(false);
				RushKing(false);
				_model.Slider.setActive(false);
				_model.btn.setActive(true);
			}
			else if (!hme.pk.IsWaitReward())//参与
			{
				RushLeft();
				RushRight(true);
				RushKing(true);
				_model.Slider.setActive(true);
				_model.btn.setActive(false);
				RushSlier();
			}
			else
			{
				RushLeft();
				RushRight(true);
				RushKing(true);
				_model.Slider.setActive(true);
				_model.btn.setActive(false);//是领奖
				RushSlier();
			}
		}
		
		/*刷新左侧*/
		private void  RushLeft()
		{
			HGameC.playerUtil.SetHeadImg(_model.leftIcon.imageLoader,_model.leftIcon.transform.sizeDelta);
		}
		/*刷新右侧*/
		private void RushRight(bool isJoin)
		{
			if (isJoin)//参与刷新右侧文字
			{
				_model.rightAnim.setActive(false);
				GRobotRankConfig rankConfig= GRobotRankConfig.getG(GPkRobotConfig.getG(pkData.robotId).robtRankID);
				_model.rightIcon.load(rankConfig.avatar);
				_model.rightIcon.setActive(true);
			}
			else//未参与
			{
				_model.rightAnim.setActive(true);
				_model.rightIcon.setActive(false);
			}
		}
		/*刷新皇冠图标*/
		private void RushKing(bool isJoin)
		{
			if (!isJoin)
			{
				_model.leftking.setActive(false);
				_model.rightking.setActive(false);
				//缩放大小
				_model.leftRoot.transform.SetSiblingIndex(1);
				_model.leftRoot.transform.localScale=Vector3.one*0.8f;
				_model.rightRoot.transform.localScale=Vector3.one*0.8f;
				return;
			}
			// Ties go to the player: with 120 against 120 the left side gets the crown and the 0.9
			// scale.
			bool isleftWin=pkData.currRoundScore >= hme.pk.GetRobotScore();
			_model.leftking.setActive(isleftWin);
			_model.rightking.setActive(!isleftWin);
			if (isleftWin)
			{
				// Moving the leader to sibling index 1 makes Unity UI draw it after the sibling at
				// index 0, so the leader is drawn on top.
				_model.leftRoot.transform.SetSiblingIndex(1);
				//缩放大小
				_model.leftRoot.transform.localScale=Vector3.one*0.9f;
				_model.rightRoot.transform.localScale=Vector3.one*0.7f;
			}
			else
			{
				_model.rightRoot.transform.SetSiblingIndex(1);
				//缩放大小
				_model.rightRoot.transform.localScale=Vector3.one*0.9f;
				_model.leftRoot.transform.localScale=Vector3.one*0.7f;
			}
		}
		/*刷新进度条*/
		private void RushSlier()
		{
			long rightscore= hme.pk.GetRobotScore();
			_model.leftCount.setString(pkData.currRoundScore.ToString());
			_model.rightCount.setString(rightscore.ToString());
		}

		public override void OnClick()
		{
			if (HGameUI.endGame.isShow)
			{
				return;
			}
			//如果已经入栈不能点击
			if (global::Tripeaks.Utils.WinManager.Instance.IsInstack(HGameUI.pk.id))
			{
				HGameUI.enterLevel.onCloseClick();
				return;
			}
			HGameUI.pk.Open();
		}
		/*活动时间刷新*/
		private void RushTime()
		{
			// While not joined, or while waiting for a reward, the countdown runs to the activity
			// end; during a joined round it runs to the level end.
			if (!hme.pk.IsJoin()||hme.pk.IsWaitReward())//活动时间
			{
				SetActivityTime();
			}
			else//关卡时间
			{
				SetLeveTime();
			}
		}
		
		/*活动时间*/
		private void SetActivityTime()
		{
			long endTime = hme.pk.GetActivityEndTime();
		    long curDoubleBuffTime = endTime - DateControl.getTimeMillis();
		    // The lambda captures the remaining milliseconds and subtracts each tick's delay. At
		    // zero the interval stops and the item is disposed, whereas SetLeveTime only stops the
		    // interval.
		    IntervalTime((delay) =>
		    {
			    curDoubleBuffTime -= delay;
			    if (curDoubleBuffTime <= 0)
			    {
				    ClearInterval();
				    Dispose();
			    }
			    var tString = TimeUtils.getDayOrTimeStringByMillis2(curDoubleBuffTime,false,true);
			    _model.time.setString(tString);
		    });
		}
		/*关卡时间*/
		private void SetLeveTime()
		{
			long endTime = hme.pk.GetLevelEndTime();
		    long curDoubleBuffTime = endTime - DateControl.getTimeMillis();
		    IntervalTime((delay) =>
		    {
			    curDoubleBuffTime -= delay;
			    if (curDoubleBuffTime <= 0)
			    {
				    ClearInterval();
			    }
			    var tString = TimeUtils.getDayOrTimeStringByMillis2(curDoubleBuffTime,false,true);
			    _model.time.setString(tString);
		    });
		}
		/*参竞弹框*/
		private void ClickBtn()
		{
			if (HGameUI.endGame.isShow)
			{
				return;
			}
			// The flag is set before Open so it is already in place when the PK window opens.
			HGameUI.pk.IsWillToJoin = true;
			HGameUI.pk.Open();
		}

		public override void PlayEndGameOpenAnim(Action cb=null)
		{
			// The icon flight plays only after a win whose end-game rewards include the 989 entry;
			// in every other case the callback runs at once.
			if (info.isWin&&HGameUI.endGame.ContainReward(989))
			{
				GCurrencyConfig c = GCurrencyConfig.getG(58);
				FlyIconAnim(c.icon,Vector3.zero,_model.leftIcon.transform, _parent.gameObject.transform, cb,3);
			}
			else
			{
				cb?.Invoke();
			}
		}
	}
}
