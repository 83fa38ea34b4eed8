/*
 * Holds a DateData, two long time fields, an int gmType and a KeepSaveData, and implements the
 * BaseData hooks that serialize, copy, compare, print, default and reset them. The two nested
 * objects travel as child data around the numeric fields, in the fixed order createDate,
 * nextDailyTime, logoutDate, gmType, keepSave, which all four stream methods must keep. Deep
 * copies clone both nested objects, shadow copies share them, and initDefault builds both and
 * gives them their defaults.
 */
using ShineEngine;

/// <summary>
/// 系统部件数据
/// </summary>
public class SystemPartData:BaseData
{
	/// <summary>
	/// 角色创建时间
	/// </summary>
	public DateData createDate;

	/// <summary>
	/// 下个每日刷新时间点(毫秒)
	/// </summary>
	public long nextDailyTime;

	/// <summary>
	/// 上次登出时间(毫秒)
	/// </summary>
	public long logoutDate;

	/// <summary>
	/// GM类型
	/// </summary>
	public int gmType;

	/// <summary>
	/// 保存的键值数据
	/// </summary>
	public KeepSaveData keepSave;

	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=2010;

	public SystemPartData()
	{
		_dataID=dataID;
	}

	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "SystemPartData";
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off=stream.startReadObj();

		{
			// A read object that is already a DateData is used as it is. Any other type gets a new
			// DateData, an IsAssignableFrom check reported through stream.throwTypeReadError, and
			// then a shadow copy of its fields. keepSave below follows the same steps with
			// KeepSaveData.
			BaseData createDate_b=stream.readDataFullNotNull();
			if(createDate_b!=null)
			{
				if(createDate_b is DateData)
				{
					createDate=(DateData)createDate_b;
				}
				else
				{
					createDate=new DateData();
					if(!createDate_b.GetType().IsAssignableFrom(typeof(DateData)))
					{
						stream.throwTypeReadError(typeof(DateData),createDate_b.GetType());
					}
					createDate.shadowCopy(createDate_b);
				}
			}
			else
			{
				createDate=null;
			}
		}
		nextDailyTime=stream.readLong();
		logoutDate=stream.readLong();
		gmType=stream.readInt();
		{
			BaseData keepSave_b=stream.readDataFullNotNull();
			if(keepSave_b!=null)
			{
				if(keepSave_b is KeepSaveData)
				{
					keepSave=(KeepSaveData)keepSave_b;
				}
				else
				{
					keepSave=new KeepSaveData();
					if(!keepSave_b.GetType().IsAssignableFrom(typeof(KeepSaveData)))
					{
						stream.throwTypeReadError(typeof(KeepSaveData),keepSave_b.GetType());
					}
					keepSave.shadowCopy(keepSave_b);
				}
			}
			else
			{
				keepSave=null;
			}
		}

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off=stream.startWriteObj();

		// Both nested objects go through writeDataFullNotNull. When either one is null, its field
		// name goes to nullObjError instead.
		if(createDate!=null)
		{
			stream.writeDataFullNotNull(createDate);
		}
		else
		{
			nullObjError("createDate");
		}
		stream.writeLong(nextDailyTime);
		stream.writeLong(logoutDate);
		stream.writeInt(gmType);
		if(keepSave!=null)
		{
			stream.writeDataFullNotNull(keepSave);
		}
		else
		{
			nullObjError("keepSave");
		}

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		// The simple form casts the nested objects directly, with no conversion step, and keeps
		// the same field order as toWriteBytesSimple.
		createDate=(DateData)stream.readDataSimpleNotNull();
		nextDailyTime=stream.readLong();
		logoutDate=stream.readLong();
		gmType=stream.readInt();
		keepSave=(KeepSaveData)stream.readDataSimpleNotNull();
	}

	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(createDate!=null)
		{
			stream.writeDataSimpleNotNull(createDate);
		}
		else
		{
			nullObjError("createDate");
		}
		stream.writeLong(nextDailyTime);
		stream.writeLong(logoutDate);
		stream.writeInt(gmType);
		if(keepSave!=null)
		{
			stream.writeDataSimpleNotNull(keepSave);
		}
		else
		{
			nullObjError("keepSave");
		}
	}

	/// <summary>
	/// 复制(潜拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is SystemPartData))
			return;

		SystemPartData mData=(SystemPartData)data;

		// Both nested objects are shared by reference, so changing createDate or keepSave through
		// one instance changes it for the other.
		createDate=mData.createDate;
		nextDailyTime=mData.nextDailyTime;
		logoutDate=mData.logoutDate;
		gmType=mData.gmType;
		keepSave=mData.keepSave;
	}

	/// <summary>
	/// 复制(深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		if(!(data is SystemPartData))
			return;

		SystemPartData mData=(SystemPartData)data;

		// Clones each nested object, so this instance owns its own DateData and KeepSaveData. A
		// null source leaves the field null and passes its name to nullObjError.
		if(mData.createDate!=null)
		{
			createDate=(DateData)mData.createDate.clone();
		}
		else
		{
			createDate=null;
			nullObjError("createDate");
		}
		nextDailyTime=mData.nextDailyTime;
		logoutDate=mData.logoutDate;
		gmType=mData.gmType;
		if(mData.keepSave!=null)
		{
			keepSave=(KeepSaveData)mData.keepSave.clone();
		}
		else
		{
			keepSave=null;
			nullObjError("keepSave");
		}
	}

	/// <summary>
	/// 是否数据一致
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		SystemPartData mData=(SystemPartData)data;

		// Nested objects are compared through their own dataEquals, and null matches only null.
		// The three numeric fields must then be equal as well.
		if(mData.createDate!=null)
		{
			if(createDate==null)
				return false;
			if(!createDate.dataEquals(mData.createDate))
				return false;
		}
		else if(createDate!=null)
			return false;
		if(nextDailyTime!=mData.nextDailyTime)
			return false;
		if(logoutDate!=mData.logoutDate)
			return false;
		if(gmType!=mData.gmType)
			return false;
		if(mData.keepSave!=null)
		{
			if(keepSave==null)
				return false;
			if(!keepSave.dataEquals(mData.keepSave))
				return false;
		}
		else if(keepSave!=null)
			return false;

		return true;
	}

	/// <summary>
	/// 转文本输出
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		// Nested objects print themselves inline after the field name, or print as DateData=null
		// and KeepSaveData=null when missing.
		writer.writeTabs();
		writer.sb.Append("createDate");
		writer.sb.Append(':');
		if(createDate!=null)
		{
			createDate.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("DateData=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("nextDailyTime");
		writer.sb.Append(':');
		writer.sb.Append(nextDailyTime);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("logoutDate");
		writer.sb.Append(':');
		writer.sb.Append(logoutDate);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("gmType");
		writer.sb.Append(':');
		writer.sb.Append(gmType);
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("keepSave");
		writer.sb.Append(':');
		if(keepSave!=null)
		{
			keepSave.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("KeepSaveData=null");
		}
		writer.writeEnter();
	}

	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		// Builds each nested object and gives it its own defaults, so a new instance writes
		// through the non-null branches. The numeric fields are left as they are.
		createDate=new DateData();
		createDate.initDefault();
		keepSave=new KeepSaveData();
		keepSave.initDefault();
	}

	/// <summary>
	/// 回池
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		// Resets every field to zero or null so a pooled instance carries nothing over from its
		// last use.
		createDate=null;
		nextDailyTime=0L;
		logoutDate=0L;
		gmType=0;
		keepSave=null;
	}
}
