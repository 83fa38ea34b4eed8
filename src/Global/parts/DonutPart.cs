/*
 * Player part for the donut feature. setMe stores the owning player as HPlayer, setData stores the
 * data as DonutPartData, and createPartData supplies a new DonutPartData. Every lifecycle and
 * function hook is left empty.
 */
using ShineEngine;

/** 该文件为代码工具自动生成 重写部分功能*/
public class DonutPart:PlayerBasePart
{
	public HPlayer hme;
	
	private DonutPartData _d;
	
	public override void setMe(Player player)
	{
		base.setMe(player);
		
		hme=(HPlayer)player;
	}
	
	public override void setData(BaseData data)
	{
		base.setData(data);
		
		_d=(DonutPartData)data;
	}
	
	protected override BaseData createPartData()
	{
		return new DonutPartData();
	}
	
	public override void init()
	{
		
	}
	
	public override void dispose()
	{
		
	}
	
	public override void afterReadData()
	{
		
	}

	public override void construct()
	{
		
	}

	protected override void beforeMakeData()
	{
		
	}

	public override void onFunctionOpen(int id)
	{
		
	}

	public override void onFunctionClose(int id)
	{
		
	}
}
