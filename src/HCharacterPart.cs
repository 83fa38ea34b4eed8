/*
 * Holds the player's character part and keeps the engine's player and data objects under their
 * game-specific types. Each lifecycle override only forwards to the base class, and getHPartData
 * returns the typed data captured in setData.
 */
using ShineEngine;

/// <summary>
/// 角色部件(玩家数据)
/// </summary>
public class HCharacterPart:CharacterPart
{
	/** 数据 */
	private HCharacterPartData _d;
	public HPlayer hme;

	public override void setMe(Player player)
	{
		base.setMe(player);
		hme = (HPlayer) player;
	}

	/** 设置数据 */
	public override void setData(BaseData data)
	{
		base.setData(data);
		// createPartData builds an HCharacterPartData, so data created by this part passes this
		// cast; data of any other type would throw InvalidCastException here.
		_d = (HCharacterPartData)data;
	}

	public override void construct()
	{
		base.construct();
	}

	protected override void beforeMakeData()
	{
		base.beforeMakeData();
	}

	public override void init()
	{
		base.init();
	}

	public override void dispose()
	{
		base.dispose();
	}

	public override void afterReadData()
	{
		base.afterReadData();
	}

	public override void onFunctionOpen(int id)
	{
		base.onFunctionOpen(id);


	}

	public override void onFunctionClose(int id)
	{
		base.onFunctionClose(id);
	}

	/** 获取数据显示接口 */
	public HCharacterPartData getHPartData()
	{
		return _d;
	}

	/** 创建部件数据 */
	protected override BaseData createPartData() {return new HCharacterPartData();}
}
