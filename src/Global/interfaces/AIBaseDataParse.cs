using System.Collections.Generic;

/// <summary>
/// AI的数据解析: 把一个行为id解析成要依次播放的状态队列
/// </summary>
public interface AIBaseDataParse
{
	/// <summary>
	/// 解析行为id, 得到状态队列
	/// </summary>
	Queue<NpcAnimStateBase> ParseData(int id);
}
