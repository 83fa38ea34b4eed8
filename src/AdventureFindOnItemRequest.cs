/*
 * Builds the client request for one adventure find-item action, where funcId selects the kind of
 * throw or exchange. create fills funcId on an instance obtained from BytesControl.
 * toWriteBytesFull sends it as a single int, toWriteDataString prints it, and toRelease resets it
 * to 0.
 */
using ShineEngine;

/// <summary>
/// 探索寻物操作请求（ExecuteActivityRequest）
/// </summary>
public class AdventureFindOnItemRequest:HGameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=16066;

	/** 功能类型(1免费投掷，2使用功能投掷 ，3物品兑换) */
	public int funcId;

	public AdventureFindOnItemRequest()
	{
		_dataID=16066;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "AdventureFindOnItemRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off1=stream.startWriteObj();

		// Each value listed on the field, such as 3 for item exchange, travels as this one int
		// with nothing else in the block.
		stream.writeInt(funcId);

		stream.endWriteObj(_off1);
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

	/** 设置数据 */
	public static AdventureFindOnItemRequest create(int funcId)
	{
		AdventureFindOnItemRequest re=(AdventureFindOnItemRequest)BytesControl.createRequest(dataID);
		re.funcId=funcId;
		return re;
	}
}
