/*
 * Builds and serializes the request that opens a box. It carries a function-table id and a
 * box-table id. create fills both ints on the instance obtained for id 16038. toWriteBytesFull
 * writes funcId and then boxId inside one object frame, and toRelease zeroes both afterwards.
 */
using ShineEngine;

/// <summary>
/// 打开组合奖励箱子(16038)
/// </summary>
public class DIYCollectOpenGiftRequest:HGameRequest
{
	public const int dataID=16038;

	/// <summary>
	/// 功能开启表id
	/// </summary>
	public int funcId;

	/// <summary>
	/// 箱子表id
	/// </summary>
	public int boxId;

	public DIYCollectOpenGiftRequest()
	{
		// This number must stay equal to dataID and to the number passed to createRequest in
		// create, because the cast there relies on that id producing this type.
		_dataID=16038;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "DIYCollectOpenGiftRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _ref=stream.startWriteObj();

		stream.writeInt(funcId);//funcId

		stream.writeInt(boxId);//boxId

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
		writer.sb.Append("boxId");
		writer.sb.Append(':');
		writer.sb.Append(boxId);
		writer.writeEnter();

	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		funcId=0;
		boxId=0;
	}

	/// <summary>
	/// (工厂方法)
	/// </summary>
	public static DIYCollectOpenGiftRequest create(int funcId,int boxId)
	{ 
		DIYCollectOpenGiftRequest re=(DIYCollectOpenGiftRequest)BytesControl.createRequest(16038);
		re.funcId=funcId;
		re.boxId=boxId;
		return re;
	}
}
