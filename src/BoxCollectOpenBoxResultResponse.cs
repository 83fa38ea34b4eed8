/*
 * Decodes funcId, boxIndex and boxId for an opened box and supports debug printing and pool reset
 * like the other responses. execute uses none of the three fields and only asks GameC.redPoint to
 * refresh entry 117.
 */
using ShineEngine;

/// <summary>
///  开箱子
/// </summary>
public class BoxCollectOpenBoxResultResponse:HGameResponse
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
	/// 箱子ID
	/// </summary>
	public int boxId;

	/// <param name="dataID">dataID:15704</param>
	public const int dataID = 15704;

	public BoxCollectOpenBoxResultResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "BoxCollectOpenBoxResultResponse";
	}

	/** 读取字节流完整版(参数stream:数据流)*/
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		funcId=stream.readInt();
		// The stream carries no field names, so this order alone decides which of the three
		// consecutive ints lands in which field.
		boxIndex=stream.readInt();
		boxId=stream.readInt();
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
		writer.sb.Append("boxId");
		writer.sb.Append(':');
		writer.sb.Append(boxId);
		writer.writeEnter();
	}

	/** 回池 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Each field returns to 0, so a reused instance shows no stale box data if it is printed
		// before its next read.
		funcId=0;
		boxIndex=0;
		boxId=0;
	}

	protected override void execute()
	{
		GameC.redPoint.refreshOne(117);
	}
}
