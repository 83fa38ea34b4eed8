/*
 * Reads funcId and globalNum, then in execute stores globalNum on
 * hme.boxCollect.BoxCollectGlobalNum before dispatching event 794 with the same value.
 */
using ShineEngine;

/// <summary>
///  打开ui
/// </summary>
public class BoxCollectOpenUIResultResponse:HGameResponse
{
	/// <summary>
	/// 功能ID
	/// </summary>
	public int funcId;

	/// <summary>
	/// 当前全局规则
	/// </summary>
	public int globalNum;

	/// <param name="dataID">dataID:15705</param>
	public const int dataID = 15705;

	public BoxCollectOpenUIResultResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "BoxCollectOpenUIResultResponse";
	}

	/** 读取字节流完整版(参数stream:数据流)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		funcId=stream.readInt();
		globalNum=stream.readInt();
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
		writer.sb.Append("globalNum");
		writer.sb.Append(':');
		writer.sb.Append(globalNum);
		writer.writeEnter();
	}

	/** 回池 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Both ints go back to 0 on release; funcId is decoded and printed but is not used by
		// execute.
		funcId=0;
		globalNum=0;
	}

	protected override void execute()
	{
		// The store comes first, so any listener of the dispatch below that reads
		// BoxCollectGlobalNum already sees the new value.
		hme.boxCollect.BoxCollectGlobalNum = globalNum;
		hme.dispatch(794, globalNum);
	}
}
