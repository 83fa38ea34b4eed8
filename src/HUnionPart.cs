/*
 * Client-side union part for the player. When the base class hands in the owner and the data, it
 * keeps them as typed references and creates its own data type. Every lifecycle and function
 * open/close hook is passed to the base class unchanged.
 */
using System;
using ShineEngine;
using UnityEngine;
using Object = System.Object;

/// <summary>
/// 玩家联盟部件(client)
/// </summary>
public class HUnionPart:UnionPart
{
	/** 数据 */
	private HUnionPartData _d;

	// 自己引用
	public HPlayer hme;

	public override void setMe(Player player)
	{
		base.setMe(player);
		// The cast requires the player to be an HPlayer. hme stays null until setMe has run.
		hme=(HPlayer)player;
	}

	public override void setData(BaseData data)
	{
		base.setData(data);
		// getHPartData returns this typed reference, so it is null until setData has been called.
		_d=(HUnionPartData)data;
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

	public HUnionPartData getHPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new HUnionPartData();
	}
}
