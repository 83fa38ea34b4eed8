/*
 * Holds one community member record: a player id, two int fields and a nested RoleSocialData. It
 * provides the read, write, copy, compare, print and release steps for them. Both byte forms write
 * playerID, title, helpTimes and then socialData, and the readers take them back in that order.
 * socialData is required on write and is created by initDefault. toShadowCopy shares it with the
 * source, while toCopy clones it.
 */
using ShineEngine;

/// <summary>
/// 社团成员数据(数据ID代码里看不到, 取社团消息数据附近未用的5610)
/// </summary>
public class CommunityMemberData:BaseData
{
	/// <summary>
	/// 数据类型ID
	/// </summary>
	public const int dataID=5610;
	
	/// <summary>
	/// 玩家id
	/// </summary>
	public long playerID;
	
	/// <summary>
	/// 职位(1为社长)
	/// </summary>
	public int title;
	
	/// <summary>
	/// 帮助次数
	/// </summary>
	public int helpTimes;
	
	/// <summary>
	/// 社交数据(含展示数据)
	/// </summary>
	public RoleSocialData socialData;
	
	public CommunityMemberData()
	{
		_dataID=dataID;
	}
	
	public override string getDataClassName()
	{
		return "CommunityMemberData";
	}
	
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off=stream.startReadObj();
		
		playerID=stream.readLong();
		
		title=stream.readInt();
		
		helpTimes=stream.readInt();
		
		{
			// The result is kept if it is already RoleSocialData or a subclass. It is
			// shadow-copied into a new RoleSocialData if its type is a base of that class. Any
			// other type reaches throwTypeReadError.
			BaseData _fObj=stream.readDataFullNotNull();
			
			if(_fObj!=null)
			{
				if(_fObj is RoleSocialData)
				{
					socialData=(RoleSocialData)_fObj;
				}
				else
				{
					socialData=new RoleSocialData();
					if(!_fObj.GetType().IsAssignableFrom(typeof(RoleSocialData)))
						stream.throwTypeReadError(typeof(RoleSocialData),_fObj.GetType());
					socialData.shadowCopy(_fObj);
				}
			}
			else
			{
				socialData=null;
			}
		}
		
		stream.endReadObj(_off);
	}
	
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off=stream.startWriteObj();
		
		stream.writeLong(playerID);
		
		stream.writeInt(title);
		
		stream.writeInt(helpTimes);
		
		if(socialData!=null)
		{
			stream.writeDataFullNotNull(socialData);
		}
		else
		{
			// A null socialData writes nothing for that slot and calls nullObjError with the field
			// name.
			nullObjError("socialData");
		}
		
		stream.endWriteObj(_off);
	}
	
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		playerID=stream.readLong();
		
		title=stream.readInt();
		
		helpTimes=stream.readInt();
		
		// The simple form casts directly, so a different data type in the stream throws
		// InvalidCastException.
		socialData=(RoleSocialData)stream.readDataSimpleNotNull();
	}
	
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		stream.writeLong(playerID);
		
		stream.writeInt(title);
		
		stream.writeInt(helpTimes);
		
		if(socialData!=null)
		{
			stream.writeDataSimpleNotNull(socialData);
		}
		else
		{
			nullObjError("socialData");
		}
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is CommunityMemberData))
			return;
		
		CommunityMemberData mData=(CommunityMemberData)data;
		
		playerID=mData.playerID;
		title=mData.title;
		helpTimes=mData.helpTimes;
		// After a shadow copy, this member and the source hold the same RoleSocialData instance.
		socialData=mData.socialData;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is CommunityMemberData))
			return;
		
		CommunityMemberData mData=(CommunityMemberData)data;
		
		playerID=mData.playerID;
		
		title=mData.title;
		
		helpTimes=mData.helpTimes;
		
		if(mData.socialData!=null)
		{
			// clone gives this member its own RoleSocialData object instead of the source's
			// reference.
			socialData=(RoleSocialData)mData.socialData.clone();
		}
		else
		{
			socialData=null;
			nullObjError("socialData");
		}
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		// There is no type check, so data must be a CommunityMemberData or the cast throws
		// InvalidCastException.
		CommunityMemberData mData=(CommunityMemberData)data;
		
		if(playerID!=mData.playerID)
			return false;
		
		if(title!=mData.title)
			return false;
		
		if(helpTimes!=mData.helpTimes)
			return false;
		
		// socialData counts as equal when both sides are null or when dataEquals holds; a null on
		// one side only returns false.
		if(mData.socialData!=null)
		{
			if(socialData==null || !socialData.dataEquals(mData.socialData))
				return false;
		}
		else if(socialData!=null)
		{
			return false;
		}
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs();
		writer.sb.Append("playerID");
		writer.sb.Append(':');
		writer.sb.Append(playerID);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("title");
		writer.sb.Append(':');
		writer.sb.Append(title);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("helpTimes");
		writer.sb.Append(':');
		writer.sb.Append(helpTimes);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("socialData");
		writer.sb.Append(':');
		if(socialData!=null)
		{
			socialData.writeDataString(writer);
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
		// A fresh member gets an initialized RoleSocialData so it passes the write null check;
		// playerID, title and helpTimes stay 0.
		socialData=new RoleSocialData();
		socialData.initDefault();
	}
	
	protected override void toRelease(DataPool pool)
	{
		playerID=0L;
		title=0;
		helpTimes=0;
		// With socialData null, a reused instance needs it set again by initDefault, a read or a
		// copy before writing, or nullObjError is called.
		socialData=null;
	}
}
