/// <summary>
/// 通用引导动图的类型(按int使用)
/// </summary>
public enum CommenGuideGif
{
	/// <summary>
	/// 使用万能牌
	/// </summary>
	UseWild = 1,
	
	/// <summary>
	/// 使用网球
	/// </summary>
	UseTennis = 2,
	
	/// <summary>
	/// 消除一层
	/// </summary>
	ClearOneLayer = 3,
	
	/// <summary>
	/// 获得镜像牌
	/// </summary>
	GetMirrorCard = 4,
}
