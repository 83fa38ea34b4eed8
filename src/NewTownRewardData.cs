/*
 * Holds one reward record made of four plain fields: type, lastTime, todayNum and num. It reads
 * and writes them in a full binary form wrapped in object markers and in a simple form without
 * them. The record can be copied, compared field by field, printed as text and zeroed on release.
 * The wire order is type, lastTime, num, todayNum, which places num ahead of todayNum unlike the
 * declarations. Every reader and writer uses that same order.
 */
using System;
using ShineEngine;

public class NewTownRewardData:BaseData
{
	/** 数据ID */
	public const int dataID=6432;

	public int type;

	/// <summary>
	/// A 64-bit value, read and written with readLong and writeLong rather than the int calls.
	/// </summary>
	public long lastTime;

	public int todayNum;

	public int num;

	public NewTownRewardData()
	{
		_dataID=dataID;
	}

	public override String getDataClassName()
	{
		return "NewTownRewardData";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off_=stream.startReadObj();

		type=stream.readInt();

		lastTime=stream.readLong();

		// num is read before todayNum to match the order in toWriteBytesFull.
		num=stream.readInt();

		todayNum=stream.readInt();

		stream.endReadObj(_off_);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off_=stream.startWriteObj();

		stream.writeInt(type);

		stream.writeLong(lastTime);

		stream.writeInt(num);

		stream.writeInt(todayNum);

		stream.endWriteObj(_off_);
	}

	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		type=stream.readInt();

		lastTime=stream.readLong();

		num=stream.readInt();

		todayNum=stream.readInt();
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(type);

		stream.writeLong(lastTime);

		stream.writeInt(num);

		stream.writeInt(todayNum);
	}

	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is NewTownRewardData))
			return;

		NewTownRewardData dataT=(NewTownRewardData)data;

		type=dataT.type;

		lastTime=dataT.lastTime;

		num=dataT.num;

		todayNum=dataT.todayNum;
	}

	/// <summary>
	/// All fields are value types, so the deep copy makes the same assignments as toShadowCopy.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is NewTownRewardData))
			return;

		NewTownRewardData dataT=(NewTownRewardData)data;

		type=dataT.type;

		lastTime=dataT.lastTime;

		num=dataT.num;

		todayNum=dataT.todayNum;
	}

	/// <summary>
	/// Casts without a type check and compares all four fields exactly.
	/// </summary>
	protected override Boolean toDataEquals(BaseData data)
	{
		NewTownRewardData dataT=(NewTownRewardData)data;

		if(type!=dataT.type)
		{
			return false;
		}

		if(lastTime!=dataT.lastTime)
		{
			return false;
		}

		if(num!=dataT.num)
		{
			return false;
		}

		if(todayNum!=dataT.todayNum)
		{
			return false;
		}

		return true;
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("type");
		writer.sb.Append(':');
		writer.sb.Append(type);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("lastTime");
		writer.sb.Append(':');
		writer.sb.Append(lastTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("num");
		writer.sb.Append(':');
		writer.sb.Append(num);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("todayNum");
		writer.sb.Append(':');
		writer.sb.Append(todayNum);
		writer.writeEnter();
	}

	public override void initDefault()
	{
	}

	/// <summary>
	/// Zeroes every field, so a released record reads back as all defaults.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		type=0;
		lastTime=0;
		num=0;
		todayNum=0;
	}
}
