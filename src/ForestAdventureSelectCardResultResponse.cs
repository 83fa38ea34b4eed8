/*
 * Decodes a forest adventure card-draw result, read in this order: a function id, a list of reward
 * ids, a single reward id, and a list of fail-gift data objects. Each list reuses an instance
 * already held by this object, clearing it first, and is created fresh otherwise. toRelease zeroes
 * both ints and nulls both lists.
 */
using System;
using ShineEngine;

/// <summary>
/// 选择抽卡结果(st->c)
/// </summary>
public class ForestAdventureSelectCardResultResponse : HGameResponse
{
	public const int dataID=15697;

	///<summary>
	/// 功能ID
	///</summary>
	public int funcId;

	///<summary>
	/// 奖励ID组
	///</summary>
	public IntList rewardIdList;

	///<summary>
	/// 奖励ID
	///</summary>
	public int rewardId;

	///<summary>
	/// 失败赠送
	///</summary>
	public SList<ForestAdventureFailGiftData> failGiftList;

	public ForestAdventureSelectCardResultResponse()
	{
		_dataID=dataID;
	}

	/** 获取数据类名 */
	public override String getDataClassName()
	{
		return "ForestAdventureSelectCardResultResponse";
	}

	/** 读取字节流(完整版)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int _e_=stream.startReadObj();
		funcId=stream.readInt();//Client接收服务器--功能ID
		{ int len=stream.readLen();
		if(rewardIdList!=null)
		{
			rewardIdList.clear();
			rewardIdList.ensureCapacity(len);
		}
		else
		{
			rewardIdList=new IntList();
		}
		IntList val=rewardIdList;
		for(int i=len-1;i>=0;--i)
		{
			int v;
			v=stream.readInt();
			val.add(v);
		} }//Client接收服务器--奖励ID组
		// rewardId sits between the two lists on the wire. It must be read after the first list is
		// fully consumed and before the second length prefix.
		rewardId=stream.readInt();//Client接收服务器--奖励ID
		{ int len=stream.readLen();
		if(failGiftList!=null)
		{
			failGiftList.clear();
			failGiftList.ensureCapacity(len);
		}
		else
		{
			failGiftList=new SList<ForestAdventureFailGiftData>();
		}
		SList<ForestAdventureFailGiftData> val=failGiftList;
		for(int i=len-1;i>=0;--i)
		{
			ForestAdventureFailGiftData v;
			{ BaseData v1=stream.readDataFullNotNull();
			if(v1!=null)
			{
				if(v1 is ForestAdventureFailGiftData)
				{
					v=(ForestAdventureFailGiftData)v1;
				}
				else
				{
					v=new ForestAdventureFailGiftData();
					if(!v1.GetType().IsAssignableFrom(typeof(ForestAdventureFailGiftData))) { stream.throwTypeReadError(typeof(ForestAdventureFailGiftData),v1.GetType()); }
					v.shadowCopy(v1);
				}
			}
			else
			{
				v=null;
			}
			}
			val.add(v);
		} }//Client接收服务器--失败赠送
		stream.endReadObj(_e_);
	}

	/// <summary>
	/// 写到数据流（debug用）
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs(); writer.sb.Append("funcId"); writer.sb.Append(':'); writer.sb.Append(funcId); writer.writeEnter();
		writer.writeTabs(); writer.sb.Append("rewardIdList"); writer.sb.Append(':'); writer.sb.Append("List<int>"); if(rewardIdList!=null) { IntList val=rewardIdList; int len=val.size(); writer.sb.Append('('); writer.sb.Append(len); writer.sb.Append(')'); writer.writeEnter(); writer.writeLeftBrace(); for(int i=0;i<len;i++) { int v=val.get(i);writer.writeTabs(); writer.sb.Append(i); writer.sb.Append(':'); writer.sb.Append(v); writer.writeEnter();  } writer.writeRightBrace(); }else{ writer.sb.Append("=null");} writer.writeEnter(); 
		writer.writeTabs(); writer.sb.Append("rewardId"); writer.sb.Append(':'); writer.sb.Append(rewardId); writer.writeEnter();
		// Each entry prints through its own writeDataString, and null entries print as
		// "ForestAdventureFailGiftData=null".
		writer.writeTabs(); writer.sb.Append("failGiftList"); writer.sb.Append(':'); writer.sb.Append("List<ForestAdventureFailGiftData>"); if(failGiftList!=null) { SList<ForestAdventureFailGiftData> val=failGiftList; int len=val.size(); writer.sb.Append('('); writer.sb.Append(len); writer.sb.Append(')'); writer.writeEnter(); writer.writeLeftBrace(); for(int i=0;i<len;i++) { ForestAdventureFailGiftData v=val.get(i);writer.writeTabs(); writer.sb.Append(i); writer.sb.Append(':'); if(v!=null) {v.writeDataString(writer);} else {writer.sb.Append("ForestAdventureFailGiftData=null");} writer.writeEnter();  } writer.writeRightBrace(); }else{ writer.sb.Append("=null");} writer.writeEnter();  
	}

	/** 执行 */
	protected override void execute()
	{
	}

	/** 释放 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		rewardIdList=null;
		rewardId=0;
		// Both lists are dropped rather than cleared, so the next read takes the allocation branch
		// for each of them.
		failGiftList=null;
	}
}
