/*
 * Hosts the fruit slots window: a tab bar switching between the wheel logic and the shop logic,
 * header counters for currencies, and an optional countdown to the event's end. onEnter reads the
 * function id from the show arguments and loads its info config into _infoConfig; every later
 * handler branches on that config's functionID and shopCurrencyType. Player events keep the
 * counters current, a one-second interval drives the countdown, and two TimePassData gates stop
 * the window from closing while they run. onExit stops the timer and releases both gates.
 */
using Common;
using Common.Functions.Mission;
using DG.Tweening;
using PeltaLor.Analysis;
using Tripeaks.Utils;
using src.functions;
using ShineEngine;
using TriPeaks.Configuration;
using TriPeaks.UI;
using Tripeaks.CommonGame.UtilBox;
using Tripeaks.Error.PlayerSave;
using TriPeaks.Global;
using Tripeaks.Photon;
using TriPeaks.Utils;
using UnityEngine;
using UnityEngine.UI;


public class HFruitSlotsUI:HGameUIBase
{
	private UIModel_fruitSlotsUI _model;
	public HPlayer hme = HGameC.player;
	GUITabLogicTool _uiTabLogicTool = new GUITabLogicTool();
	/// <summary>
	/// Both logics are created with the window and handed to addLogic and the tab tool in
	/// registLogics, wheel first, then shop.
	/// </summary>
	HFruitSlotsWheelUILogic wheelUILogic = HFruitSlotsWheelUILogic.create();
	HFruitSlotsShopUILogic shopUILogic = HFruitSlotsShopUILogic.create();
	/// <summary>
	/// Close is refused until both gates are over; onExit sets them over again.
	/// </summary>
	public TimePassData passData=TimePassData.createForOver(1500);
	
	public TimePassData slotPassData=TimePassData.createForOver(11000);
	/// <summary>
	/// False when there is no wheel logic.
	/// </summary>
	public bool IsRunning
	{
		get { return wheelUILogic?.IsRunning ?? false; }
	}
	
	long m_currentTime;
	/// <summary>
	/// Interval handle from setInterval; a value of zero or below is treated as no running timer.
	/// </summary>
	int m_timeIndex;
	
	GFruitSlotsInfoConfig _infoConfig;
	private string activityScope = "";

	public UIModel_fruitSlotsUI getModel()
	{
		return _model;
	}

	protected override UIModel createModel()
	{
		return _model = new UIModel_fruitSlotsUI();
	}

	protected override void registLogics()
	{
		base.registLogics();
		registLogic(wheelUILogic);
		registLogic(shopUILogic);
	}

	private void registLogic(UILogicBase logic)
	{
		addLogic(logic);
		_uiTabLogicTool.addLogic(logic);
	}
	
	protected override void init()
	{
		base.init();

		// Event 7 carries the id of a changed currency for RefreshCurrency; event 498 refreshes
		// the slot counter.
		registPlayerEventListener(7, RefreshCurrency);
		registPlayerEventListener(498, refreshSlotNum);
		
		_model.Button_close.click=onCloseClick;
		_model.Node_score_Button.click=onScoreClick;
		_model.Button_gold.click=onGoldClick;

		_uiTabLogicTool.init(_model.label_up, onTabClick,null,true,-1);
		
		_model.Node_gold_tips.setActive(false);
		_model.Node_score_tips.setActive(false);
	}
	
