/*
 * Decodes the forest adventure resurrection result, a function id followed by a success flag.
 * execute hands both to hme.forestAdventure.ResurrectionResult. toWriteDataString prints them as
 * name:value lines.
 */
using System;
using ShineEngine;

/// <summary>
/// 复活结果(st->c)
/// </summary>
public class ForestAdventureResurrectionResultResponse : HGameResponse
{
	public const int dataID=15696;

	///<summary>
	/// 功能ID
	///</summary>
	public int funcId;

	///<summary>
	/// 是否成功
	///</summary>
	public bool success;

	public ForestAdventureResurrectionResultResponse()
	{
		_dataID=dataID;
	}

	/** 获取数据类名 */
	public override String getDataClassName()
	{
		return "ForestAdventureResurrectionResultResponse";
	}

	/** 读取字节流(完整版)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int _e_=stream.startReadObj();
		funcId=stream.readInt();//Client接收服务器--功能ID
		// The int-then-boolean read order must match the server's write order inside the object
		// frame.
		success=stream.readBoolean();//Client接收服务器--是否成功
		stream.endReadObj(_e_);
	}

	/// <summary>
	/// 写到数据流（debug用）
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs(); writer.sb.Append("funcId"); writer.sb.Append(':'); writer.sb.Append(funcId); writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("success"); writer.sb.Append(':'); writer.sb.Append(success); writer.writeEnter();
	}

	/** 执行 */
	protected override void execute()
	{
		hme.forestAdventure.ResurrectionResult(funcId,success);
	}

	/** 释放 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		// Reset to false so that a released instance reports no leftover success.
		success=false;
	}
}
