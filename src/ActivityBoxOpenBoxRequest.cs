/*
 * Builds the client request that opens a box, carrying only the function type that says how the
 * box is paid for. create fills funcId on an instance obtained from BytesControl. toWriteBytesFull
 * writes that single int inside this layer's object block, and toRelease zeroes it.
 */
using ShineEngine;

/// <summary>
/// 打开箱子
/// </summary>
public class ActivityBoxOpenBoxRequest:HGameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=16095;

	/** 功能类型(1免费一次，2使用积分) */
	public int funcId;

	public ActivityBoxOpenBoxRequest()
	{
		_dataID=16095;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "ActivityBoxOpenBoxRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off1=stream.startWriteObj();

		// funcId is the only field in this layer's block, so create(2) sends just the int 2 after
		// the base fields.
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
	public static ActivityBoxOpenBoxRequest create(int funcId)
	{
		ActivityBoxOpenBoxRequest re=(ActivityBoxOpenBoxRequest)BytesControl.createRequest(dataID);
		re.funcId=funcId;
		return re;
	}
}
