/*
 * Carries funcId, boxIndex and a long cdEndTime. It reads them in that order, prints each as a
 * "name:value" line, clears them on release, and in execute hands all three to
 * hme.boxCollect.OnBoxCollectStartBoxCD.
 */
using ShineEngine;

/// <summary>
///  开启cd
/// </summary>
public class BoxCollectStartBoxCdResultResponse:HGameResponse
{
	/// <summary>
	/// 功能ID
	/// </summary>
	public int funcId;

	/// <summary>
	/// 箱子下标
	/// </summary>
	public int boxIndex;

	/// <summary>
	/// 结束时间
	/// </summary>
	public long cdEndTime;

	/// <param name="dataID">dataID:15706</param>
	public const int dataID = 15706;

	public BoxCollectStartBoxCdResultResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "BoxCollectStartBoxCdResultResponse";
	}

	/** 读取字节流完整版(参数stream:数据流)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		funcId=stream.readInt();
		boxIndex=stream.readInt();
		// cdEndTime is 64-bit and is read with readLong after the two ints; the value is passed on
		// unchanged, with no conversion here.
		cdEndTime=stream.readLong();
		stream.endReadObj(_off1);
	}

	/** 写到数据流字符串(参数writer:数据流写出工具)*/
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("boxIndex");
		writer.sb.Append(':');
		writer.sb.Append(boxIndex);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("cdEndTime");
		writer.sb.Append(':');
		writer.sb.Append(cdEndTime);
		writer.writeEnter();
	}

	/** 回池 */
	protected override void toRelease(DataPool pool)
	{
		// All three fields return to their defaults, so a pooled instance cannot pass a previous
		// box's end time to a later execute without a fresh read.
		base.toRelease(pool);
		funcId=0;
		boxIndex=0;
		cdEndTime=0L;
	}

	protected override void execute()
	{
		hme.boxCollect.OnBoxCollectStartBoxCD(funcId,boxIndex,cdEndTime);
	}
}
