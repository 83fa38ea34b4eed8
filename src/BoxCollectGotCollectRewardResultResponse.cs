/*
 * Decodes a single funcId from the stream inside an object frame, prints it as a "funcId:value"
 * debug line, zeroes it when the instance goes back to the pool, and on execute forwards it to
 * hme.boxCollect.GotCollectRewardResult.
 */
using ShineEngine;

/// <summary>
///  领取收集奖励结果
/// </summary>
public class BoxCollectGotCollectRewardResultResponse:HGameResponse
{
	/// <summary>
	/// 功能ID
	/// </summary>
	public int funcId;

	/// <param name="dataID">dataID:15702</param>
	public const int dataID = 15702;

	public BoxCollectGotCollectRewardResultResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "BoxCollectGotCollectRewardResultResponse";
	}

	/** 读取字节流完整版(参数stream:数据流)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		// The offset returned here must be passed back to endReadObj once the field reads finish.
		int _off1=stream.startReadObj();
		funcId=stream.readInt();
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
	}

	/** 回池 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
	}

	protected override void execute()
	{
		hme.boxCollect.GotCollectRewardResult(funcId);
	}
}
