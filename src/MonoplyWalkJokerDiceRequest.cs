/*
 * Sends one int, diceNum, as a request. create sets it on an instance obtained from BytesControl
 * by dataID. toWriteBytesFull writes it inside an object block, toWriteDataString prints
 * "diceNum:n", and toRelease resets it to 0.
 */
using ShineEngine;

/// <summary>
/// 刺客投骰子请求(gameID:150)(maxVersion:999)(BaseSendSMethod
/// </summary>
public class MonoplyWalkJokerDiceRequest:HGameRequest
{
	/// <summary>
	/// 骰子点数
	/// </summary>
	public int diceNum;
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=16048;
	
	public MonoplyWalkJokerDiceRequest()
	{
		_dataID=dataID;
	}
	
	protected override void copyData()
	{
		base.copyData();
	}
	
	public override string getDataClassName()
	{
		return "MonoplyWalkJokerDiceRequest";
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int __contentPos=stream.startWriteObj();
		// The value is written exactly as given; nothing here limits it to a dice range, so
		// create(0) or a negative number is sent unchanged.
		stream.writeInt(diceNum);//diceNum
		stream.endWriteObj(__contentPos);
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("diceNum");
		writer.sb.Append(':');
		writer.sb.Append(diceNum);
		writer.writeEnter();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Cleared so a reused request does not repeat the last value.
		diceNum=0;
	}
	
	public static MonoplyWalkJokerDiceRequest create(int diceNum)
	{
		MonoplyWalkJokerDiceRequest re=(MonoplyWalkJokerDiceRequest)BytesControl.createRequest(dataID);
		re.diceNum=diceNum;
		return re;
	}
}
