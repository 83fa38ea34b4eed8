/*
 * Base for UI logic pieces attached to a window. It keeps the model at unit scale and z 0, logs
 * enter and exit, and exposes enter and exit so an owner can drive onEnter and onExit directly.
 * Its timer wrappers decline with -1 while the piece is hidden.
 */
using System;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏UI基类
/// </summary>
public class HGameUILogicBase : GameUILogicBase
{
	public HPlayer hme = HGameC.player;
	private SMap<string, Text> _changeTextLanguage =
		new SMap<string, Text>();

	protected void registTextlanguage(string key, Text text)
	{
		_changeTextLanguage.put(key, text);
	}
	
	protected override void initModelObject()
	{
		_modelObject.transform.localScale = new Vector3(1f, 1f, 1f);
		Vector3 modelPos = _modelObject.transform.localPosition;
		// x and y are kept as placed and only depth is flattened to 0.
		_modelObject.transform.localPosition = new Vector3(modelPos.x, modelPos.y, 0);
	}
	/// <summary>
	/// This override does not call base.init, so any setup in GameUILogicBase.init is skipped for
	/// every subclass.
	/// </summary>
	protected override void init()
	{
	}

	protected override void onEnter()
	{
		base.onEnter();
		onRefreshLanguage();
		hme.log(LogType.Normal, "onEnter一个UILogic", id);
	}

	protected override void onExit()
	{
		base.onExit();
		hme.log(LogType.Normal, "onExit一个UILogic", id);
	}

	/// <summary>
	/// onEnter already calls onRefreshLanguage, so entering through here refreshes texts twice.
	/// </summary>
	public void enter()
	{
		onEnter();
		onRefreshLanguage();
	}

	public void exit()
	{
		onExit();
	}

	protected virtual void onRefreshLanguage()
	{
	}

	/// <summary>
	/// These wrappers return -1 without scheduling while isShow is false.
	/// </summary>
	protected new int setTimeOut(Action func, int delay)
	{
		if (!isShow)
			return -1;

		return base.setTimeOut(func, delay);
	}

	protected new int setIntervalFixed(Action func, int delay)
	{
		if (!isShow)
			return -1;

		return base.setIntervalFixed(func, delay);
	}

	protected new int setInterval(Action<int> func, int delay)
	{
		if (!isShow)
			return -1;

		return base.setInterval(func, delay);
	}

	protected new int setFrame(Action<int> func)
	{
		if (!isShow)
			return -1;

		return base.setFrame(func);
	}

	protected new int setFixedUpdate(Action func)
	{
		if (!isShow)
			return -1;

		return base.setFixedUpdate(func);
	}

	protected new int setUpdate(Action func)
	{
		if (!isShow)
			return -1;

		return base.setUpdate(func);
	}
	
	public void PlaySoundByID(int id)
	{
		GMainC.audio.playSoundByID(id);
	}
}
