/*
 * Decodes a conversion result of two ints, funcId and then convertNum, and passes them to
 * hme.monopolyNew.OnExchangeBack when execute runs. The constructor sets the fixed dataID.
 * toWriteDataString prints both fields as name:value lines. toRelease zeroes both fields before
 * pooling.
 */
using ShineEngine;

/// <summary>
/// 兑换结果返回(账号)
/// </summary>
public class MonopolyNewConvertResultResponse:HGameResponse
{
	public const int dataID=15724;//写死 m
	
	/// <summary>
	/// FUNC_ID_MONOMOPLY_CONVERT_RESULT(MonopolyNewConvertResultResponse)
	/// </summary>
	public int funcId;
	
	/// <summary>
	/// 转化之后的数量
	/// </summary>
	public int convertNum;
	
	public MonopolyNewConvertResultResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "MonopolyNewConvertResultResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		// The value returned by startReadObj must be handed back to endReadObj once both ints are
		// read.
		int _ = stream.startReadObj();
		
		funcId=stream.readInt();
		
		convertNum=stream.readInt();
		
		stream.endReadObj(_);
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
		writer.sb.Append("convertNum");
		writer.sb.Append(':');
		writer.sb.Append(convertNum);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		convertNum=0;
	}
	
	protected override void execute()
	{
		hme.monopolyNew.OnExchangeBack(this.funcId,this.convertNum);
	}
}
