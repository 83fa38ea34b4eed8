/*
 * Holds four values, totalScore, rateNum, urgeNum and averageScore, as a serializable engine data
 * record. On the wire they go in the order totalScore, rateNum, averageScore, urgeNum, in both the
 * full form inside object markers and the simple form. The readers and writers must keep that
 * order. averageScore is stored and sent as its own field and is never computed from the other
 * fields in this class. Copying, equality, text output and release all handle the four fields
 * directly.
 */
using System;
using ShineEngine;

public class NpcAverageData:BaseData
{
	/** 数据ID */
	public const int dataID=6294;

	public double totalScore;

	public int rateNum;

	public int urgeNum;

	/** 平均资质 */
	public double averageScore;

	public NpcAverageData()
	{
		_dataID=dataID;
	}

	public override String getDataClassName()
	{
		return "NpcAverageData";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off_=stream.startReadObj();

		totalScore=stream.readDouble();

		rateNum=stream.readInt();

		// averageScore comes before urgeNum here, unlike the declaration order, to match
		// toWriteBytesFull.
		averageScore=stream.readDouble();

		urgeNum=stream.readInt();

		stream.endReadObj(_off_);
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off_=stream.startWriteObj();

		stream.writeDouble(totalScore);

		stream.writeInt(rateNum);

		stream.writeDouble(averageScore);

		stream.writeInt(urgeNum);

		stream.endWriteObj(_off_);
	}

	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		totalScore=stream.readDouble();

		rateNum=stream.readInt();

		averageScore=stream.readDouble();

		urgeNum=stream.readInt();
	}

	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeDouble(totalScore);

		stream.writeInt(rateNum);

		stream.writeDouble(averageScore);

		stream.writeInt(urgeNum);
	}

	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is NpcAverageData))
			return;

		NpcAverageData dataT=(NpcAverageData)data;

		totalScore=dataT.totalScore;

		rateNum=dataT.rateNum;

		averageScore=dataT.averageScore;

		urgeNum=dataT.urgeNum;
	}

	/// <summary>
	/// All fields are value types, so the deep copy makes the same assignments as the shallow one.
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is NpcAverageData))
			return;

		NpcAverageData dataT=(NpcAverageData)data;

		totalScore=dataT.totalScore;

		rateNum=dataT.rateNum;

		averageScore=dataT.averageScore;

		urgeNum=dataT.urgeNum;
	}

	/// <summary>
	/// The doubles are compared with exact inequality. Values that differ only by rounding, such as
	/// two sums reached in a different order, make the records unequal, and a NaN field never
	/// equals anything, not even itself.
	/// </summary>
	protected override Boolean toDataEquals(BaseData data)
	{
		NpcAverageData dataT=(NpcAverageData)data;

		if(totalScore!=dataT.totalScore)
		{
			return false;
		}

		if(rateNum!=dataT.rateNum)
		{
			return false;
		}

		if(averageScore!=dataT.averageScore)
		{
			return false;
		}

		if(urgeNum!=dataT.urgeNum)
		{
			return false;
		}

		return true;
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("totalScore");
		writer.sb.Append(':');
		writer.sb.Append(totalScore);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("rateNum");
		writer.sb.Append(':');
		writer.sb.Append(rateNum);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("averageScore");
		writer.sb.Append(':');
		writer.sb.Append(averageScore);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("urgeNum");
		writer.sb.Append(':');
		writer.sb.Append(urgeNum);
		writer.writeEnter();
	}

	public override void initDefault()
	{
	}

	/// <summary>
	/// Resets all four values to zero, including both doubles.
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		totalScore=0;
		rateNum=0;
		averageScore=0;
		urgeNum=0;
	}
}
