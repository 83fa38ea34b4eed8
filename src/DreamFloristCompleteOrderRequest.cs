/*
 * Completes an order by sending funcId, orderIndex and the spendMoney flag. create fills them on
 * the instance obtained for id 16052. toWriteBytesFull writes the two ints and then the flag in
 * one object frame, and toRelease resets them to 0 and false.
 */
using ShineEngine;

/// <summary>
/// 完成订单(16052)
/// </summary>
public class DreamFloristCompleteOrderRequest:HGameRequest
{
	public const int dataID=16052;

	/// <summary>
	/// 功能开启表id
	/// </summary>
	public int funcId;

	/// <summary>
	/// 订单ID
	/// </summary>
	public int orderIndex;

	/// <summary>
	/// 是否自动消耗补足
	/// </summary>
	public bool spendMoney;

	public DreamFloristCompleteOrderRequest()
	{
		_dataID=16052;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "DreamFloristCompleteOrderRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _ref=stream.startWriteObj();

		stream.writeInt(funcId);//funcId

		stream.writeInt(orderIndex);//orderIndex

		// The flag goes after both ints. false is both the default and the value left by
		// toRelease, so the flag must be set explicitly to ask for automatic top-up.
		stream.writeBoolean(spendMoney);//spendMoney

		stream.endWriteObj(_ref);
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
		writer.sb.Append("orderIndex");
		writer.sb.Append(':');
		writer.sb.Append(orderIndex);
		writer.writeEnter();

		writer.writeTabs();
		writer.sb.Append("spendMoney");
		writer.sb.Append(':');
		writer.sb.Append(spendMoney);
		writer.writeEnter();

	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		orderIndex=0;
		spendMoney=false;
	}

	/// <summary>
	/// (工厂方法)
	/// </summary>
	public static DreamFloristCompleteOrderRequest create(int funcId,int orderIndex,bool spendMoney)
	{ 
		// The arguments are copied straight into the fields, with no check on orderIndex.
		DreamFloristCompleteOrderRequest re=(DreamFloristCompleteOrderRequest)BytesControl.createRequest(16052);
		re.funcId=funcId;
		re.orderIndex=orderIndex;
		re.spendMoney=spendMoney;
		return re;
	}
}
