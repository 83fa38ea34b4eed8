/// <summary>
/// 红点id(按int使用)
/// </summary>
public enum GameReddot
{
	/// <summary>
	/// 头像框
	/// </summary>
	ProfileAvatarFrame = 903,
	
	/// <summary>
	/// 名片
	/// </summary>
	ProfileCard = 904,
	
	/// <summary>
	/// 通行证
	/// </summary>
	BP = 905,
	
	/// <summary>
	/// 新通行证
	/// </summary>
	BPNew = 906,
	
	/// <summary>
	/// 高级通行证
	/// </summary>
	BPPro = 907,
}
