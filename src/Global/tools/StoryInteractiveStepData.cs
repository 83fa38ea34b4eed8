using UnityEngine;

/// <summary>
/// 剧情互动的一步: 标题、骨骼动画名、按钮位置与点击区域大小
/// </summary>
public struct StoryInteractiveStepData
{
	/// <summary>
	/// 标题(问句)
	/// </summary>
	public string Title;
	
	/// <summary>
	/// 这一步播放的骨骼动画名
	/// </summary>
	public string PlayName;
	
	/// <summary>
	/// 按钮位置
	/// </summary>
	public Vector2 Pos;
	
	/// <summary>
	/// 按钮点击区域大小
	/// </summary>
	public Vector2 BtnSize;
}
