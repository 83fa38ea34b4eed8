/*
 * Holds one integer coin as a client offline work record, serialized, copied, compared and printed
 * after the ClientOfflineWorkData base fields. Full and simple byte forms carry the same single
 * value; the full form adds the startReadObj/endReadObj bracket, so reader and writer must use the
 * same form.
 */
using System.Runtime.CompilerServices;
using ShineEngine;
/// <summary>
/// 彩虹传说每日关卡结果
/// </summary>
public class RainbowDailyLevelResultCWData:ClientOfflineWorkData
{
	public const int dataID=6211;
	
	///<summary>
	///金币
	///</summary>
	public int coin;
	
	public RainbowDailyLevelResultCWData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "RainbowDailyLevelResultCWData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		// The count returned by startReadObj is handed back to endReadObj to close this class's
		// field block.
		int _numField=stream.startReadObj();
		
		coin=stream.readInt();
		
		stream.endReadObj(_numField);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _numField=stream.startWriteObj();
		
		stream.writeInt(coin);
		
		stream.endWriteObj(_numField);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		coin=stream.readInt();
		
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		stream.writeInt(coin);
		
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		// When data is of another type only the base fields are copied and coin keeps its value.
		if (!(data is RainbowDailyLevelResultCWData))
			return;
		
		RainbowDailyLevelResultCWData mata=(RainbowDailyLevelResultCWData)data;
		
		coin=mata.coin;
		
	}
	
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		if (!(data is RainbowDailyLevelResultCWData))
			return;
		
		RainbowDailyLevelResultCWData mata=(RainbowDailyLevelResultCWData)data;
		
		coin=mata.coin;
		
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		RainbowDailyLevelResultCWData mata=(RainbowDailyLevelResultCWData)data;
		
		if(coin!=mata.coin)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("coin");
		writer.sb.Append(':');
		writer.sb.Append(coin);
		writer.writeEnter();
		;
	}
	
	public override void initDefault()
	{
		base.initDefault();
		
		
	}
	
	/** 释放 */
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Release zeroes coin for pooled reuse.
		coin=0;
		
	}
}
