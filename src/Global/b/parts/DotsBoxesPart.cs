using ShineEngine;

/** 该文件为代码工具自动生成 重写部分功能*/
public class DotsBoxesPart:PlayerBasePart
{
	public HPlayer hme;
	
	/// <summary>
	/// 本次是否已弹出过礼包(主界面返回时重置)
	/// </summary>
	public bool isBundleShown;
	
	private DotsBoxesPartData _d;
	
	public override void setMe(Player player)
	{
		base.setMe(player);
		
		hme=(HPlayer)player;
	}
	
	public override void setData(BaseData data)
	{
		base.setData(data);
		
		_d=(DotsBoxesPartData)data;
	}
	
	public DotsBoxesPartData getHPartData()
	{
		return _d;
	}
	
	protected override BaseData createPartData()
	{
		return new DotsBoxesPartData();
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
