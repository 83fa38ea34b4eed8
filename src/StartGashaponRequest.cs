/*
 * Builds the request to start a gashapon draw, carrying only a function id. create fetches the
 * instance from BytesControl by dataID and sets functionID. That value is written as one int
 * inside an object block and dumped as a "functionID:value" line.
 */
using ShineEngine;

/// <summary>
/// 开始扭蛋
/// </summary>
public class StartGashaponRequest:HGameRequest
{
	public const int dataID=15909;

	/// <summary>
	/// 功能id
	/// </summary>
	public int functionID;

	public StartGashaponRequest()
	{
		_dataID=dataID;
	}

	protected override void copyData()
	{
		base.copyData();
	}

	public override string getDataClassName()
	{
		return "StartGashaponRequest";
	}

	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int _pos=stream.startWriteObj();

		stream.writeInt(functionID);//功能id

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
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Clearing functionID on release keeps a reused instance from sending the previous id.
		functionID=0;
	}

	/// <summary>
	/// 创建实例(开始扭蛋)
	/// </summary>
	public static StartGashaponRequest create(int functionID)
	{
		StartGashaponRequest request=(StartGashaponRequest)BytesControl.createRequest(dataID);
		request.functionID=functionID;
		return request;
	}
}
