/*
 * Decodes a refresh of the player's radar state as one RadarData object and hands it to
 * RadarActivityManager.Instance.OnRefreshPlayerRadarData on execute.
 */
using ShineEngine;

/// <summary>
///  刷新雷达信息
/// </summary>
public class RefreshRadarInfoResponse : HGameResponse
{
	/// <summary>
	/// 协议ID RefreshRadarInfoResponse
	///  刷新雷达信息
	/// </summary>
	public const int dataID = 15405;
	/// <summary>
	/// Null when the stream held no object; the handler receives whatever ends up here, including
	/// null.
	/// </summary>
	public RadarData radarDO;

	public RefreshRadarInfoResponse()
	{
		_dataID = RefreshRadarInfoResponse.dataID;
	}

	///<summary>
	/// 获取数据类名(自动生成)
	///</summary>
	public override string getDataClassName()
	{
		return "RefreshRadarInfoResponse";
	}

	///<summary>
	/// 读取字节流(简版)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int len = stream.startReadObj();

		// The object is read between startReadObj and endReadObj, and the len returned by the
		// first call is passed to the second to close the object's read.
		var radarDO_1=stream.readDataFullNotNull();//BaseData
		if(radarDO_1 != null)
		{
			// A matching object is kept as is. Any other type yields a fresh RadarData, with
			// throwTypeReadError called unless the read type is an ancestor of RadarData, and is
			// then filled via shadowCopy.
			if(radarDO_1 is RadarData)
			{
				this.radarDO=(RadarData)radarDO_1;
			}
			else
			{
				this.radarDO=new RadarData();

				if(!radarDO_1.GetType().IsAssignableFrom(typeof(RadarData)))
				{
					stream.throwTypeReadError(typeof(RadarData),radarDO_1.GetType());
				}

				this.radarDO.shadowCopy(radarDO_1);
			}
		}
		else
		{
			this.radarDO=null;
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
		writer.sb.Append("radarDO");
		writer.sb.Append(':');
		if(this.radarDO!=null)
		{
			this.radarDO.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("RadarData=null");
		}
		writer.writeEnter();
	}

	///<summary>
	/// 推送数据(收到协议后的处理,自动生成)
	///</summary>
	protected override void execute()
	{
		RadarActivityManager.Instance.OnRefreshPlayerRadarData(radarDO);
	}

	///<summary>
	/// 释放
	///</summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		radarDO=null;
	}
}
