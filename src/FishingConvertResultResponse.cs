/*
 * Decodes the fishing exchange result, funcId then convertNum, and passes both to
 * hme.fishing.ExchangeBack when executed.
 */
using ShineEngine;

public class FishingConvertResultResponse:HGameResponse
{
	
	
	
	
	
	
	public const int dataID=15721;
	/// <summary>
	/// 功能id(放开为1)
	/// </summary>
	public int funcId;
	/// <summary>
	/// 兑换几个鱼
	/// </summary>
	public int convertNum;
	
	public FishingConvertResultResponse()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "FishingConvertResultResponse";
	}
	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _subLen=stream.startReadObj();
		
		// Two ints in this fixed order form the whole body between startReadObj and endReadObj.
		funcId=stream.readInt();
		convertNum=stream.readInt();
		
		stream.endReadObj(_subLen);
	}
	
	/// <summary>
	/// 写入数据字符串
	/// </summary>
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
	
	/// <summary>
	/// 执行
	/// </summary>
	protected override void execute()
	{
		hme.fishing.ExchangeBack(funcId,convertNum);
	}
	
	/// <summary>
	/// 回归默认数据
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Both counts return to 0 so a reused instance starts clean.
		base.toRelease(pool);
		funcId=0;
		convertNum=0;
	}
}
