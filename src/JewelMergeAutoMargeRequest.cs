/*
 * Sends a single function id. create sets funcId on an instance obtained from BytesControl by
 * dataID. The id is written inside an object block after the base data, printed as "funcId:n" for
 * debugging, and reset to 0 on release.
 */
using ShineEngine;

/// <summary>
/// 宝石合并自动合成一次请求(gameID:103)(BaseSendSMethod
/// </summary>
public class JewelMergeAutoMargeRequest:HGameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=16047;
	
	/// <summary>
	/// 功能id
	/// </summary>
	public int funcId;
	
	public JewelMergeAutoMargeRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "JewelMergeAutoMargeRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int __contentPos=stream.startWriteObj();
		// The only payload value; the object block around it frames it after the base class's
		// data.
		stream.writeInt(funcId);//funcId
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
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Zeroed so a reused instance starts without the previous function id.
		funcId=0;
	}
	
	public static JewelMergeAutoMargeRequest create(int funcId)
	{
		JewelMergeAutoMargeRequest re=(JewelMergeAutoMargeRequest)BytesControl.createRequest(dataID);
		re.funcId=funcId;
		return re;
	}
}
