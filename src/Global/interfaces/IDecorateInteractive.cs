/// <summary>
/// 装饰物的互动表现(音效、骨骼动画、特效): 初始化后可播放、停止, 回收时清理
/// </summary>
public interface IDecorateInteractive
{
	/// <summary>
	/// 绑定装饰物实体
	/// </summary>
	void Init(DecorateItemEntity itemEntity);
	
	/// <summary>
	/// 播放
	/// </summary>
	void Play();
	
	/// <summary>
	/// 停止
	/// </summary>
	void Stop();
	
	/// <summary>
	/// 清理
	/// </summary>
	void Clear();
}
