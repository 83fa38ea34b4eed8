/*
 * Carries three ints (funcId, dayIndex, gridTaskId) and one flag (allSupplement) as a request.
 * create copies the four arguments onto an instance obtained from BytesControl by dataID.
 * toWriteBytesFull emits them in declaration order inside an object block, toWriteDataString lists
 * them one per line, and toRelease restores 0 and false.
 */
using ShineEngine;

/// <summary>
/// 表格任务补全请求(gameID:103)(BaseSendSMethod
/// </summary>
public class GridTaskSupplementRequest:HGameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=16106;
	
	/// <summary>
	/// 功能id
	/// </summary>
	public int funcId;
	/// <summary>
	/// 日索引
	/// </summary>
	public int dayIndex;
	/// <summary>
	/// 表格任务id
	/// </summary>
	public int gridTaskId;
	/// <summary>
	/// 是否补全所有(有货币补)
	/// </summary>
	public bool allSupplement;
	
	public GridTaskSupplementRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "GridTaskSupplementRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int __contentPos=stream.startWriteObj();
		// The layout is three ints followed by one boolean, in this exact order. For example,
		// create(1,4,7,true) writes 1, 4, 7, then true.
		stream.writeInt(funcId);//funcId
		stream.writeInt(dayIndex);//dayIndex
		stream.writeInt(gridTaskId);//gridTaskId
		stream.writeBoolean(allSupplement);//allSupplement
		stream.endWriteObj(__contentPos);
	}
	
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
		writer.writeTabs();
		writer.sb.Append("gridTaskId");
		writer.sb.Append(':');
		writer.sb.Append(gridTaskId);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("allSupplement");
		writer.sb.Append(':');
		// StringBuilder.Append(bool) yields "True" or "False", so this line reads
		// "allSupplement:True" or "allSupplement:False".
		writer.sb.Append(allSupplement);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Every field returns to its default, with the flag going back to false rather than 0.
		funcId=0;
		dayIndex=0;
		gridTaskId=0;
		allSupplement=false;
	}
	
	/// <summary>
	/// Parameters map one-to-one onto fields. The first three are all int, so callers must keep
	/// funcId, dayIndex and gridTaskId in this order.
	/// </summary>
	public static GridTaskSupplementRequest create(int funcId,int dayIndex,int gridTaskId,bool allSupplement)
	{
		GridTaskSupplementRequest re=(GridTaskSupplementRequest)BytesControl.createRequest(dataID);
		re.funcId=funcId;
		re.dayIndex=dayIndex;
		re.gridTaskId=gridTaskId;
		re.allSupplement=allSupplement;
		return re;
	}
}
