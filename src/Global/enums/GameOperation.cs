/// <summary>
/// 牌的引导操作类型(按int使用); 与CommenGuideGif共用一个编号空间, 从5起
/// </summary>
public enum GameOperation
{
	/// <summary>
	/// 炸弹
	/// </summary>
	Boom = 5,
	
	/// <summary>
	/// 花色万能牌
	/// </summary>
	SuitWild = 6,
	
	/// <summary>
	/// 花色万能镜像牌
	/// </summary>
	SuitWildMirror = 7,
	
	/// <summary>
	/// 步数炸弹
	/// </summary>
	StepBomb = 8,
}
