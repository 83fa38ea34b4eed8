/*
 * Decodes a gift reward reply holding funcId and dayIndex, prints them as indented text for
 * debugging, and on execute passes both to hme.gridTask.OnGetGiftReward; toRelease zeroes them so
 * the pooled instance starts clean.
 */
using ShineEngine;

public class ReGridTaskGiftRewardResponse : HGameResponse
{
	/** 数据类型ID */
	public const int dataID=15682;

	/** 功能ID */
	public int funcId;
	/** 天数 */
	public int dayIndex;

	public ReGridTaskGiftRewardResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "ReGridTaskGiftRewardResponse";
	}

	///<summary>
	///读取字节流(完整读取)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _stream_pos = stream.startReadObj();
		// funcId comes before dayIndex on the wire, and both are read inside the startReadObj and
		// endReadObj pair after the base class's fields.
		funcId=stream.readInt();
		dayIndex=stream.readInt();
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
		writer.sb.Append("dayIndex");
		writer.sb.Append(':');
		writer.sb.Append(dayIndex);
		writer.writeEnter();
	}

	/** 构造后再释放 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		dayIndex=0;
	}

	/** 执行 */
	protected override void execute()
	{
		hme.gridTask.OnGetGiftReward(funcId , dayIndex);
	}
}
