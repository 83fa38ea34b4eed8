/*
 * Builds the request to start another adventure run, carrying only a function id. create fetches
 * the instance from BytesControl by dataID and sets funcId, and toWriteBytesFull writes that int
 * inside one object block after the base fields.
 */
using ShineEngine;

/// <summary>
/// 再次探险
/// </summary>
public class ForestAdventureStartRequest:HGameRequest
{
	public const int dataID=16116;

	/// <summary>
	/// 功能ID
	/// </summary>
	public int funcId;

	public ForestAdventureStartRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "ForestAdventureStartRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// The base class writes its part first, so this class's object block follows it in the
		// stream.
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		stream.writeInt(funcId);//功能ID

		stream.endWriteObj(_pos);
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
	/// 创建实例(再次探险)
	/// </summary>
	public static ForestAdventureStartRequest create(int funcId)
	{
		ForestAdventureStartRequest request=(ForestAdventureStartRequest)BytesControl.createRequest(dataID);
		request.funcId=funcId;
		return request;
	}
}
