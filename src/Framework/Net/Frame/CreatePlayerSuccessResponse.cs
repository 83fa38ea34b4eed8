/*
 * Response with message ID 1202 holding an optional PlayerLoginData. Both byte forms write a
 * boolean presence flag followed, when it is true, by the nested data, and reading rejects any
 * nested type other than PlayerLoginData. Running it hands the data, possibly null, to
 * GameC.main.onCreatePlayerSuccess.
 */
using System;
using ShineEngine;

/// <summary>
/// 创建角色成功
/// </summary>
public class CreatePlayerSuccessResponse:GameResponse
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=1202;

	/// <summary>
	/// 角色登录数据
	/// </summary>
	public PlayerLoginData data;

	public CreatePlayerSuccessResponse()
	{
		_dataID=dataID;
	}

	public override string getDataClassName()
	{
		return "CreatePlayerSuccessResponse";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		// The flag says whether a nested object follows; false leaves data null without reading
		// further.
		if(stream.readBoolean())
		{
			BaseData dataT=stream.readDataFullNotNull();
			// The nested object's type comes from the stream, so it is checked here; any type
			// other than PlayerLoginData goes to throwTypeReadError.
			if(dataT!=null && !(dataT is PlayerLoginData))
			{
				stream.throwTypeReadError(typeof(PlayerLoginData),dataT.GetType());
			}
			data=(PlayerLoginData)dataT;
		}
		else
		{
			data=null;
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

		// Null data is written as a single false flag, which the reader turns back into null.
		if(data!=null)
		{
			stream.writeBoolean(true);
			stream.writeDataFullNotNull(data);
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

		if(stream.readBoolean())
		{
			// The simple form uses the same presence flag and type check, with the simple nested
			// reader.
			BaseData dataT=stream.readDataSimpleNotNull();
			if(dataT!=null && !(dataT is PlayerLoginData))
			{
				stream.throwTypeReadError(typeof(PlayerLoginData),dataT.GetType());
			}
			data=(PlayerLoginData)dataT;
		}
		else
		{
			data=null;
		}
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		if(data!=null)
		{
			stream.writeBoolean(true);
			stream.writeDataSimpleNotNull(data);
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

		if(!(data is CreatePlayerSuccessResponse))
			return;

		CreatePlayerSuccessResponse mData=(CreatePlayerSuccessResponse)data;

		data=mData.data;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);

		if(!(data is CreatePlayerSuccessResponse))
			return;

		CreatePlayerSuccessResponse mData=(CreatePlayerSuccessResponse)data;

		data=mData.data!=null ? (PlayerLoginData)mData.data.clone() : null;
	}

	/// <summary>
	/// 是否数据相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;

		CreatePlayerSuccessResponse mData=(CreatePlayerSuccessResponse)data;

		if(data!=null ? !data.dataEquals(mData.data) : mData.data!=null)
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
		writer.sb.Append("data");
		writer.sb.Append(':');
		if(data!=null)
		{
			data.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("PlayerLoginData=null");
		}
		writer.writeEnter();
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		// Nothing to set: data is left as it is, null on a new instance.
		base.initDefault();

	}

	/// <summary>
	/// 回收
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		// The nested data is released into the same pool and cleared, so a pooled response does
		// not keep the login data alive.
		if(data!=null)
		{
			data.release(pool);
			data=null;
		}
	}

	protected override void execute()
	{
		// BaseResponse.run calls this on the main thread and logs any exception it throws.
		GameC.main.onCreatePlayerSuccess(data);
	}
}
