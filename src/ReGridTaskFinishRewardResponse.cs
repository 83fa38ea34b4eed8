/*
 * Decodes a reward reply holding two ints, funcId and then gridTaskId, prints them as indented
 * text for debugging, and on execute passes them to hme.gridTask.OnTaskFinishReward; toRelease
 * zeroes both for pooled reuse.
 */
using ShineEngine;

public class ReGridTaskFinishRewardResponse : HGameResponse
{
	/** 数据类型ID */
	public const int dataID=15681;

	/** 功能ID */
	public int funcId;
	/** 成就组Id */
	public int gridTaskId;

	public ReGridTaskFinishRewardResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ReGridTaskFinishRewardResponse";
	}

	///<summary>
	///读取字节流(完整读取)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _stream_pos = stream.startReadObj();
		// The two ints are read in this fixed order after the base fields, and swapping the reads
		// would swap the values each field receives.
		funcId=stream.readInt();
		gridTaskId=stream.readInt();
		stream.endReadObj(_stream_pos);
	}

	///<summary>
	///写到数据流(完整版)
	///</summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(funcId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("gridTaskId");
		writer.sb.Append(':');
		writer.sb.Append(gridTaskId);
		writer.writeEnter();
	}

	/** 构造后再释放 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		gridTaskId=0;
	}

	/** 执行 */
	protected override void execute()
	{
		hme.gridTask.OnTaskFinishReward(funcId , gridTaskId);
	}
}
