/*
 * Sends a single function id. create puts funcId on an instance obtained from
 * BytesControl.createRequest by dataID. The id is serialized inside an object block after the base
 * data, shown as "funcId:n" in the debug string, and reset to 0 when released.
 */
using ShineEngine;

/// <summary>
/// 宝石合并打开口袋请求(gameID:103)(BaseSendSMethod
/// </summary>
public class JewelMergeOpenSackRequest:HGameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=16043;
	
	/// <summary>
	/// 功能id
	/// </summary>
	public int funcId;
	
	public JewelMergeOpenSackRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "JewelMergeOpenSackRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int __contentPos=stream.startWriteObj();
		// The body holds just this int; adding a field here changes the layout the reader must
		// match.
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
		// Cleared so a recycled instance does not resend a stale function id.
		funcId=0;
	}
	
	public static JewelMergeOpenSackRequest create(int funcId)
	{
		JewelMergeOpenSackRequest re=(JewelMergeOpenSackRequest)BytesControl.createRequest(dataID);
		re.funcId=funcId;
		return re;
	}
}
