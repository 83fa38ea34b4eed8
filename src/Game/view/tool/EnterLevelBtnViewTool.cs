/*
 * Wires the play button of a level-entry view and keeps its level label current. A click goes to
 * the injected callback when one is given. Otherwise it is throttled by a TimePassData, plays a
 * sound and enters the main level. RefreshLevel chooses the label and effects by mode: an active
 * multi-core function first, then a pending nightmare level, then max level, then normal.
 */
using System;
using ShineEngine;

namespace src.game.view.tool;

public class EnterLevelBtnViewTool
{
	private UIElement_enterLevelBtnView _uiElement;

	private Action _enterLevelClickCall;

	/// <summary>
	/// The click gate: isOver must hold, and each accepted click restarts it.
	/// </summary>
	private TimePassData _clickTimePassData = TimePassData.createForOver(100);

	public EnterLevelBtnViewTool(UIElement_enterLevelBtnView uiElement, Action enterLevelClickCall = null)
	{
		_uiElement = uiElement;
		_uiElement.Button_play.click = OnButtonEnterLevelClick;
		_enterLevelClickCall = enterLevelClickCall;
	}

	public void Dispose()
	{
		_enterLevelClickCall = null;
	}

	public void SetActive(bool active)
	{
		_uiElement.setActive(active);
	}

	private void OnButtonEnterLevelClick()
	{
		// An injected callback skips the throttle, the sound and the level entry.
		if (_enterLevelClickCall != null)
		{
			_enterLevelClickCall();
			return;
		}
		if (!_clickTimePassData.isOver())
		{
			return;
		}
		_clickTimePassData.reStart();
		GMainC.audio.playSoundByID(24, true);
		HGameC.player.hrole.enterMainLevel();
	}

	public void RefreshLevel()
	{
		int normalLeveLevel = HGameC.player.hrole.getNormalLeveLevel();
		// The effect shows while the level is at or below the global threshold; later branches may
		// turn it off.
		_uiElement.Level_root_texiao.setActive(normalLeveLevel <= GGlobal.level_btn_eff_level);
		_uiElement.Level_root_Image_play.load("uiTexture/newUI/mainUI/Maininterface_ui_play_01.png");
		if (HGameC.player.multiCore.GetCurrFuncId() > 0)
		{
			RefreshMultiCoreLevel();
		}
		else if (Singleton<CardConditionUtil>.Instance.hasNightmareLevel())
		{
			_uiElement.Button_play.setTextString("Receive award");
			_uiElement.Level_root_texiao.setActive(false);
			_uiElement.Level_root_max.setActive(false);
		}
		else if (HGameC.player.hrole.isRealMaxLevel())
		{
			_uiElement.Button_play.setTextString(normalLeveLevel.ToString());
			_uiElement.Level_root_max.setActive(true);
		}
		else
		{
			_uiElement.Button_play.setTextString(normalLeveLevel.ToString());
			_uiElement.Level_root_max.setActive(false);
		}
	}

	/// <summary>
	/// Uses the multi-core level and max flag instead of the role's, with the effect shown only
	/// below max.
	/// </summary>
	private void RefreshMultiCoreLevel()
	{
		bool isMaxLevel = HGameC.player.multiCore.isRealMaxLevel();
		_uiElement.Level_root_max.setActive(isMaxLevel);
		_uiElement.Level_root_texiao.setActive(!isMaxLevel);
		int normalLeveLevel = HGameC.player.multiCore.getNormalLeveLevel();
		_uiElement.Button_play.setTextString(normalLeveLevel.ToString());
	}
}
