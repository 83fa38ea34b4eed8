/// <summary>
/// 房间灯光: 昼夜变化时按进度调节亮度
/// </summary>
public interface IRoomLight
{
	/// <summary>
	/// 按昼夜进度(0到1)调节亮度
	/// </summary>
	void TickBrighten(float factor);
}
