/// <summary>
/// H_center_response创建协议
/// </summary>
public class HCenterResponseMaker:ShineEngine.DataMaker
{
	public HCenterResponseMaker()
	{
		offSet=17112;
		// The upper bound equals offSet, so this factory list starts with zero slots.
		list=new System.Func<ShineEngine.BaseData>[17112-offSet];
		
	}
}
