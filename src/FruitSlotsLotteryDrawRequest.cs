/*
 * Builds the request for one slot-machine draw, carrying a function id and a flag for a ten-draw
 * batch. create takes an instance from BytesControl by dataID and sets both, and toWriteBytesFull
 * writes the int and then the bool inside one object block.
 */
using ShineEngine;

/// <summary>
/// 请求老虎机抽奖（fai财神老虎机）
/// </summary>
public class FruitSlotsLotteryDrawRequest:HGameRequest
{
	public const int dataID=15834;

	/// <summary>
	/// 功能id
	/// </summary>
	public int functionID;

	/// <summary>
	/// 是否十连抽
	/// </summary>
	public bool isMultiple;

	public FruitSlotsLotteryDrawRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "FruitSlotsLotteryDrawRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		stream.writeInt(functionID);//功能id

		// The flag is written with writeBoolean rather than writeInt, so the receiver must read a
		// boolean at this position.
		stream.writeBoolean(isMultiple);//是否十连抽

		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("isMultiple");
		writer.sb.Append(':');
		// StringBuilder.Append writes a bool as "True" or "False", so a ten-draw request dumps as
		// "isMultiple:True".
		writer.sb.Append(isMultiple);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionID=0;
		isMultiple=false;
	}

	/// <summary>
	/// 创建实例(请求老虎机抽奖)
	/// </summary>
	public static FruitSlotsLotteryDrawRequest create(int functionID,bool isMultiple)
	{
		FruitSlotsLotteryDrawRequest request=(FruitSlotsLotteryDrawRequest)BytesControl.createRequest(dataID);
		request.functionID=functionID;
		request.isMultiple=isMultiple;
		return request;
	}
}
