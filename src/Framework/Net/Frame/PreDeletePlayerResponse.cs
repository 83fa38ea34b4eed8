/*
 * Tells the client that a role deletion was accepted, holding only the role ID. Executing it calls
 * GameC.main.onPreDeletePlayer with that ID. The ID is a single long in both byte forms, and the
 * full form adds an object block around it.
 */
using System;
using ShineEngine;

/// <summary>
/// 角色预删除(注销已受理)
/// </summary>
public class PreDeletePlayerResponse:GameResponse
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=1205;

	/// <summary>
	/// 角色ID
	/// </summary>
	public long playerID;

	public PreDeletePlayerResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "PreDeletePlayerResponse";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// The block opened here closes after the single field, matching the
		// startWriteObj/endWriteObj pair in toWriteBytesFull.
		int _off=stream.startReadObj();

		playerID=stream.readLong();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		// Writes the same single long that toReadBytesFull expects.
		stream.writeLong(playerID);

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		// The bare long, with no block, so this must pair with toWriteBytesSimple.
		playerID=stream.readLong();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		stream.writeLong(playerID);
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);

		if(!(data is PreDeletePlayerResponse))
			return;

		PreDeletePlayerResponse mData=(PreDeletePlayerResponse)data;

		// A plain value copy; toCopy below does the same, since there is nothing nested to clone.
		playerID=mData.playerID;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);

		if(!(data is PreDeletePlayerResponse))
			return;

		PreDeletePlayerResponse mData=(PreDeletePlayerResponse)data;

		playerID=mData.playerID;
	}

	/// <summary>
	/// 是否数据相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;

		PreDeletePlayerResponse mData=(PreDeletePlayerResponse)data;

		// Beyond what the base compares, only playerID decides equality.
		if(playerID!=mData.playerID)
			return false;

		return true;
	}

	/// <summary>
	/// 写入字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("playerID");
		writer.sb.Append(':');
		writer.sb.Append(playerID);
		writer.writeEnter();
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		base.initDefault();

	}

	/// <summary>
	/// 回收
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		// Resets the ID to 0L so a pooled instance carries no stale ID.
		playerID=0L;
	}

	protected override void execute()
	{
		// Forwards the ID unchanged, with no range check here.
		GameC.main.onPreDeletePlayer(playerID);
	}
}
