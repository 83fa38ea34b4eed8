/*
 * Holds the short form of a community shown in a list: id, name, member count and badge. Both wire
 * forms write id, name and count, then the badge as a nested data object, and reading must follow
 * that same order. The badge must be set before writing, because a null badge is passed to
 * nullObjError rather than written; initDefault supplies a default badge for this. toShadowCopy
 * shares the badge with the source, toCopy clones it, and toRelease clears every field so a pooled
 * object starts empty.
 */
using ShineEngine;

/// <summary>
/// 社团简要信息(社团列表用; 数据ID代码里看不到, 取未用的5611)
/// </summary>
public class CommunitySimpleData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=5611;
	
	/// <summary>
	/// 社团id
	/// </summary>
	public long communityID;
	
	/// <summary>
	/// 社团名
	/// </summary>
	public string name;
	
	/// <summary>
	/// 当前人数
	/// </summary>
	public int curNum;
	
	/// <summary>
	/// 社团徽章
	/// </summary>
	public CommunityBadgeData communityBadge;
	
	public CommunitySimpleData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "CommunitySimpleData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off=stream.startReadObj();
		
		communityID=stream.readLong();
		
		name=stream.readUTF();
		
		curNum=stream.readInt();
		
		{
			// A decoded object of another type becomes a new CommunityBadgeData filled by shadow
			// copy. throwTypeReadError is called first unless that type is a base type of
			// CommunityBadgeData.
			BaseData _fObj=stream.readDataFullNotNull();
			
			if(_fObj!=null)
			{
				if(_fObj is CommunityBadgeData)
				{
					communityBadge=(CommunityBadgeData)_fObj;
				}
				else
				{
					communityBadge=new CommunityBadgeData();
					if(!_fObj.GetType().IsAssignableFrom(typeof(CommunityBadgeData)))
						stream.throwTypeReadError(typeof(CommunityBadgeData),_fObj.GetType());
					communityBadge.shadowCopy(_fObj);
				}
			}
			else
			{
				communityBadge=null;
			}
		}
		
		stream.endReadObj(_off);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off=stream.startWriteObj();
		
		stream.writeLong(communityID);
		
		stream.writeUTF(name);
		
		stream.writeInt(curNum);
		
		if(communityBadge!=null)
		{
			stream.writeDataFullNotNull(communityBadge);
		}
		else
		{
			nullObjError("communityBadge");
		}
		
		stream.endWriteObj(_off);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		communityID=stream.readLong();
		
		name=stream.readUTF();
		
		curNum=stream.readInt();
		
		// The simple read casts directly without the conversion the full read does, so a decoded
		// object of another type raises InvalidCastException here.
		communityBadge=(CommunityBadgeData)stream.readDataSimpleNotNull();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeLong(communityID);
		
		stream.writeUTF(name);
		
		stream.writeInt(curNum);
		
		if(communityBadge!=null)
		{
			stream.writeDataSimpleNotNull(communityBadge);
		}
		else
		{
			nullObjError("communityBadge");
		}
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is CommunitySimpleData))
			return;
		
		CommunitySimpleData mData=(CommunitySimpleData)data;
		
		communityID=mData.communityID;
		name=mData.name;
		curNum=mData.curNum;
		// Only the reference is copied, so changing the badge through either object changes it for
		// both.
		communityBadge=mData.communityBadge;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is CommunitySimpleData))
			return;
		
		CommunitySimpleData mData=(CommunitySimpleData)data;
		
		communityID=mData.communityID;
		
		name=mData.name;
		
		curNum=mData.curNum;
		
		// A missing source badge sets this badge to null and calls nullObjError, instead of
		// keeping the old badge.
		if(mData.communityBadge!=null)
		{
			communityBadge=(CommunityBadgeData)mData.communityBadge.clone();
		}
		else
		{
			communityBadge=null;
			nullObjError("communityBadge");
		}
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		CommunitySimpleData mData=(CommunitySimpleData)data;
		
		if(communityID!=mData.communityID)
			return false;
		
		if(name!=mData.name)
			return false;
		
		if(curNum!=mData.curNum)
			return false;
		
		if(mData.communityBadge!=null)
		{
			if(communityBadge==null || !communityBadge.dataEquals(mData.communityBadge))
				return false;
		}
		else if(communityBadge!=null)
		{
			return false;
		}
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("communityID");
		writer.sb.Append(':');
		writer.sb.Append(communityID);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("name");
		writer.sb.Append(':');
		writer.sb.Append(name);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("curNum");
		writer.sb.Append(':');
		writer.sb.Append(curNum);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("communityBadge");
		writer.sb.Append(':');
		// The null case prints a fixed marker, so the dump still shows that the field exists.
		if(communityBadge!=null)
		{
			communityBadge.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("CommunityBadgeData=null");
		}
		writer.writeEnter();
	}
	
	/// <summary>
	/// 设置数据初值
	/// </summary>
	public override void initDefault()
	{
		// Only the badge is set here; id, name and count keep whatever values they already hold.
		communityBadge=new CommunityBadgeData();
		communityBadge.initDefault();
	}
	
	protected override void toRelease(DataPool pool)
	{
		communityID=0L;
		name=null;
		curNum=0;
		communityBadge=null;
	}
}
