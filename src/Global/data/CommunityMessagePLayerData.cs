/*
 * Adds the sender's RoleSocialData to the base message and is the parent of three player message
 * kinds. The nested object is written as a full or simple sub-object and must not be null when
 * writing: a null roleSocial goes to nullObjError instead of the stream. toShadowCopy shares the
 * same RoleSocialData instance, while toCopy gives this object its own clone.
 */
using ShineEngine;

/// <summary>
/// 玩家发的社团消息(数据ID代码里看不到, 取未用的5616)
/// </summary>
public class CommunityMessagePLayerData:CommunityMessageBaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public new const int dataID=5616;
	
	/// <summary>
	/// 发送者的社交数据
	/// </summary>
	public RoleSocialData roleSocial;
	
	public CommunityMessagePLayerData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "CommunityMessagePLayerData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		
		int _off=stream.startReadObj();
		
		{
			// If the decoded object is not a RoleSocialData, a fresh RoleSocialData is created.
			// When the read type is not a base type of RoleSocialData, throwTypeReadError reports
			// the mismatch. The read object's fields are then shadow-copied into the new instance.
			BaseData _fObj=stream.readDataFullNotNull();
			
			if(_fObj!=null)
			{
				if(_fObj is RoleSocialData)
				{
					roleSocial=(RoleSocialData)_fObj;
				}
				else
				{
					roleSocial=new RoleSocialData();
					if(!_fObj.GetType().IsAssignableFrom(typeof(RoleSocialData)))
						stream.throwTypeReadError(typeof(RoleSocialData),_fObj.GetType());
					roleSocial.shadowCopy(_fObj);
				}
			}
			else
			{
				roleSocial=null;
			}
		}
		
		stream.endReadObj(_off);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		
		int _off=stream.startWriteObj();
		
		if(roleSocial!=null)
		{
			stream.writeDataFullNotNull(roleSocial);
		}
		else
		{
			nullObjError("roleSocial");
		}
		
		stream.endWriteObj(_off);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		
		// The simple form has no frame or type handling here, so the cast assumes the stream holds
		// a RoleSocialData at this point.
		roleSocial=(RoleSocialData)stream.readDataSimpleNotNull();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		
		if(roleSocial!=null)
		{
			stream.writeDataSimpleNotNull(roleSocial);
		}
		else
		{
			nullObjError("roleSocial");
		}
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		base.toShadowCopy(data);
		
		if(!(data is CommunityMessagePLayerData))
			return;
		
		CommunityMessagePLayerData mData=(CommunityMessagePLayerData)data;
		
		roleSocial=mData.roleSocial;
	}
	
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		
		if(!(data is CommunityMessagePLayerData))
			return;
		
		CommunityMessagePLayerData mData=(CommunityMessagePLayerData)data;
		
		if(mData.roleSocial!=null)
		{
			roleSocial=(RoleSocialData)mData.roleSocial.clone();
		}
		else
		{
			roleSocial=null;
			nullObjError("roleSocial");
		}
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
			return false;
		
		CommunityMessagePLayerData mData=(CommunityMessagePLayerData)data;
		
		if(mData.roleSocial!=null)
		{
			// Both null counts as equal, and one null with one set counts as different. Otherwise
			// the nested objects are compared with dataEquals.
			if(roleSocial==null || !roleSocial.dataEquals(mData.roleSocial))
				return false;
		}
		else if(roleSocial!=null)
		{
			return false;
		}
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		
		writer.writeTabs();
		writer.sb.Append("roleSocial");
		writer.sb.Append(':');
		if(roleSocial!=null)
		{
			roleSocial.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("RoleSocialData=null");
		}
		writer.writeEnter();
	}
	
	/// <summary>
	/// 设置数据初值
	/// </summary>
	public override void initDefault()
	{
		// A freshly defaulted message gets a ready RoleSocialData, so it can be written without
		// reaching nullObjError.
		base.initDefault();
		
		roleSocial=new RoleSocialData();
		roleSocial.initDefault();
	}
	
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		
		roleSocial=null;
	}
}
