/*
 * Holds the state of a two-camp contest: each camp's score and the coin prize pool. All three
 * values are ints and travel in the same order in both wire forms: camp1Score, camp2Score,
 * jackpotCoin. The full form adds an object frame around them. With no reference fields, shadow
 * copy and deep copy give the same result.
 */
using ShineEngine;

/// <summary>
/// 阵营对抗的信息(两方阵营的分数与奖池金币; 数据ID代码里看不到, 取未用的5640)
/// </summary>
public class PVPCampInfoData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=5640;
	
	/// <summary>
	/// 阵营1的分数
	/// </summary>
	public int camp1Score;
	
	/// <summary>
	/// 阵营2的分数
	/// </summary>
	public int camp2Score;
	
	/// <summary>
	/// 奖池金币
	/// </summary>
	public int jackpotCoin;
	
	public PVPCampInfoData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "PVPCampInfoData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off=stream.startReadObj();
		
		// Swapping any two reads would silently exchange values, since all three fields share the
		// int type.
		camp1Score=stream.readInt();
		
		camp2Score=stream.readInt();
		
		jackpotCoin=stream.readInt();
		
		stream.endReadObj(_off);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off=stream.startWriteObj();
		
		stream.writeInt(camp1Score);
		
		stream.writeInt(camp2Score);
		
		stream.writeInt(jackpotCoin);
		
		stream.endWriteObj(_off);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		camp1Score=stream.readInt();
		
		camp2Score=stream.readInt();
		
		jackpotCoin=stream.readInt();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeInt(camp1Score);
		
		stream.writeInt(camp2Score);
		
		stream.writeInt(jackpotCoin);
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is PVPCampInfoData))
			return;
		
		PVPCampInfoData mData=(PVPCampInfoData)data;
		
		camp1Score=mData.camp1Score;
		camp2Score=mData.camp2Score;
		jackpotCoin=mData.jackpotCoin;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is PVPCampInfoData))
			return;
		
		PVPCampInfoData mData=(PVPCampInfoData)data;
		
		camp1Score=mData.camp1Score;
		
		camp2Score=mData.camp2Score;
		
		jackpotCoin=mData.jackpotCoin;
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		// Unlike the copy methods, there is no type check before this cast, so data must be a
		// PVPCampInfoData.
		PVPCampInfoData mData=(PVPCampInfoData)data;
		
		if(camp1Score!=mData.camp1Score)
			return false;
		
		if(camp2Score!=mData.camp2Score)
			return false;
		
		if(jackpotCoin!=mData.jackpotCoin)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("camp1Score");
		writer.sb.Append(':');
		// Example: scores 120 and 95 with a pool of 500 print three lines, camp1Score:120,
		// camp2Score:95 and jackpotCoin:500, each after the current tabs.
		writer.sb.Append(camp1Score);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("camp2Score");
		writer.sb.Append(':');
		writer.sb.Append(camp2Score);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("jackpotCoin");
		writer.sb.Append(':');
		writer.sb.Append(jackpotCoin);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		// Reset to zero, so a pooled object shows an even score and an empty pool.
		camp1Score=0;
		camp2Score=0;
		jackpotCoin=0;
	}
}
