/*
 * Sends one int, functionID. create assigns it to the instance BytesControl.createRequest returns
 * for dataID. toWriteBytesFull writes it inside an object block after the base data,
 * toWriteDataString prints "functionID:n", and toRelease sets it back to 0.
 */
using ShineEngine;

/// <summary>
/// 猜词领取任务奖励请求(gameID:103)(BaseSendSMethod
/// </summary>
public class LastWinReceiveTaskRewardRequest:HGameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=15947;
	
	/// <summary>
	/// 玩法id
	/// </summary>
	public int functionID;
	
	public LastWinReceiveTaskRewardRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "LastWinReceiveTaskRewardRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int __contentPos=stream.startWriteObj();
		// The single payload value; the surrounding block frames it after the base class's data.
		stream.writeInt(functionID);//functionID
		stream.endWriteObj(__contentPos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Zeroed so a recycled instance does not keep the old function id.
		functionID=0;
	}
	
	public static LastWinReceiveTaskRewardRequest create(int functionID)
	{
		LastWinReceiveTaskRewardRequest re=(LastWinReceiveTaskRewardRequest)BytesControl.createRequest(dataID);
		re.functionID=functionID;
		return re;
	}
}