	protected override void onEnter()
	{
		base.onEnter();
		
		int myToogleId=0;
		// Without show arguments the window opens for function 262. The first argument is the
		// function id and an optional second one the tab to select.
		if (_showArgs == null)
		{
			_showArgs = new object[1]{262};
		}

		if (_showArgs.Length != 0)
		{
			int functionID = (int) _showArgs[0];
			activityScope = PlayerUtil.EventType(functionID);
			_infoConfig = GFruitSlotsInfoConfig.getG(functionID);
			hme.fruitSlots.enterFunSlotUI(functionID);
			hme.hsystem.setFuncSaveKeepIntInt(functionID,0,0);
		}

		if (_showArgs.Length > 1)
		{
			myToogleId = (int) _showArgs[1];
		}

		//金币
		if (_infoConfig.shopCurrencyType==4)
		{
			// Shop type 4 shows the icon of currency 1; other types show the config's slot icon.
			_model.Node_gold_Image_gold.load(CurrencyConfig.get(1).icon);
		}
		else
		{
			_model.Node_gold_Image_gold.load(_infoConfig.slotIcon);
		}

		//积分
		_model.Node_score_Image_star.setActive(_infoConfig.shopCurrencyType==4);
		// The star image goes with type 4 and the other image with the rest, matching the currency
		// 10 or currency 19 counter filled below.
		_model.Node_score_Image_gold.setActive(_infoConfig.shopCurrencyType!=4);
		GameC.redPoint.refreshOne(44);

		// The default tab from the show arguments is applied first, then the explicit tab index,
		// which is 0 unless a second argument was given.
		_uiTabLogicTool.setTabAndOnDefault(_showArgs);
		_uiTabLogicTool.setTabAndOn(myToogleId);
		refreshSlotNum();
		_model.Text_num.setString(hme.role.getCurrency(1).ToString());
		if (_infoConfig.shopCurrencyType==4)
		{
			_model.Node_score_Text.setString(hme.role.getCurrency(10).ToString());
		}
		else
		{
			_model.Node_score_Text.setString(hme.role.getCurrency(19).ToString());
		}
		initTime();
		HGameUI.fruitSlots.lockTab(false);
		_model.label_up1_toggle0_blue_Text.setString(GTextEnum.Fruit_toggle0);
		_model.label_up1_toggle1_blue_Text.setString(GTextEnum.Fruit_toggle1);
		_model.label_up1_toggle0_yellow_Text.setString(GTextEnum.Fruit_toggle0);
		_model.label_up1_toggle1_yellow_Text.setString(GTextEnum.Fruit_toggle1);

		if (Tripeaks.Utils.MatchUtil.IsIphoneX())
		{
			_model.Node_Right.transform.anchoredPosition = new Vector2(-60.0f,_model.Node_Right.transform.anchoredPosition.y);
			_model.Node_Score.transform.anchoredPosition = new Vector2(660.0f,_model.Node_Score.transform.anchoredPosition.y);
		}
		
		EventTracker.Instance()
			.Add("activity_scope", activityScope)
			.Add("functionid", 95)
			.Add("secondary_ID", _infoConfig.functionID)
			.LogEvent("enter_function");
		// Runs last, once the counters hold their values, to place the score node beside the gold
		// node.
		refreshPos();
	}
	
	private void initTime()
	{
		// The second fruit slots function shows no countdown. The main one counts down to the
		// activity's next end time, and any other to its event's remaining time.
		if (_infoConfig.functionID==BuiderConfigConst.TripeaksFruitSlotF2)
		{
			_model.Node_time.setActive(false);
			return;
		}
		_model.Node_time.setActive(true);
		if (_infoConfig.functionID == BuiderConfigConst.TripeaksFruitSlot)
		{
			var nextTime = GActivityConfig.getG(ActivityType.TRIPEAKS_FRUIT_SLOTS_IDENTITY).endTimeT.getNextTime();
			m_currentTime = nextTime - HGameC.player.getTimeMillis();
		}
		else
		{
			m_currentTime = hme.funEventGroup.getEventLastTime(_infoConfig.functionID);
		}

		if (m_currentTime <= 0)
		{
			_model.Node_time_Text.setString("--");
			return;
		}
		// Clearing before setInterval stops a timer left from an earlier enter from ticking
		// alongside the new one.
		ClearTime();
		_model.Node_time_Text.setString(TimeUtils.getDayOrTimeStringByMillis2(m_currentTime, false, true));
		m_timeIndex=setInterval(onTime1s, 1000);
	}

	private void ClearTime()
	{
		if (m_timeIndex > 0)
		{
			clearInterval(m_timeIndex);
		}
		m_timeIndex = -1;
	}
	
	private void onTime1s(int time)
	{
		// Example: at 2500 ms the tick shows 1500. The next tick leaves 500, which is under 1000,
		// so the time is zeroed, the timer stopped and an alert shown whose confirm hides the
		// window.
		m_currentTime-=1000;

		if (m_currentTime < 1000)
		{
			m_currentTime=0;
			ClearTime();
			HGameUI.alert2.showAlert1("", GTextEnum.Activity_end,"Confirm",hide);
		}
		_model.Node_time_Text.setString(TimeUtils.getDayOrTimeStringByMillis2(m_currentTime, false, true));
	}

