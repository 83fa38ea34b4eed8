using System;
using UnityEngine;

/// <summary>
/// 建筑动画策略: 按动画类型从池里取出, 初始化后播放, 打断或回收时清理
/// </summary>
public interface IBuildAnim
{
	/// <summary>
	/// 绑定要播放的物体与动画资源
	/// </summary>
	void Init(GameObject obj,string animPath,string anim);
	
	/// <summary>
	/// 动画类型(BuildAnimConst)
	/// </summary>
	int GetBuildAnimType();
	
	/// <summary>
	/// 播放, 结束时回调
	/// </summary>
	void Play(Action callback=null);
	
	/// <summary>
	/// 打断播放(needComplete为true时直接到结束状态)
	/// </summary>
	void Interrpt(bool needComplete=true);
	
	/// <summary>
	/// 回收前清理
	/// </summary>
	void Clear();
}
