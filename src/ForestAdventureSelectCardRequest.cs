/*
 * Builds the request for choosing a card during an adventure, and its only payload is a function
 * id. create takes an instance from BytesControl by dataID and sets funcId. That value is written
 * as one int between startWriteObj and endWriteObj and dumped as a single "funcId:value" line.
 */
using ShineEngine;

/// <summary>
/// 抉择卡牌
/// </summary>
public class ForestAdventureSelectCardRequest:HGameRequest
{
	public const int dataID=16114;

	/// <summary>
	/// 功能ID
	/// </summary>
	public int funcId;

	public ForestAdventureSelectCardRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "ForestAdventureSelectCardRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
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
		// Clearing funcId on release keeps a reused instance from sending a stale id.
		funcId=0;
	}

	/// <summary>
	/// 创建实例(抉择卡牌)
	/// </summary>
	public static ForestAdventureSelectCardRequest create(int funcId)
	{
		ForestAdventureSelectCardRequest request=(ForestAdventureSelectCardRequest)BytesControl.createRequest(dataID);
		request.funcId=funcId;
		return request;
	}
}
