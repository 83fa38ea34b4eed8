/*
 * Decodes a notice that the player was greeted, made of the remaining count of times they can be
 * greeted plus a RadarHistoryData record. On execute it passes both to
 * RadarActivityManager.Instance.OnReceiveGreeting, record first and count second.
 */
using ShineEngine;

/// <summary>
///  被打招呼通知
/// </summary>
public class PushBeHelloResponse : HGameResponse
{
	/// <summary>
	/// 剩余被打招呼次数
	/// </summary>
	public int beHelloRestCount;
	/// <summary>
	/// 协议ID PushBeHelloResponse
	///  被打招呼通知
	/// </summary>
	public const int dataID = 15347;
	/// <summary>
	/// Set from the stream in toReadBytesFull, null when the stream held no object, and reset to
	/// null by toRelease.
	/// </summary>
	public RadarHistoryData radarHistoryDO;

	public PushBeHelloResponse()
	{
		_dataID = PushBeHelloResponse.dataID;
	}

	///<summary>
	/// 获取数据类名(自动生成)
	///</summary>
	public override string getDataClassName()
	{
		return "PushBeHelloResponse";
	}

	///<summary>
	/// 读取字节流(简版)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int len = stream.startReadObj();

		beHelloRestCount=stream.readInt();//int
		// The count is read before the history object, matching the wire layout; swapping them
		// would misparse both.
		var radarHistoryDO_1=stream.readDataFullNotNull();//BaseData
		if(radarHistoryDO_1 != null)
		{
			// A non-matching type is converted: a new RadarHistoryData is created,
			// throwTypeReadError is called unless the read type is an ancestor of
			// RadarHistoryData, and the fields are carried over through shadowCopy.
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
		stream.endReadObj(len);
	}

	///<summary>
	/// 写到数据流(用于根据dataString)
	///</summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("beHelloRestCount");
		writer.sb.Append(':');
		writer.sb.Append(beHelloRestCount);//int
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("radarHistoryDO");
		writer.sb.Append(':');
		// A missing record prints as RadarHistoryData=null right after the field label.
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
		RadarActivityManager.Instance.OnReceiveGreeting(radarHistoryDO,beHelloRestCount);
	}

	///<summary>
	/// 释放
	///</summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		beHelloRestCount=0;
		radarHistoryDO=null;
	}
}
