/*
 * Sends a single function id. create sets funcId on an instance fetched from BytesControl by
 * dataID. The id is written inside an object block, printed as an indented "funcId:n" line for
 * debugging, and cleared to 0 on release.
 */
using ShineEngine;

/// <summary>
/// 主线关卡收集合成(gameID:103)(BaseSendSMethod
/// </summary>
public class MainLevelCollectMakeRequest:HGameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=16102;
	
	/// <summary>
	/// 功能id
	/// </summary>
	public int funcId;
	
	public MainLevelCollectMakeRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "MainLevelCollectMakeRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int __contentPos=stream.startWriteObj();
		// The body consists of this int alone, placed after the base class's bytes.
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
		// Reset on release so a reused instance starts from 0.
		funcId=0;
	}
	
	public static MainLevelCollectMakeRequest create(int funcId)
	{
		MainLevelCollectMakeRequest re=(MainLevelCollectMakeRequest)BytesControl.createRequest(dataID);
		re.funcId=funcId;
		return re;
	}
}
