/*
 * Adds a geo location and a join time to RoleSocialData and implements the same data-framework
 * hooks, each calling the base version first. geo is treated as required: both writers call
 * nullObjError when it is null, and initDefault creates one so a fresh instance can be written.
 * Copying differs by depth: toShadowCopy shares the source's GeoData, while toCopy clones it.
 */
using ShineEngine;


public class HShakeRoleSocialData:RoleSocialData
{
	public new const int dataID=6191;

	/// <summary>
	/// 地理位置
	/// </summary>
	public GeoData geo;

	/// <summary>
	/// 加入时间
	/// </summary>
	public long joinTime;

	public HShakeRoleSocialData()
	{
		_dataID=dataID;
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "HShakeRoleSocialData";
	}
	
	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		int len=stream.startReadObj();
		
		// The full read may yield an object whose runtime type is not exactly GeoData. Such an
		// object is accepted only when GeoData derives from its type; its fields are then
		// shallow-copied into a new GeoData. Otherwise throwTypeReadError is called.
		BaseData p0=stream.readDataFullNotNull();
		if(p0!=null)
		{
			if(p0 is GeoData)
			{
				geo=(GeoData)p0;
			}
			else
			{
				geo=new GeoData();
				if(!p0.GetType().IsAssignableFrom(typeof(GeoData)))
				stream.throwTypeReadError(typeof(GeoData),p0.GetType());
				geo.shadowCopy(p0);
			}
		}
		else
		{
			geo=null;
		}
		joinTime=stream.readLong();
		stream.endReadObj(len);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int pos=stream.startWriteObj();
		if(geo!=null)
		{
			stream.writeDataFullNotNull(geo);
		}
		else
		{
			nullObjError("geo");
		}
		stream.writeLong(joinTime);
		stream.endWriteObj(pos);
	}
	
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		// The simple read casts directly, so the stored object must be a GeoData or a subclass of
		// it. Any other type throws InvalidCastException here.
		geo=(GeoData)stream.readDataSimpleNotNull();
		joinTime=stream.readLong();
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		if(geo!=null)
		{
			stream.writeDataSimpleNotNull(geo);
		}
		else
		{
			nullObjError("geo");
		}
		stream.writeLong(joinTime);
	}
	
	/// <summary>
	/// 复制数据(常规浅拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		
		if(!(data is HShakeRoleSocialData))
			return;
		
		HShakeRoleSocialData mData=(HShakeRoleSocialData)data;
		// Both instances now share one GeoData, so a change made through either one is seen by
		// both.
		geo=mData.geo;
		joinTime=mData.joinTime;
	}
	
	/// <summary>
	/// 复制数据(复杂深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		
		if(!(data is HShakeRoleSocialData))
			return;
		
		HShakeRoleSocialData mData=(HShakeRoleSocialData)data;
		if(mData.geo!=null)
		{
			// clone gives this instance its own GeoData, so later changes to the source's location
			// do not reach this copy.
			geo=(GeoData)mData.geo.clone();
		}
		else
		{
			geo=null;
			nullObjError("geo");
		}
		joinTime=mData.joinTime;
	}
	
	/// <summary>
	/// 数据是否相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
		return false;
		
		HShakeRoleSocialData mData=(HShakeRoleSocialData)data;
		
		// A null geo equals only a null geo; when both are present, GeoData.dataEquals decides.
		if(mData.geo!=null)
		{
			if(geo==null)
				return false;
			if(!geo.dataEquals(mData.geo))
				return false;
		}
		else if(geo!=null)
		{
			return false;
		}
		if(joinTime!=mData.joinTime)
			return false;
		return true;
	}
	
	/// <summary>
	/// 转换数据组(write data's param toString)
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		writer.writeTabs();
		writer.sb.Append("geo");
		writer.sb.Append(':');
		if(geo!=null)
		{
			geo.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("GeoData=null");
		}
		writer.writeEnter();
		writer.writeTabs();
		writer.sb.Append("joinTime");
		writer.sb.Append(':');
		writer.sb.Append(joinTime);
		writer.writeEnter();
	}
	
	/// <summary>
	/// 初始化初值
	/// </summary>
	public override void initDefault()
	{
		base.initDefault();
		geo=new GeoData();
		geo.initDefault();
	}

	/// <summary>
	/// 回归对象池
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// geo is dropped rather than reset, so a reused instance needs initDefault or a read
		// before it is written again.
		geo=null;
		joinTime=0;
	}
}
