using ShineEngine;

/// <summary>
///  收集兑换获取数据返回
/// </summary>
public class ReReceivePvpCollectExchangeGetInfosResponse : HGameResponse
{
	/// <summary>
	/// functionId
	/// </summary>
	public int functionId;
	/// <summary>
	/// 协议ID ReReceivePvpCollectExchangeGetInfosResponse
	///  收集兑换获取数据返回
	/// </summary>
	public const int dataID = 15528;
	/// <summary>
	/// leftCampScore
	/// </summary>
	public int leftCampScore;
	/// <summary>
	/// rightCampScore
	/// </summary>
	public int rightCampScore;
	/// <summary>
	/// chefLevel
	/// </summary>
	public int chefLevel;
	/// <summary>
	/// rightCampNumber
	/// </summary>
	public int rightCampNumber;
	/// <summary>
	/// leftCampNumber
	/// </summary>
	public int leftCampNumber;
	/// <summary>
	/// curScore
	/// </summary>
	public int curScore;

	public ReReceivePvpCollectExchangeGetInfosResponse()
	{
		_dataID = ReReceivePvpCollectExchangeGetInfosResponse.dataID;
	}

	///<summary>
	/// 获取数据类名(自动生成)
	///</summary>
	public override string getDataClassName()
	{
		return "ReReceivePvpCollectExchangeGetInfosResponse";
	}

	///<summary>
	/// 读取字节流(简版)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int len = stream.startReadObj();

		// The wire order is functionId, leftCampScore, rightCampScore, chefLevel, curScore,
		// leftCampNumber, rightCampNumber. This differs from the declaration order, where curScore
		// is last and rightCampNumber comes before leftCampNumber. All are ints, so any swap
		// decodes silently with wrong values.
		functionId=stream.readInt();//int
		leftCampScore=stream.readInt();//int
		rightCampScore=stream.readInt();//int
		chefLevel=stream.readInt();//int
		curScore=stream.readInt();//int
		leftCampNumber=stream.readInt();//int
		rightCampNumber=stream.readInt();//int
		stream.endReadObj(len);
	}

	///<summary>
	/// 写到数据流(用于根据dataString)
	///</summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("functionId");
		writer.sb.Append(':');
		writer.sb.Append(functionId);//int
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("leftCampScore");
		writer.sb.Append(':');
		writer.sb.Append(leftCampScore);//int
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("rightCampScore");
		writer.sb.Append(':');
		writer.sb.Append(rightCampScore);//int
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("chefLevel");
		writer.sb.Append(':');
		writer.sb.Append(chefLevel);//int
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("curScore");
		writer.sb.Append(':');
		writer.sb.Append(curScore);//int
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("leftCampNumber");
		writer.sb.Append(':');
		writer.sb.Append(leftCampNumber);//int
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("rightCampNumber");
		writer.sb.Append(':');
		writer.sb.Append(rightCampNumber);//int
		writer.writeEnter();
	}

	///<summary>
	/// 释放
	///</summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		// All seven fields return to 0 so a reused instance shows no scores from the last push.
		functionId=0;
		leftCampScore=0;
		rightCampScore=0;
		chefLevel=0;
		curScore=0;
		leftCampNumber=0;
		rightCampNumber=0;
	}

	///<summary>
	/// 推送数据(收到协议后的处理,自动生成)
	///</summary>
	protected override void execute()
	{
		// The arguments follow the wire order minus functionId, which stays only on the message
		// and in the debug dump.
		hme.pvpCollectExchange.onGetInfoResponse(leftCampScore,rightCampScore,chefLevel,curScore,leftCampNumber,rightCampNumber);
	}
}
