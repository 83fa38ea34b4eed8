/*
 * Decodes a score reward reply holding funcId and index, prints them as indented text for
 * debugging, and on execute passes both to hme.gridTask.OnGetScoreReward; toRelease zeroes them so
 * the pooled instance starts clean.
 */
using ShineEngine;

public class ReGridTaskScoreRewardResponse : HGameResponse
{
	/** 数据类型ID */
	public const int dataID=15683;

	/** 功能ID */
	public int funcId;
	/** 索引 */
	public int index;

	public ReGridTaskScoreRewardResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ReGridTaskScoreRewardResponse";
	}

	///<summary>
	///读取字节流(完整读取)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _stream_pos = stream.startReadObj();
		// Reads funcId and then index after the base class fields, and reversing this order would
		// put each value into the other field.
		funcId=stream.readInt();
		index=stream.readInt();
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
		writer.sb.Append("index");
		writer.sb.Append(':');
		writer.sb.Append(index);
		writer.writeEnter();
	}

	/** 构造后再释放 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		index=0;
	}

	/** 执行 */
	protected override void execute()
	{
		hme.gridTask.OnGetScoreReward(funcId , index);
	}
}
