/*
 * Player part that only wires up RadarPartData. setMe and setData cast the player and data,
 * getHPartData exposes the data, and every lifecycle hook is empty apart from onDaily, which only
 * calls base.
 */
using ShineEngine;

/** 该文件为代码工具自动生成 重写部分功能*/
public class RadarPart:PlayerBasePart
{
	public HPlayer hme;
	
	/// <summary>
	/// Assigned in setData from the base data, and returned unchanged by getHPartData.
	/// </summary>
	private RadarPartData _d;
	
	public override void setMe(Player player)
	{
		base.setMe(player);
		
		hme=(HPlayer)player;
	}
	
	public override void setData(BaseData data)
	{
		base.setData(data);
		
		_d=(RadarPartData)data;
	}
	
	public RadarPartData getHPartData()
	{
		return _d;
	}
	
	protected override BaseData createPartData()
	{
		// Supplies the data object type this part is created with.
		return new RadarPartData();
	}
	
	public override void onDaily()
    {
        base.onDaily();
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
