/*
 * Holds one integer rateNum as a client offline work record; each method runs the
 * ClientOfflineWorkData version first, then handles rateNum. The full byte form brackets the value
 * with startWriteObj/endWriteObj and the simple form writes it bare.
 */
using System.Runtime.CompilerServices;
using ShineEngine;
/// <summary>
/// 星数领奖
/// </summary>
public class RateRewardCWData:ClientOfflineWorkData
{
	public const int dataID=6188;
	
	///<summary>
	///领取星数奖励
	///</summary>
	public int rateNum;
	
	public RateRewardCWData()
	{
		// _dataID receives this class's constant type number.
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "RateRewardCWData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _numField=stream.startReadObj();
		
		rateNum=stream.readInt();
		
		stream.endReadObj(_numField);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _numField=stream.startWriteObj();
		
		stream.writeInt(rateNum);
		
		stream.endWriteObj(_numField);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		rateNum=stream.readInt();
		
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		stream.writeInt(rateNum);
		
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		if (!(data is RateRewardCWData))
			return;
		
		RateRewardCWData mata=(RateRewardCWData)data;
		
		rateNum=mata.rateNum;
		
	}
	
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		if (!(data is RateRewardCWData))
			return;
		
		RateRewardCWData mata=(RateRewardCWData)data;
		
		rateNum=mata.rateNum;
		
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		// The cast is reached only after base.toDataEquals returns true.
		RateRewardCWData mata=(RateRewardCWData)data;
		
		if(rateNum!=mata.rateNum)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		// Printed as one tabbed line, for example rateNum:3.
		writer.sb.Append("rateNum");
		writer.sb.Append(':');
		writer.sb.Append(rateNum);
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
		// Release resets rateNum to zero.
		rateNum=0;
		
	}
}
