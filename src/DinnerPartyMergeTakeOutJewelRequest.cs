/*
 * Requests taking out a jewel in the merge mode and carries only funcId. create fills it on the
 * instance obtained for id 16064, toWriteBytesFull writes it inside one object frame, and
 * toRelease clears it to 0.
 */
using ShineEngine;

/// <summary>
/// 获取珠宝合成玩法拿取珠宝(16064)
/// </summary>
public class DinnerPartyMergeTakeOutJewelRequest:HGameRequest
{
	public const int dataID=16064;

	/// <summary>
	/// 功能开启表id
	/// </summary>
	public int funcId;

	public DinnerPartyMergeTakeOutJewelRequest()
	{
		_dataID=16064;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "DinnerPartyMergeTakeOutJewelRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _ref=stream.startWriteObj();

		// funcId is written after whatever base.toWriteBytesFull put first, so its position in the
		// stream follows the base data.
		stream.writeInt(funcId);//funcId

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

	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
	}

	/// <summary>
	/// (工厂方法)
	/// </summary>
	public static DinnerPartyMergeTakeOutJewelRequest create(int funcId)
	{ 
		DinnerPartyMergeTakeOutJewelRequest re=(DinnerPartyMergeTakeOutJewelRequest)BytesControl.createRequest(16064);
		re.funcId=funcId;
		return re;
	}
}
