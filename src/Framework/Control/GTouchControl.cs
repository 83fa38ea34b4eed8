/*
 * Two independent callers each hold their own touch lock. Each setter records its flag, toggles
 * its own UIControl touch key, and then recomputes building input.
 */
using ShineEngine;

/// <summary>
/// 建筑与UI触摸开关(两组开关各自独立,任一关闭时建筑输入与UI触摸都关闭)
/// </summary>
public class GTouchControl
{
	/// <summary>
	/// UI触摸锁键(第一组)
	/// </summary>
	private const int TouchKeyOne=102;
	/// <summary>
	/// UI触摸锁键(第二组)
	/// </summary>
	private const int TouchKeyTwo=103;

	private bool _disableOne=false;
	private bool _disableTwo=false;

	/// <summary>
	/// 设置建筑与UI是否可触摸(第一组)
	/// </summary>
	public void SetBuildingAndUITouchEnable(bool val)
	{
		_disableOne=!val;
		UIControl.setTouchEnabled(val,TouchKeyOne);
		refreshBuilding();
	}

	/// <summary>
	/// 设置建筑与UI是否可触摸(第二组)
	/// </summary>
	public void SetBuildingAndUITouchEnableTwo(bool enable)
	{
		_disableTwo=!enable;
		UIControl.setTouchEnabled(enable,TouchKeyTwo);
		refreshBuilding();
	}

	/// <summary>
	/// 是否可触摸(两组都打开)
	/// </summary>
	public bool isTouchEnable()
	{
		return !_disableOne && !_disableTwo;
	}

	private void refreshBuilding()
	{
		// Building input stays forbidden while either flag is set; for example, group one enabled
		// but group two disabled still forbids it.
		Singleton<BuildingInputSystem>.Instance.ForbidInput(!isTouchEnable());
	}
}
