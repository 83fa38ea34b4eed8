/*
 * Receives a full forest adventure data object for one function id and passes both to
 * hme.forestAdventure.RefreshData. toReadBytesFull reads the id, then a self-describing data
 * object. An object that already is a ForestAdventureData is kept directly; other types are
 * converted first. toRelease zeroes the id and drops the object reference.
 */
using System;
using ShineEngine;

/// <summary>
/// 下发活动数据(st->c)
/// </summary>
public class ForestAdventureRefreshDataResponse : HGameResponse
{
	public const int dataID=15695;

	///<summary>
	/// 数据
	///</summary>
	public ForestAdventureData actData;

	///<summary>
	/// 功能ID
	///</summary>
	public int funcId;

	public ForestAdventureRefreshDataResponse()
	{
		_dataID=dataID;
	}

	/** 获取数据类名 */
	public override String getDataClassName()
	{
		return "ForestAdventureRefreshDataResponse";
	}

	/** 读取字节流(完整版)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int _e_=stream.startReadObj();
		funcId=stream.readInt();//Client接收服务器--功能ID
		{ BaseData v=stream.readDataFullNotNull();
		if(v!=null)
		{
			if(v is ForestAdventureData)
			{
				actData=(ForestAdventureData)v;
			}
			else
			{
				actData=new ForestAdventureData();
				if(!v.GetType().IsAssignableFrom(typeof(ForestAdventureData))) { stream.throwTypeReadError(typeof(ForestAdventureData),v.GetType()); }
				actData.shadowCopy(v);
			}
		}
		else
		{
			actData=null;
		}
		}//Client接收服务器--数据
		stream.endReadObj(_e_);
	}

	/// <summary>
	/// 写到数据流（debug用）
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs(); writer.sb.Append("funcId"); writer.sb.Append(':'); writer.sb.Append(funcId); writer.writeEnter();
		// actData prints through its own writeDataString, or as "ForestAdventureData=null" when
		// absent.
		writer.writeTabs(); writer.sb.Append("actData"); writer.sb.Append(':'); if(actData!=null) {actData.writeDataString(writer);} else {writer.sb.Append("ForestAdventureData=null");} writer.writeEnter();
	}

	/** 执行 */
	protected override void execute()
	{
		hme.forestAdventure.RefreshData(funcId,actData);
	}

	/** 释放 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		actData=null;
	}
}
