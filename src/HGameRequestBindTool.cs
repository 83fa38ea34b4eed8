/// <summary>
/// H_game_request绑定协议ID列表工具
/// </summary>
public class HGameRequestBindTool:ShineEngine.MessageBindTool
{
	public HGameRequestBindTool()
	{
		offSet=15812;
		// Slots cover IDs 15812 to 16140 (329 entries), each at ID minus offSet; any slot not
		// assigned below stays null.
		list=new int[16141-offSet][];
		
		this.list[15813 - offSet]=(new int[]{});
		this.list[15818 - offSet]=(new int[]{});
		this.list[15821 - offSet]=(new int[]{});
		this.list[15822 - offSet]=(new int[]{});
		this.list[15825 - offSet]=(new int[]{});
		this.list[15826 - offSet]=(new int[]{});
		this.list[15829 - offSet]=(new int[]{});
		this.list[15830 - offSet]=(new int[]{});
		this.list[15841 - offSet]=(new int[]{});
		this.list[15845 - offSet]=(new int[]{});
		// ID 15846 lands at index 34 and, unlike the empty entries around it, carries one bound
		// ID.
		this.list[15846 - offSet]=(new int[]{15355});
		this.list[15889 - offSet]=(new int[]{});
		this.list[15901 - offSet]=(new int[]{});
		this.list[15905 - offSet]=(new int[]{});
		this.list[15906 - offSet]=(new int[]{});
		this.list[15907 - offSet]=(new int[]{});
		this.list[16024 - offSet]=(new int[]{15579});
		
	}
}
