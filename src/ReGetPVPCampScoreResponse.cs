/*
 * Decodes the reply carrying camp score information as a single PVPCampInfoData object and passes
 * it to hme.pvpCamp.onReGetPVPCampScore when executed. toWriteDataString prints it for logging,
 * and toRelease drops the reference.
 */
using ShineEngine;

/// <summary>
///  获取阵营积分返回
/// </summary>
public class ReGetPVPCampScoreResponse : HGameResponse
{
	/// <summary>
	/// May be null: the read path stores null when no object arrives, and execute forwards it
	/// unchanged.
	/// </summary>
	public PVPCampInfoData infoData;
	/// <summary>
	/// 协议ID ReGetPVPCampScoreResponse
	///  获取阵营积分返回
	/// </summary>
	public const int dataID = 15459;

	public ReGetPVPCampScoreResponse()
	{
		_dataID = ReGetPVPCampScoreResponse.dataID;
	}

	///<summary>
	/// 获取数据类名(自动生成)
	///</summary>
	public override string getDataClassName()
	{
		return "ReGetPVPCampScoreResponse";
	}

	///<summary>
	/// 读取字节流(简版)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int len = stream.startReadObj();

		// A matching object is kept directly. Otherwise a fresh PVPCampInfoData is created,
		// throwTypeReadError is called unless the read type is a base of PVPCampInfoData, and the
		// fresh object is filled through shadowCopy.
		var infoData_1=stream.readDataFullNotNull();//BaseData
		if(infoData_1 != null)
		{
			if(infoData_1 is PVPCampInfoData)
			{
				this.infoData=(PVPCampInfoData)infoData_1;
			}
			else
			{
				this.infoData=new PVPCampInfoData();

				if(!infoData_1.GetType().IsAssignableFrom(typeof(PVPCampInfoData)))
				{
					stream.throwTypeReadError(typeof(PVPCampInfoData),infoData_1.GetType());
				}

				this.infoData.shadowCopy(infoData_1);
			}
		}
		else
		{
			this.infoData=null;
		}
		stream.endReadObj(len);
	}

	///<summary>
	/// 写到数据流(用于根据dataString)
	///</summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("infoData");
		writer.sb.Append(':');
		if(this.infoData!=null)
		{
			this.infoData.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("PVPCampInfoData=null");
		}
		writer.writeEnter();
	}

	///<summary>
	/// 释放
	///</summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		infoData=null;
	}

	///<summary>
	/// 推送数据(收到协议后的处理,自动生成)
	///</summary>
	protected override void execute()
	{
		hme.pvpCamp.onReGetPVPCampScore(infoData);
	}
}
