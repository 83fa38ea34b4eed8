/*
 * Decodes a command string sent from the server and, on execute, stores it through
 * hme.hsystem.setCurCMD.
 */
using ShineEngine;

/// <summary>
/// 向客户端发送CMD信息返回
/// </summary>
public class SendCMDToClientResponse:HGameResponse
{
	/// <summary>
	/// 数据类型标识
	/// </summary>
	public const int dataID=15469;

	/** 数据 */
	public string cmd;

	public SendCMDToClientResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "SendCMDToClientResponse";
	}

	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off0_=stream.startReadObj();

		// Read as a single UTF string, which is the message's only field.
		cmd=stream.readUTF();

		stream.endReadObj(_off0_);
	}

	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("cmd");
		writer.sb.Append(':');
		writer.sb.Append(cmd);
		writer.writeEnter();
	}

	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// A released instance holds an empty string rather than null.
		cmd="";
	}

	protected override void execute()
	{
		hme.hsystem.setCurCMD(cmd);
	}
}
