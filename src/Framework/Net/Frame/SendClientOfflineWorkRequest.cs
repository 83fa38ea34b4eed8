/*
 * Request carrying a list of offline work items to the game server. The list is one optional
 * nested object, written as a presence flag and then the data, inside an object block in the full
 * form. create stores the given list by reference and copyData swaps it for a clone. toRelease
 * returns whichever list the request holds to the pool, so the request treats works as its own.
 */
using System;
using ShineEngine;

/// <summary>
/// 发送离线事务组(服务器按序号执行并确认)
/// </summary>
public class SendClientOfflineWorkRequest:GameRequest
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=1104;

	/// <summary>
	/// 事务组
	/// </summary>
	public ClientOfflineWorkListData works;

	public SendClientOfflineWorkRequest()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "SendClientOfflineWorkRequest";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		// A false flag means no list was sent, and works becomes null.
		if(stream.readBoolean())
		{
			BaseData worksT=stream.readDataFullNotNull();
			// Any nested type other than ClientOfflineWorkListData is reported through
			// throwTypeReadError.
			if(worksT!=null && !(worksT is ClientOfflineWorkListData))
			{
				stream.throwTypeReadError(typeof(ClientOfflineWorkListData),worksT.GetType());
			}
			works=(ClientOfflineWorkListData)worksT;
		}
		else
		{
			works=null;
		}

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		// The flag comes before the data so the reader knows whether a list follows.
		if(works!=null)
		{
			stream.writeBoolean(true);
			stream.writeDataFullNotNull(works);
		}
		else
		{
			stream.writeBoolean(false);
		}

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		// Same layout as the full read, minus the object block.
		if(stream.readBoolean())
		{
			BaseData worksT=stream.readDataSimpleNotNull();
			if(worksT!=null && !(worksT is ClientOfflineWorkListData))
			{
				stream.throwTypeReadError(typeof(ClientOfflineWorkListData),worksT.GetType());
			}
			works=(ClientOfflineWorkListData)worksT;
		}
		else
		{
			works=null;
		}
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		if(works!=null)
		{
			stream.writeBoolean(true);
			stream.writeDataSimpleNotNull(works);
		}
		else
		{
			stream.writeBoolean(false);
		}
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);

		if(!(data is SendClientOfflineWorkRequest))
			return;

		SendClientOfflineWorkRequest mData=(SendClientOfflineWorkRequest)data;

		// A shallow copy shares the very same list object with the source.
		works=mData.works;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);

		if(!(data is SendClientOfflineWorkRequest))
			return;

		SendClientOfflineWorkRequest mData=(SendClientOfflineWorkRequest)data;

		// A deep copy clones the list, so the two requests can be changed or released separately.
		works=mData.works!=null ? (ClientOfflineWorkListData)mData.works.clone() : null;
	}

	/// <summary>
	/// 是否数据相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;

		SendClientOfflineWorkRequest mData=(SendClientOfflineWorkRequest)data;

		// Equal when both lists are null or works.dataEquals matches. One null and one set counts
		// as different.
		if(works!=null ? !works.dataEquals(mData.works) : mData.works!=null)
			return false;

		return true;
	}

	/// <summary>
	/// 写入字符串
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("works");
		writer.sb.Append(':');
		if(works!=null)
		{
			works.writeDataString(writer);
		}
		else
		{
			// A placeholder keeps the log line readable when no list is present.
			writer.sb.Append("ClientOfflineWorkListData=null");
		}
		writer.writeEnter();
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		base.initDefault();

	}

	/// <summary>
	/// 回收
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		if(works!=null)
		{
			// Releasing the request also releases its list, then clears the reference.
			works.release(pool);
			works=null;
		}
	}

	/// <summary>
	/// 构造
	/// </summary>
	public static SendClientOfflineWorkRequest create(ClientOfflineWorkListData works)
	{
		SendClientOfflineWorkRequest re=new SendClientOfflineWorkRequest();
		// Stores the caller's list itself, not a copy.
		re.works=works;
		return re;
	}

	protected override void copyData()
	{
		base.copyData();

		if(works!=null)
		{
			// Replaces the reference with a clone, so later edits to the caller's list no longer
			// reach this request.
			works=(ClientOfflineWorkListData)works.clone();
		}
	}
}
