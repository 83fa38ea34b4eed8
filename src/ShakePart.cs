/*
 * Player part that only wires up ShakePartData. setMe and setData cast the player and data,
 * getHPartData exposes the data, and every lifecycle hook is empty.
 */
using ShineEngine;

/** 该文件为代码工具自动生成 重写部分功能*/
public class ShakePart:PlayerBasePart
{
	public HPlayer hme;
	
	/// <summary>
	/// Assigned in setData and returned unchanged by getHPartData.
	/// </summary>
	private ShakePartData _d;
	
	public override void setMe(Player player)
	{
		base.setMe(player);
		
		hme=(HPlayer)player;
	}
	
	public override void setData(BaseData data)
	{
		base.setData(data);
		
		_d=(ShakePartData)data;
	}
	
	public ShakePartData getHPartData()
	{
		return _d;
	}
	
	protected override BaseData createPartData()
	{
		return new ShakePartData();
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
