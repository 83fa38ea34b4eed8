/*
 * Sends a single function id. create sets funcId on an instance that BytesControl.createRequest
 * returns for dataID. toWriteBytesFull writes the id inside an object block, toWriteDataString
 * prints it as one indented line, and toRelease zeroes it.
 */
using ShineEngine;

/// <summary>
/// 宝石合并拿取宝石请求(gameID:103)(BaseSendSMethod
/// </summary>
public class JewelMergeTakeOutJewelRequest:HGameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=16046;
	
	/// <summary>
	/// 功能id
	/// </summary>
	public int funcId;
	
	public JewelMergeTakeOutJewelRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "JewelMergeTakeOutJewelRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int __contentPos=stream.startWriteObj();
		// The only value in the body; it follows whatever the base class wrote.
		stream.writeInt(funcId);//funcId
		stream.endWriteObj(__contentPos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		// For funcId 12, this produces the line "funcId:12".
		writer.sb.Append(funcId);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Reset to 0 so a reused object carries no old id.
		funcId=0;
	}
	
	public static JewelMergeTakeOutJewelRequest create(int funcId)
	{
		JewelMergeTakeOutJewelRequest re=(JewelMergeTakeOutJewelRequest)BytesControl.createRequest(dataID);
		re.funcId=funcId;
		return re;
	}
}
