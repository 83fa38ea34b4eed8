namespace ShineEngine
{
	/// <summary>
	/// UI进度节点
	/// </summary>
	public class UIProgress:UIObject
	{
	}
}
