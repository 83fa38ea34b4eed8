using ShineEngine;
using UnityEngine;

public class ChestTennisData
{
	/// <summary>
	/// 宝箱位置
	/// </summary>
	public Transform chestTransform;

	/// <summary>
	/// 如果存在多个宝箱，则每个的位置是无序的
	/// </summary>
	public int dotIndex;

	/// <summary>
	/// 任务预生成对应列表
	/// </summary>
	public SList<int> genTaskIds = new SList<int>();

	/// <summary>
	/// Empties only genTaskIds, while chestTransform and dotIndex keep their values.
	/// </summary>
	public void clear()
	{
		this.genTaskIds.clear();
	}
}
