using ShineEngine;

/// <summary>
///  刷新阵营类型返回
/// </summary>
public class RefreshPVPCampTypeResponse : HGameResponse
{
	/// <summary>
	/// 阵营类型(PVPCampType)
	/// </summary>
	public int campType;
	/// <summary>
	/// 协议ID RefreshPVPCampTypeResponse
	///  刷新阵营类型返回
	/// </summary>
	public const int dataID = 15460;

	public RefreshPVPCampTypeResponse()
	{
		_dataID = RefreshPVPCampTypeResponse.dataID;
	}

	///<summary>
	/// 获取数据类名(自动生成)
	///</summary>
	public override string getDataClassName()
	{
		return "RefreshPVPCampTypeResponse";
	}

	///<summary>
	/// 读取字节流(简版)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int len = stream.startReadObj();

		// This is the only field. Its value is a PVPCampType code and is passed on without any
		// range check.
		campType=stream.readInt();//int
		stream.endReadObj(len);
	}

	///<summary>
	/// 写到数据流(用于根据dataString)
	///</summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("campType");
		writer.sb.Append(':');
		writer.sb.Append(campType);//int
		writer.writeEnter();
	}

	///<summary>
	/// 释放
	///</summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		// After release campType is 0, which cannot be told apart from a decoded zero.
		campType=0;
	}

	///<summary>
	/// 推送数据(收到协议后的处理,自动生成)
	///</summary>
	protected override void execute()
	{
		hme.pvpCamp.onRefreshPVPCampType(campType);
	}
}
