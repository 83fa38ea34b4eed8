using System;
using HedgehogTeam.EasyTouch;

/// <summary>
/// 建筑场景的手势事件: BuildingInputSystem收到手势(未被禁止时)转发给这里的订阅者
/// </summary>
public static class BuildingInputEvent
{
	/// <summary>
	/// 捏合中
	/// </summary>
	public static Action<Gesture> On_Pinch;
	
	/// <summary>
	/// 捏合结束
	/// </summary>
	public static Action<Gesture> On_PinchEnd;
	
	/// <summary>
	/// 向内捏合
	/// </summary>
	public static Action<Gesture> On_PinchIn;
	
	/// <summary>
	/// 向外捏合
	/// </summary>
	public static Action<Gesture> On_PinchOut;
	
	/// <summary>
	/// 滑动开始
	/// </summary>
	public static Action<Gesture> On_SwipeStart;
	
	/// <summary>
	/// 滑动中
	/// </summary>
	public static Action<Gesture> On_Swipe;
	
	/// <summary>
	/// 滑动结束
	/// </summary>
	public static Action<Gesture> On_SwipeEnd;
}