	private void onCloseClick()
	{
		if (!passData.isOver())
		{
			return;
		}
		if (!slotPassData.isOver())
		{
			return;
		}
		_uiTabLogicTool.RestCacheTab();
		hide();
	}

	private void onScoreClick()
	{
		// Function 262 shows no score tips.
		if (_infoConfig.functionID==262)
		{
			return;
		}
		_model.Node_Score.transform.SetAsLastSibling();
		_model.Node_score_tips.setActive(true);
		_model.Node_score_tips_Text.setString(GTextEnum.Fruit_score_tips);
	}

	private void onGoldClick()
	{
		if (_infoConfig.functionID==262)
		{
			return;
		}

		// Type 1 opens the shop window when online and when it is not already open. Types 3 and 4
		// fall through to show the gold tips, and any other type does nothing.
		switch (_infoConfig.shopCurrencyType)
		{
			case 1:
				if (hme.hsystem.checkOnline(true))
				{
					if (!WinManager.Instance.isInWins(HGameUI.shop.id))
					{
						HGameUI.shop.Open2(false,1);
					}
				}
				return;
			case 3:
			case 4:
				break;
			default:
				return;
		}
		_model.Node_gold.transform.SetAsLastSibling();
		_model.Node_gold_tips.setActive(true);
		_model.Node_gold_tips_Text.setString(GTextEnum.Fruit_gold_tips);
	}
	
	
	/// <summary>
	/// Expects the tab bar to have children named toggle0 and toggle1; needLock true makes both
	/// non-interactable.
	/// </summary>
	public void lockTab(bool needLock)
	{
		for (int i = 0; i < 2; i++)
		{
			var toggle = _model.label_up.transform.Find("toggle" + i).GetComponent<Toggle>();
			toggle.interactable = !needLock;
		}
	}
	

	private void onTabClick(int index)
	{
		
	}


    private void RefreshCurrency(object args)
    {
        // args is the id of the changed currency; each counter updates only for the currency it is
        // showing.
        int type = (int)args;
        switch (type)
        {
            case 1:
                _model.Text_num.setString(hme.role.getCurrency(1).ToString());
                refreshPos();
                break;
            case 10:
	            // Currency 10 is shown only for shop type 4, and currency 19 only for the
	            // other types.
	            if (_infoConfig.shopCurrencyType == 4)
	            {
		            _model.Node_score_Text.setString(hme.role.getCurrency(10).ToString());
		            refreshPos();
	            }
	            break;
            case 19:
                if (_infoConfig.shopCurrencyType != 4)
                {
                    _model.Node_score_Text.setString(hme.role.getCurrency(19).ToString());
                }
                break;
        }
    }
    
    

    private void refreshPos()
    {
	    // The score node is moved to the gold node's world position, then shifted right in local
	    // units by the gold button background's width plus 50; a 200-wide background gives an
	    // offset of 250.
	    Vector3 pos = _model.Node_gold.transform.position;
	    _model.Node_Score.transform.position = pos;
	    RectTransform bg= (RectTransform)_model.Button_gold.transform.Find("bg");
	    pos = _model.Node_Score.transform.localPosition;
	    pos.x += bg.sizeDelta.x + 50;
	    _model.Node_Score.transform.localPosition = pos;
    }
    
    private void refreshSlotNum()
    {
	    // Only shop type 3 shows this function's slot amount in Text_num.
	    if (_infoConfig.shopCurrencyType == 3)
	    {
		    var funSlot = hme.fruitSlots.getFruitSlotOneData(_infoConfig.functionID);
		    _model.Text_num.setString(funSlot.slotAmount.ToString());
		    refreshPos();
	    }
    }

    
	
	protected override void dispose()
	{
		base.dispose();
	}
	
	protected override void onExit()
	{
		base.onExit();
		_uiTabLogicTool.hide();
		// Stopping the timer and setting both gates over lets a later enter start fresh and close
		// without waiting.
		ClearTime();
		passData.setOver();
		slotPassData.setOver();
	}


}
