/*
 * Sends a function id and a purchase count. create copies both onto an instance obtained from
 * BytesControl by dataID. toWriteBytesFull writes funcId and then num inside an object block,
 * toWriteDataString prints each on its own line, and toRelease zeroes both.
 */
using ShineEngine;

/// <summary>
/// 小游戏购买体力请求(gameID:103)(BaseSendSMethod
/// </summary>
public class MiniGameBuyEnergyRequest:HGameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=16082;
	
	/// <summary>
	/// 功能id
	/// </summary>
	public int funcId;
	/// <summary>
	/// 购买数量
	/// </summary>
	public int num;
	
	public MiniGameBuyEnergyRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "MiniGameBuyEnergyRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int __contentPos=stream.startWriteObj();
		// The order is funcId then num. For example, create(2,5) writes 2 and then 5, and swapping
		// the lines would change what the reader sees as the count.
		stream.writeInt(funcId);//funcId
		stream.writeInt(num);//num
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
		writer.writeTabs();
		// With num 5, this line reads "num:5".
		writer.sb.Append("num");
		writer.sb.Append(':');
		writer.sb.Append(num);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Both fields go back to 0 so a reused object does not carry an old count.
		funcId=0;
		num=0;
	}
	
	public static MiniGameBuyEnergyRequest create(int funcId,int num)
	{
		MiniGameBuyEnergyRequest re=(MiniGameBuyEnergyRequest)BytesControl.createRequest(dataID);
		re.funcId=funcId;
		re.num=num;
		return re;
	}
}
