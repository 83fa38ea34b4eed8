/*
 * Decodes a savings pot refresh from the server: two int IDs, then a currency amount and a full
 * time, both as 64-bit values. execute passes all four to the pot handler's RefreshPot in read
 * order.
 */
using ShineEngine;

public class PigSavingPotRefreshResponse:HGameResponse
{
	public const int dataID=15686;
	
	/// <summary>
	/// 功能ID
	/// </summary>
	public int funcId;
	
	/// <summary>
	/// 锦鲤猪储蓄罐功能唯一id
	/// </summary>
	public int potId;
	
	/// <summary>
	/// 储存货币数量
	/// </summary>
	public long currencyNum;
	
	/// <summary>
	/// 满货币时间
	/// </summary>
	public long savingFullTime;
	
	public PigSavingPotRefreshResponse()
	{
		_dataID=15686;
	}
	
	public override string getDataClassName()
	{
		return "PigSavingPotRefreshResponse";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _objLen=stream.startReadObj();
		
		this.funcId=stream.readInt();
		
		this.potId=stream.readInt();
		
		// currencyNum and savingFullTime are read with readLong, so the sender must write them as
		// 64-bit values after the two ints.
		this.currencyNum=stream.readLong();
		
		this.savingFullTime=stream.readLong();
		
		stream.endReadObj(_objLen);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("funcId");
		writer.sb.Append(':');
		writer.sb.Append(this.funcId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("potId");
		writer.sb.Append(':');
		writer.sb.Append(this.potId);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("currencyNum");
		writer.sb.Append(':');
		writer.sb.Append(this.currencyNum);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("savingFullTime");
		writer.sb.Append(':');
		writer.sb.Append(this.savingFullTime);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		this.funcId=0;
		
		this.potId=0;
		
		this.currencyNum=0L;
		
		this.savingFullTime=0L;
	}
	
	protected override void execute()
	{
		hme.pigSavingPot.RefreshPot(funcId,potId,currencyNum,savingFullTime);
	}
}
