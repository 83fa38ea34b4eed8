/*
 * Shows a countdown button on the outer UI for the periodic gift that is currently open.
 * RefreshPeriodicGift toggles the item from GetOpenGift. When a gift exists, it caches the gift's
 * data and config, loads its icon and binds the click. onRefreshAFTime ticks the countdown, which
 * hides the item and clears the cache once time runs out.
 */
using ShineEngine;
using UnityEngine;

public class HGameOuterOtherActivity
{
	private readonly UIModel_gameOuterUI _model;
	private readonly HGameOuterUI _parentUi;
	
	private HPlayer hme { get { return HGameC.player; } }

	public HGameOuterOtherActivity(HGameOuterUI ui, UIModel_gameOuterUI model)
	{
		_model = model;
		_parentUi = ui;
	}

	public void InitAll()
	{
		RefreshPeriodicGift();
	}
	
	public void onRefreshAFTime(int delay)
	{
		TickCycleGift();
	}
	
	#region cycleGift

	private PeriodicGiftData periodicGiftData;
	private GPeriodicGiftMainConfig periodicGiftConfig;
	public void RefreshPeriodicGift()
	{
		if (CheckCycleGift())
		{
			InitCycleGift();
		}
	}
	
	bool CheckCycleGift()
	{
		if (hme.periodicGift.GetOpenGift()!=null)
		{
			_model.cycleGiftItem.setActive(true);
			return  true;
		}
		else
		{
			_model.cycleGiftItem.setActive(false);
			return false;
		}
	}
	
	private void InitCycleGift()
	{
		periodicGiftData = hme.periodicGift.GetOpenGift();
		periodicGiftConfig = GPeriodicGiftMainConfig.getG(periodicGiftData.funcId);
		
		_model.cycleGiftItem.Image_icon.load(periodicGiftConfig.icon);
	
		TickCycleGift();
		// The handler reads periodicGiftData when clicked, not when bound. An offline check
		// failure drops the click before the red point is opened.
		_model.cycleGiftItem.Button.click = () =>
		{
			if (!hme.system.checkOnline(true)) return;
			
			HGameC.player.periodicGift.OpenGiftPoint(1);//打开一次按钮上的红点
			HGameUI.cycleGift.Open(false, (object)periodicGiftData.funcId);
		};
	}
	
	private void TickCycleGift()
	{
		// Ticks do nothing until InitCycleGift has cached data and the item is active.
		if (_model.cycleGiftItem.gameObject.activeSelf && periodicGiftData != null)
		{
			// The expiry is startTime plus giftTime scaled by TimeUtils.secondTime. The remaining
			// milliseconds are that expiry minus DateControl's current time.
			var dtLeft = periodicGiftData.startTime + TimeUtils.secondTime * periodicGiftConfig.giftTime - DateControl.getTimeMillis();
			if (dtLeft <= 0)
			{
				periodicGiftData = null;
				periodicGiftConfig = null;
				_model.cycleGiftItem.setActive(false);
				
				return;
			}
			string time = TimeUtils.getDayOrTimeStringByMillis2(dtLeft, false, true);
			_model.cycleGiftItem.Text_countDown.setString(time);
		}
	}


	#endregion
	
	#region delay

	public void dispose()
	{
	}

	#endregion
}
