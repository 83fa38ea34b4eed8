/*
 * Shows or hides a button that plays a rewarded ad for one placement, based on GM status, the play
 * cap, the cooldown and ad availability. Init wires the click, OnEnter evaluates the state and
 * OnExit stops any countdown. A successful ad runs the evaluation again.
 */
using GamePlus.Utility;
using ShineEngine;

/// <summary>
/// 看广告送volibleNum活动统一管理
/// </summary>
public class ActivityAdTicketManager
{
	private HPlayer _hme => HGameC.player;

	private readonly int _adPlacementType;

	//广告冷却时间（秒）
	private long _adCoolTime;

	//时间计时器
	private int _timeIndex;

	//广告转video按钮
	private readonly UIButton _button;
	public ActivityAdTicketManager(int adPlacementType, UIButton button)
	{
		_adPlacementType = adPlacementType;
		_button = button;
	}

	public void Init()
	{
		_button.click = () => 
		{
			GamePlus.manager.SdkMnager.AdsSup.ShowAd(_adPlacementType, b =>
			{
				if (b)
					InitTime();
				else
				{
					HGameUI.getTips().showText(GTextEnum.Klondike_buy_no_ad);
				}

			});
		};
	}
	public void OnEnter()
	{
		InitTime();
	}
	public void OnExit()
	{
		ClearTime();
	}

	public static int[] AdType = { 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 39, 40, 41 };


	private void InitTime()
	{
		ClearTime();

		var time = DateControl.getTimeSeconds();

		//获取广告冷却时间
		var adCool = _hme.advertise.GetAdCool(_adPlacementType);
		//达到次数上限
		var maxPlay = _hme.advertise.isReachMaxPlay(_adPlacementType);

		if (HGameC.playerUtil.IsGmType())
		{
			_button.setActive(true);
		}
		//次数达到上限
		else if (maxPlay)
		{
			_button.setActive(false);
		}
		else if (time<adCool)
		{
			_button.setActive(false);
			// adCool is an absolute time in seconds. With adCool 100 and time 70, the countdown
			// starts at 30 and re-evaluates after about 30 one-second ticks.
			_adCoolTime = adCool - time;

			_timeIndex = TimeDriver.instance.setInterval((elapsed) =>
			{
				_adCoolTime--;
				if (_adCoolTime <= 0)
				{
					// InitTime clears this interval before deciding again.
					InitTime();
				}
			}, 1000);
		}
		else
		{
			_button.setActive(HGameC.playerUtil.AdAvalible(_adPlacementType));
		}

		// Sets the final visibility by the same rules as the branches above, and logs an entrance
		// only when the button is shown.
		var canShow = HGameC.playerUtil.IsGmType() || (!maxPlay && time >= adCool && HGameC.playerUtil.AdAvalible(_adPlacementType));
		_button.setActive(canShow);
		if (canShow)
		{
			GamePlus.manager.SdkMnager.AdsSup.LogEntrance(_adPlacementType);
		}
	}

	private void ClearTime()
	{
		// _timeIndex starts at 0 and is reset to -1, so only a live interval id is cleared.
		if (_timeIndex > 0)
			TimeDriver.instance.clearInterval(_timeIndex);
		_timeIndex = -1;
	}
}
