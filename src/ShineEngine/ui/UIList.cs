namespace ShineEngine
{
	/// <summary>
	/// UI列表节点
	/// </summary>
	public class UIList:UIObject
	{
	}
}
