/*
 * Carries a funcId and a reward tier flag. toReadBytesFull reads them in that fixed order,
 * toWriteDataString prints one "name:value" line for each, toRelease zeroes both for reuse, and
 * execute hands the pair to hme.boxCollect.GotGlobalRewardResult.
 */
using ShineEngine;

/// <summary>
///  领取全局奖励结果
/// </summary>
public class BoxCollectGotGlobalRewardResultResponse:HGameResponse
{
	/// <summary>
	/// 功能ID
	/// </summary>
	public int funcId;

	/// <summary>
	/// 全局奖励档位
	/// </summary>
	public int flag;

	/// <param name="dataID">dataID:15703</param>
	public const int dataID = 15703;

	public BoxCollectGotGlobalRewardResultResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "BoxCollectGotGlobalRewardResultResponse";
	}

	/** 读取字节流完整版(参数stream:数据流)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		// The stream order is funcId then flag; both are ints, so swapping these reads would put
		// each value in the other field without any error.
		funcId=stream.readInt();
		flag=stream.readInt();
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
		writer.sb.Append("flag");
		writer.sb.Append(':');
		writer.sb.Append(flag);
		writer.writeEnter();
	}

	/** 回池 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		flag=0;
	}

	protected override void execute()
	{
		hme.boxCollect.GotGlobalRewardResult(funcId, flag);
	}
}
