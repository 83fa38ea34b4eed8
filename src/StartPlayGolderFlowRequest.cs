/*
 * Builds the request to start a round of the card game, carrying a function id and a flag asking
 * to switch tables. create takes the instance from BytesControl by dataID and sets both. The
 * writer puts the int first and the bool second, the reverse of their declaration order.
 */
using ShineEngine;

/// <summary>
/// 请求开始炸金花
/// </summary>
public class StartPlayGolderFlowRequest:HGameRequest
{
	public const int dataID=15945;

	/// <summary>
	/// 是否换桌
	/// </summary>
	public bool isChangeTable;

	/// <summary>
	/// 功能id
	/// </summary>
	public int functionID;

	public StartPlayGolderFlowRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "StartPlayGolderFlowRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		stream.writeInt(functionID);//功能id

		stream.writeBoolean(isChangeTable);//是否换桌

		stream.endWriteObj(_pos);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("functionID");
		writer.sb.Append(':');
		writer.sb.Append(functionID);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("isChangeTable");
		writer.sb.Append(':');
		// StringBuilder.Append writes a bool as "True" or "False", so a table-switch request dumps
		// as "isChangeTable:True".
		writer.sb.Append(isChangeTable);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		functionID=0;
		// Release sets the flag back to false, so a reused request does not ask for a table switch
		// unless create sets it.
		isChangeTable=false;
	}

	/// <summary>
	/// 创建实例(请求开始炸金花)
	/// </summary>
	public static StartPlayGolderFlowRequest create(int functionID,bool isChangeTable)
	{
		StartPlayGolderFlowRequest request=(StartPlayGolderFlowRequest)BytesControl.createRequest(dataID);
		request.functionID=functionID;
		request.isChangeTable=isChangeTable;
		return request;
	}
}
