/// <summary>
/// H_center_request绑定协议ID列表工具
/// </summary>
public class HCenterRequestBindTool:ShineEngine.MessageBindTool
{
	public HCenterRequestBindTool()
	{
		offSet=17212;
		// The upper bound equals offSet, so this list is created with zero slots.
		list=new int[17212-offSet][];
	}
}
