/// <summary>
/// 计费点(奖励的途径,addReward的way):dlc任务与dlc建筑的奖励. The code shows no number, so this class
/// takes its own range from 82601, clear of every other way class and of the code's literal ways
/// (101..387).
/// </summary>
public static class 计费点
{
	/// <summary>
	/// dlc任务奖励
	/// </summary>
	public const int dlcTask=82601;
	
	/// <summary>
	/// dlc建筑完成奖励
	/// </summary>
	public const int dlcReward=82602;
}
