/*
 * Shows a ranking popup with three robot avatars for one competition function. Open fills the
 * avatars, shows the panel and plays a scale-in animation, turning off building and UI touch until
 * that animation completes. Clicking the background hides the panel and then runs the close
 * callback given to Open.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using ShineEngine;
using BaseUI;
using DG.Tweening;
using src.game.view.tool;

namespace hotfix
{
	public class NewEmigratedCompetitionRankView
	{
		private UIElement_newEmigratedCompetitionRankView _uiElement;
		public HPlayer hme=HGameC.player;
		
		private Action _closeHandle;
		private GameSkeletonGraphicTool _titleSpineTool;
		private float _openDuration = 0.3f;
		private Sequence _openSequence;
		/// <summary>
		/// -1 means no pending timeout; ClearOpenTweener only clears positive keys.
		/// </summary>
		private int _timeOutKey = -1;

		public NewEmigratedCompetitionRankView(UIElement_newEmigratedCompetitionRankView uiElement)
		{
			_uiElement = uiElement;
			_uiElement.Button_bg.click = OnButtonGbClick;
			_titleSpineTool = new GameSkeletonGraphicTool(_uiElement.spine_title.skeleton);
			_titleSpineTool.ShowSpine("idle");
		}


		public void Dispose()
		{
			_titleSpineTool.Dispose();
			_titleSpineTool = null;
		}
		
		public void Open(int functionId,Action closeHandle)
		{
			_uiElement.setActive(true);
			_closeHandle = closeHandle;
			EmigratedCompetitionData competitionData = hme.emigratedCompetition.GetEmigratedCompetitionData(functionId);
			// Reads indices 0 to 2, so the competition data must hold at least three members.
			RefreshRobotInfo(competitionData.memberList.get(0),_uiElement.Image_head_1);
			RefreshRobotInfo(competitionData.memberList.get(1),_uiElement.Image_head_2);
			RefreshRobotInfo(competitionData.memberList.get(2),_uiElement.Image_head_3);
			// Touch is turned back on only from the open animation's completion callback.
			GGameC.touch.SetBuildingAndUITouchEnable(false);
			
			PlayOpenAni(()=>
			{
				GGameC.touch.SetBuildingAndUITouchEnable(true);
			});
		}
		
		public void Close()
		{
			_uiElement.setActive(false);
		}
		
		private void OnButtonGbClick()
		{
			Close();
			_closeHandle?.Invoke();
		}

		//刷新排行榜机器人数据
		private void RefreshRobotInfo(EmigratedCompetitionMemberData memberData, UIImageLoader imageLoader)
		{
			// When the robot id has no config, the error is logged and the image keeps what it
			// showed before.
			GRobotRankConfig config = GRobotRankConfig.getG(memberData.robotId);
			if (config == null)
			{
				Ctrl.errorLog("机器人不存在： " + memberData.robotId);
				return;
			}
			imageLoader.load(config.avatar);
		}

		#region 动画处理
		
		public void ClearOpenTweener()
		{
			if (_openSequence != null && _openSequence.IsPlaying())
			{
				// Kill(false) stops without completing, so a killed sequence's OnComplete callback
				// does not run.
				_openSequence.Kill(false);
			}

			if (_timeOutKey > 0)
			{
				TimeDriver.instance.clearTimeOut(_timeOutKey);
				_timeOutKey = -1;
			}
		}

		private void PlayOpenAni(Action callback)
		{
			ClearOpenTweener();
			_openSequence = DOTween.Sequence();

			// Starts from zero scale, grows to 1.2 over 0.2 s, then settles at 1 over 0.1 s, 0.3 s
			// in total.
			_uiElement.rankRoot.transform.localScale = Vector3.zero;

			_titleSpineTool.NpcSpinePlayAni("chuxian", false, () =>
			{
	            
	        });

			_timeOutKey = TimeDriver.instance.setTimeOut(() =>
			{
			}, 1000);

			_openSequence.Append(_uiElement.rankRoot.transform.DOScale(Vector3.one * 1.2f, 0.2f));
			_openSequence.Append(_uiElement.rankRoot.transform.DOScale(Vector3.one, 0.1f));

			_openSequence.OnComplete(() =>
			{
				callback?.Invoke();
			});
			_openSequence.OnKill(() =>
			{
				_openSequence = null;
			});
		}
		
		#endregion
	}
}
