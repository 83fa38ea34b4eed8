/// <summary>
/// H_center_request创建协议
/// </summary>
public class HCenterRequestMaker:ShineEngine.DataMaker
{
	public HCenterRequestMaker()
	{
		offSet=17212;
		// The upper bound equals offSet, so this factory list starts with zero slots.
		list=new System.Func<ShineEngine.BaseData>[17212-offSet];
		
	}
}
