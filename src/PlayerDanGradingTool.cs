/*
 * Holds the player's current and previous grading values in a PlayerDanGradingToolData assigned by
 * toSetData. A newly created player starts at grade 1, refreshDanGradingInfo overwrites both
 * values together, and the getters read them back.
 */
using ShineEngine;

/// <summary>
/// 玩家等级段
/// </summary>
public class PlayerDanGradingTool:PlayerFuncTool
{
	protected PlayerDanGradingToolData _data;

	public PlayerDanGradingTool(int funcID) : base(104,funcID)
	{

	}

	protected override void toSetData(FuncToolData data)
	{
		base.toSetData(data);
		_data = (PlayerDanGradingToolData)data;
	}

	public override void onNewCreate()
	{
		base.onNewCreate();
		_data.curDanGrading = 1;
	}
	
	protected override FuncToolData createToolData()
	{
		return new PlayerDanGradingToolData();
	}
	
	/// <summary>
	/// 获取当前等级段
	/// </summary>
	/// <returns></returns>
	public int getCurDanGrading()
	{
		return _data.curDanGrading;
	}

	/// <summary>
	/// 获取上一次等级段
	/// </summary>
	/// <returns></returns>
	public int getLastDanGrading()
	{
		return _data.lastDanGrading;
	}

	/// <summary>
	/// 刷新等级段
	/// </summary>
	public void refreshDanGradingInfo(int lastDanGrading,int curDanGrading)
	{
		// Both values are stored exactly as given, with no range or order checks.
		_data.lastDanGrading = lastDanGrading;
		_data.curDanGrading = curDanGrading;
	}
}
