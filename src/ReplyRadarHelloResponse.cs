/*
 * Decodes the reply to sending a greeting: a success flag, the remaining greeting count, a reward
 * ID, a collect identity and an optional RadarHistoryData record. On execute the whole response
 * object goes to RadarActivityManager.Instance.OnGreetingResponse, so the handler reads the fields
 * directly.
 */
using ShineEngine;

/// <summary>
///  打招呼
/// </summary>
public class ReplyRadarHelloResponse : HGameResponse
{
	/// <summary>
	/// Null when the presence flag is false or when no object was read.
	/// </summary>
	public RadarHistoryData radarHistoryDO;
	public int collectIdentity;
	public int rewardId;
	/// <summary>
	/// 剩余可打招呼次数
	/// </summary>
	public int helloRestCount;
	/// <summary>
	/// 是否成功
	/// </summary>
	public bool result;
	/// <summary>
	/// 协议ID ReplyRadarHelloResponse
	///  打招呼
	/// </summary>
	public const int dataID = 15415;

	public ReplyRadarHelloResponse()
	{
		_dataID = ReplyRadarHelloResponse.dataID;
	}

	///<summary>
	/// 获取数据类名(自动生成)
	///</summary>
	public override string getDataClassName()
	{
		return "ReplyRadarHelloResponse";
	}

	///<summary>
	/// 读取字节流(简版)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int len = stream.startReadObj();

		// The four scalars are read in the order result, helloRestCount, rewardId,
		// collectIdentity, which differs from the field declaration order; the stream layout
		// depends on this order.
		result=stream.readBoolean();//boolean
		helloRestCount=stream.readInt();//int
		rewardId=stream.readInt();//int
		collectIdentity=stream.readInt();//int
		// Unlike PushBeHelloResponse, this history record is preceded by a presence boolean. Both
		// a false flag and a null read leave radarHistoryDO null.
		if(stream.readBoolean())
		{
			var radarHistoryDO_1=stream.readDataFullNotNull();//BaseData
			if(radarHistoryDO_1 != null)
			{
				// A matching object is kept. Otherwise a new RadarHistoryData is built,
				// throwTypeReadError is called unless the read type is an ancestor of
				// RadarHistoryData, and shadowCopy fills the new instance.
				if(radarHistoryDO_1 is RadarHistoryData)
				{
					this.radarHistoryDO=(RadarHistoryData)radarHistoryDO_1;
				}
				else
				{
					this.radarHistoryDO=new RadarHistoryData();

					if(!radarHistoryDO_1.GetType().IsAssignableFrom(typeof(RadarHistoryData)))
					{
						stream.throwTypeReadError(typeof(RadarHistoryData),radarHistoryDO_1.GetType());
					}

					this.radarHistoryDO.shadowCopy(radarHistoryDO_1);
				}
			}
			else
			{
				this.radarHistoryDO=null;
			}
		}
		else
		{
			this.radarHistoryDO=null;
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
		writer.sb.Append("result");
		writer.sb.Append(':');
		writer.sb.Append(result);//boolean
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("helloRestCount");
		writer.sb.Append(':');
		writer.sb.Append(helloRestCount);//int
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("rewardId");
		writer.sb.Append(':');
		writer.sb.Append(rewardId);//int
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("collectIdentity");
		writer.sb.Append(':');
		writer.sb.Append(collectIdentity);//int
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("radarHistoryDO");
		writer.sb.Append(':');
		if(this.radarHistoryDO!=null)
		{
			this.radarHistoryDO.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("RadarHistoryData=null");
		}
		writer.writeEnter();
	}

	///<summary>
	/// 推送数据(收到协议后的处理,自动生成)
	///</summary>
	protected override void execute()
	{
		// Passes this instance rather than separate field values, so the handler sees everything
		// decoded above in one object.
		RadarActivityManager.Instance.OnGreetingResponse(this);
	}

	///<summary>
	/// 释放
	///</summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		result=false;
		helloRestCount=0;
		rewardId=0;
		collectIdentity=0;
		radarHistoryDO=null;
	}
}
