/*
 * Builds the request to retreat from an adventure by choice, with a function id as its only
 * payload. create obtains the instance from BytesControl by dataID and assigns funcId. The byte
 * writer emits that value as a single int, and the text dump prints it as "funcId:value".
 */
using ShineEngine;

/// <summary>
/// 主动撤退
/// </summary>
public class ForestAdventureVoluntaryWithdrawalRequest:HGameRequest
{
	public const int dataID=16117;

	/// <summary>
	/// 功能ID
	/// </summary>
	public int funcId;

	public ForestAdventureVoluntaryWithdrawalRequest()
	{
		// Setting _dataID here ties every instance, including ones built with new, to the same id
		// that create passes to BytesControl.
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "ForestAdventureVoluntaryWithdrawalRequest";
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
		funcId=0;
	}

	/// <summary>
	/// 创建实例(主动撤退)
	/// </summary>
	public static ForestAdventureVoluntaryWithdrawalRequest create(int funcId)
	{
		ForestAdventureVoluntaryWithdrawalRequest request=(ForestAdventureVoluntaryWithdrawalRequest)BytesControl.createRequest(dataID);
		request.funcId=funcId;
		return request;
	}
}
