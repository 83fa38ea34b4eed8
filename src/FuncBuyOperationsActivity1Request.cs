/*
 * Builds the purchase request for a top-up event, whose one payload is a purchase id. create gets
 * the instance from BytesControl by dataID and sets id. toWriteBytesFull writes that id as a
 * single int inside one object block, and toWriteDataString prints it as "id:value".
 */
using ShineEngine;

/// <summary>
/// 购买充值运营活动1期
/// </summary>
public class FuncBuyOperationsActivity1Request:HGameRequest
{
	public const int dataID=15835;

	/// <summary>
	/// 购买id
	/// </summary>
	public int id;

	public FuncBuyOperationsActivity1Request()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "FuncBuyOperationsActivity1Request";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		stream.writeInt(id);//购买id

		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("id");
		writer.sb.Append(':');
		writer.sb.Append(id);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Resetting id to 0 on release stops a reused instance from sending the previous purchase
		// id.
		id=0;
	}

	/// <summary>
	/// 创建实例(请求购买)
	/// </summary>
	public static FuncBuyOperationsActivity1Request create(int id)
	{
		FuncBuyOperationsActivity1Request request=(FuncBuyOperationsActivity1Request)BytesControl.createRequest(dataID);
		request.id=id;
		return request;
	}
}
