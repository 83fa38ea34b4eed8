/*
 * Player part holding OtherPartData. Its only behaviour is that, when function 664 opens, it sends
 * a request for that function's like count; the other hooks are empty.
 */
using ShineEngine;

public class OtherPart:PlayerBasePart
{
	/** 角色 */
	public HPlayer hme;
	/** 数据 */
	private OtherPartData _d;

	public override void setMe(Player player)
	{
		base.setMe(player);
		hme=(HPlayer)player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);
		_d=(OtherPartData)data;
	}

	/** 获取数据 */
	public OtherPartData getHPartData()
	{
		return _d;
	}

	/** 创建部件数据(本类需要重写))(只在构造数据用) */
	protected override BaseData createPartData()
	{
		return new OtherPartData();
	}

	/// <summary>
	/// 初始化
	/// </summary>
	public override void init()
	{
	}

	/// <summary>
	/// 析构
	/// </summary>
	public override void dispose()
	{
	}

	/// <summary>
	/// 读取完毕后
	/// </summary>
	public override void afterReadData()
	{
	}

	/// <summary>
	/// 构造
	/// </summary>
	public override void construct()
	{
	}

	/** 构造数据前 */
	protected override void beforeMakeData()
	{

	}

	public override void onFunctionOpen(int id)
	{
		if (id == 664)
		{
			// This is sent on every open event for 664, so the like count is requested again each
			// time the function opens.
			hme.send(ReceiveActivityCalendarGetLikeNumRequest.create(664));
		}
	}

	public override void onFunctionClose(int id)
	{
		
	}
}
