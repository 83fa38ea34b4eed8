/*
 * Extends the ranking entry with a role display object, so one record carries place, score and
 * shown role data together. Every read, write, copy, compare, dump and release first runs the
 * RankData step and then handles showData, which keeps the parent's fields ahead of this one in
 * the byte stream. showData is expected to be non-null when the record is written or deep-copied,
 * and initDefault supplies a fresh one.
 */
using ShineEngine;

/// <summary>
/// 角色排行数据
/// </summary>
public class PlayerRankData:RankData
{
	/// <summary>
	/// 角色外显
	/// </summary>
	public RoleShowData showData;

	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=2064;

	public PlayerRankData()
	{
		// Replaces the id that the RankData constructor set, since that constructor runs first.
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "PlayerRankData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		{
			// A RoleShowData or subclass is kept as read. An object whose type is a base of
			// RoleShowData is shadow-copied into a new RoleShowData. Any other type goes to
			// throwTypeReadError before that copy.
			BaseData showData_b=stream.readDataFullNotNull();
			if(showData_b!=null)
			{
				if(showData_b is RoleShowData)
				{
					showData=(RoleShowData)showData_b;
				}
				else
				{
					showData=new RoleShowData();
					if(!showData_b.GetType().IsAssignableFrom(typeof(RoleShowData)))
					{
						stream.throwTypeReadError(typeof(RoleShowData),showData_b.GetType());
					}
					showData.shadowCopy(showData_b);
				}
			}
			else
			{
				showData=null;
			}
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

		// A null showData is not written; nullObjError is called, and the object section is still
		// closed.
		if(showData!=null)
		{
			stream.writeDataFullNotNull(showData);
		}
		else
		{
			nullObjError("showData");
		}

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);

		// The cast throws InvalidCastException if the stream yields an object that is not a
		// RoleShowData.
		showData=(RoleShowData)stream.readDataSimpleNotNull();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);

		if(showData!=null)
		{
			stream.writeDataSimpleNotNull(showData);
		}
		else
		{
			nullObjError("showData");
		}
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);

		if(!(data is PlayerRankData))
			return;

		PlayerRankData mData=(PlayerRankData)data;

		// Shares the same RoleShowData instance with the source, so later changes to it show in
		// both records.
		showData=mData.showData;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);

		if(!(data is PlayerRankData))
			return;

		PlayerRankData mData=(PlayerRankData)data;

		if(mData.showData!=null)
		{
			showData=(RoleShowData)mData.showData.clone();
		}
		else
		{
			showData=null;
			nullObjError("showData");
		}
	}

	/// <summary>
	/// 是否数据一致
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;

		PlayerRankData mData=(PlayerRankData)data;

		if(mData.showData!=null)
		{
			if(showData==null)
				return false;
			if(!showData.dataEquals(mData.showData))
				return false;
		}
		else if(showData!=null)
			return false;

		return true;
	}

	/// <summary>
	/// 转文本输出
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);

		writer.writeTabs();
		writer.sb.Append("showData");
		writer.sb.Append(':');
		if(showData!=null)
		{
			showData.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("RoleShowData=null");
		}
		writer.writeEnter();
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		base.initDefault();

		showData=new RoleShowData();
		showData.initDefault();
	}

	/// <summary>
	/// 回池
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);

		showData=null;
	}
}
