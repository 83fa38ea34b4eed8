/*
 * Carries a function ID and one DynamicActivityTimeOneData as offline client work data, on top of
 * whatever its ClientOfflineWorkData base holds. Each read, write, copy, compare, print, default
 * and release override calls the base version first, so base fields come before functionID and
 * data in the stream, in copies and in comparisons. The nested data object is written through its
 * own full or simple data encoding rather than field by field.
 */
using System;
using ShineEngine;

/// <summary>
/// 打开动态活动框架
/// </summary>
public class OpenDynamicActivityCWData:ClientOfflineWorkData
{
	public new const int dataID=6398;

	/** 按钮ID */
	public int functionID;

	/** 开启数据 */
	public DynamicActivityTimeOneData data;

	public OpenDynamicActivityCWData()
	{
		_dataID=6398;
	}

	public override String getDataClassName() {return "OpenDynamicActivityCWData";}

	///<summary>
	///读开头(完整版)
	///</summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off1=stream.startReadObj();
		
		functionID=stream.readInt();
		
		// The nested object is read polymorphically and may come back as another BaseData type.
		BaseData _tempVar4=stream.readDataFullNotNull();
		
		if(_tempVar4!=null)
		{
			// An instance of the expected type, or of a subclass, is used as is.
			if(_tempVar4 is DynamicActivityTimeOneData)
				data=(DynamicActivityTimeOneData)_tempVar4;
			else
			{
				data=new DynamicActivityTimeOneData();
				
				// Otherwise the read object's type must be a base of DynamicActivityTimeOneData,
				// in which case a fresh instance is filled by shallow copy from it; an unrelated
				// type goes to throwTypeReadError.
				if(!(_tempVar4).GetType().IsAssignableFrom(typeof(DynamicActivityTimeOneData)))
				{
					stream.throwTypeReadError(typeof(DynamicActivityTimeOneData),(_tempVar4).GetType());
				}
				
				data.shadowCopy(_tempVar4);
			}
		}
		else
		{
			data=null;
		}
		
		stream.endReadObj(_off1);
	}
	
	///<summary>
	///写开头(完整版)
	///</summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _off1=stream.startWriteObj();
		
		stream.writeInt(functionID);
		
		if(data!=null)
		{
			stream.writeDataFullNotNull(data);
		}
		else
		{
			nullObjError("data");
		}
		
		stream.endWriteObj(_off1);
	}
	
	///<summary>
	///读开头(简版)
	///</summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		
		functionID=stream.readInt();
		
		// The simple read casts directly, so a non-null object of another type raises an
		// InvalidCastException here.
		data=(DynamicActivityTimeOneData)stream.readDataSimpleNotNull();
	}
	
	///<summary>
	///写开头(简版)
	///</summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		
		stream.writeInt(functionID);
		
		if(data!=null)
		{
			stream.writeDataSimpleNotNull(data);
		}
		else
		{
			nullObjError("data");
		}
	}
	
	///<summary>
	///复制(潜拷贝)(数据必须是同类型，下同)(不虚调父类)
	///</summary>
	protected override void toShadowCopy(BaseData data)
	{
		// The parameter shares the field's name, which is why the field is reached through
		// this.data.
		base.toShadowCopy(data);
		
		if(!(data is OpenDynamicActivityCWData))
			return;
		
		OpenDynamicActivityCWData mData=(OpenDynamicActivityCWData)data;
		
		functionID=mData.functionID;
		
		this.data=mData.data;
	}
	
	///<summary>
	///复制(深拷贝)(不虚调父类)
	///</summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		
		if(!(data is OpenDynamicActivityCWData))
			return;
		
		OpenDynamicActivityCWData mData=(OpenDynamicActivityCWData)data;
		
		functionID=mData.functionID;
		
		if(mData.data!=null)
		{
			// Deep copy clones the nested object so the two records do not share it.
			this.data=(DynamicActivityTimeOneData)mData.data.clone();
		}
		else
		{
			this.data=null;
			nullObjError("data");
		}
	}
	
	///<summary>
	///数据是否相等
	///</summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		
		OpenDynamicActivityCWData mData=(OpenDynamicActivityCWData)data;
		
		if(functionID!=mData.functionID)
			return false;
		
		if(mData.data!=null)
		{
			if(this.data==null)
				return false;
			
			// Nested objects are compared by content through dataEquals, not by reference.
			if(!this.data.dataEquals(mData.data))
				return false;
		}
		else if(this.data!=null)
			return false;
		
		return true;
	}
	
	///<summary>
	///输出数据结构(ds:为了显示时瘦身，过滤了一些属性的显示:ds，pe，nd)
	///</summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("functionID");
		
		writer.sb.Append(':');
		
		writer.sb.Append(functionID);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("data");
		writer.sb.Append(':');
		if(data!=null)
		{
			data.writeDataString(writer);
		}
		else
			writer.sb.Append("DynamicActivityTimeOneData=null");
		writer.writeEnter();
	}
	
	///<summary>
	///初始化初值
	///</summary>
	public override void initDefault()
	{
		base.initDefault();
		
		// The default nested object is created and given its own defaults so a fresh record can be
		// written without the null-field error.
		data=new DynamicActivityTimeOneData();
		data.initDefault();
	}
	
	///<summary>
	///回池
	///</summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		functionID=0;
		
		data=null;
	}
}
