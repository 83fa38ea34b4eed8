/*
 * Holds two ints, campType and score, and implements the BaseData hooks for them. Both byte forms
 * write campType then score, and the full form places them inside a startWriteObj/endWriteObj
 * span. Shallow and deep copy do the same thing because both fields are plain values. Equality
 * compares both fields, and toRelease sets both to 0.
 */
using System;
using ShineEngine;

/// <summary>
/// 玩家阵营部件(server)
/// </summary>
public class PvpCampPartData:BaseData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public const int dataID=13164;
	
	/** 阵营类型 */
	public int campType;
	
	public int score;
	
	/** 构造函数 */
	public PvpCampPartData()
	{
		// The inherited _dataID carries the same value as dataID.
		_dataID=13164;
	}
	
	public override String getDataClassName(){return "PvpCampPartData";}
	/** 读取字节流(完整)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off_;
		_off_=stream.startReadObj();
		// The read order must match the writers: campType first, then score.
		campType=stream.readInt();
		score=stream.readInt();
		stream.endReadObj(_off_);
	}

	/** 写入字节流(完整) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off_;
		_off_=stream.startWriteObj();
		stream.writeInt(campType);
		stream.writeInt(score);
		stream.endWriteObj(_off_);
	}

	/** 读取字节流(简版)*/
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// There is no object span here, unlike the full reader.
		campType=stream.readInt();
		score=stream.readInt();
	}

	/** 写入字节流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(campType);
		stream.writeInt(score);
	}
	
	/** 复制(潜克隆)*/
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is PvpCampPartData))
			return;
		PvpCampPartData mData=(PvpCampPartData)data;
		campType=mData.campType;
		score=mData.score;
	}
	
	/** 复制(深克隆)*/
	protected override void toCopy(BaseData data)
	{
		if(!(data is PvpCampPartData))
			return;
		PvpCampPartData mData=(PvpCampPartData)data;
		campType=mData.campType;
		score=mData.score;
	}

	/** 比较是否相同 */
	protected override bool toDataEquals(BaseData data)
	{
		PvpCampPartData mData=(PvpCampPartData)data;
		
		if(campType!=mData.campType)
			return false;
		if(score!=mData.score)
			return false;
		return true;
	}

	/** 转换到字符串 */
	protected override void toWriteDataString(DataWriter writer)
	{
		//campType
		writer.writeTabs();
		writer.sb.Append("campType");
		writer.sb.Append(':');
		writer.sb.Append(campType);
		writer.writeEnter();
		//score
		writer.writeTabs();
		writer.sb.Append("score");
		writer.sb.Append(':');
		writer.sb.Append(score);
		writer.writeEnter();
	}
	
	/// <summary>
	/// No defaults are assigned, so both fields keep whatever values they already hold.
	/// </summary>
	public override void initDefault()
	{
	}
	
	/** 回收 */
	protected override void toRelease(DataPool pool)
	{
		campType=0;
		score=0;
	}
}
