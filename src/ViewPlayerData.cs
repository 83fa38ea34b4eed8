/*
 * Carries a player profile made of social data, a signature, a DateData, an achievement count and
 * card front and back ids. It also holds help and build-task counters, a prosperity level, and a
 * community id, name and optional badge. The byte layout does not follow the declaration order.
 * After cardBack come helpTimes, buildTaskID, prosperityLevel and communityID, then a flag-guarded
 * badge, and communityName comes last. The full and simple forms both keep this order. createData
 * is read and written through its own byte methods, while the other nested objects go through the
 * stream's data calls. Of the nested objects, only communityBadge may be null without a
 * nullObjError.
 */
using ShineEngine;

/** 查看玩家 */
public class ViewPlayerData:BaseData
{
	/** 数据类型ID */
	public const int dataID=6370;
	/** 角色社交数据 */
	public RoleSocialData roleSocial;
	/** 签名 */
	public string signature;
	/** 创建的日期 */
	public DateData createData;
	/** 完成的成就数量 */
	public int completeAchieveNum;
	/** 卡片封面 */
	public int cardFront;
	/** 卡片底图 */
	public int cardBack;
	/** 公会名字 */
	public string communityName;
	/** 公会ID */
	public long communityID;
	/** 公会徽章 */
	public CommunityBadgeData communityBadge;
	/** 繁荣度Level */
	public long prosperityLevel;
	/** 未完成的建设猫咪屋任务ID，没有为0 */
	public int buildTaskID;
	/** 帮忙次数 */
	public int helpTimes;
	public ViewPlayerData()
	{
		// Sets the type id that identifies this record.
		_dataID=ViewPlayerData.dataID;
	}
	
	public override string getDataClassName() {return "ViewPlayerData";}
	/** 读取字节流(完整版) */
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		int _off1;
		
		_off1=stream.startReadObj();
		
		// If roleSocial arrives as another type, it is shadow-copied into a new RoleSocialData,
		// provided that type is assignable from RoleSocialData.
		BaseData _obj2=stream.readDataFullNotNull();
		
		if(_obj2!=null)
		{
			if(_obj2 is RoleSocialData)
			{
				roleSocial=(RoleSocialData)_obj2;
			}
			else
			{
				roleSocial=new RoleSocialData();
				if(!_obj2.GetType().IsAssignableFrom(typeof(RoleSocialData)))
				{
					stream.throwTypeReadError(typeof(RoleSocialData),_obj2.GetType());
				}
				roleSocial.shadowCopy(_obj2);
			}
		}
		else
		{
			roleSocial=null;
		}
		
		signature=stream.readUTF();
		
		// createData is built by the stream with the fixed argument 2 and then filled by its own
		// readBytesFull. The writer must therefore call createData.writeBytesFull, not the
		// stream's generic data write.
		createData=(DateData)stream.createData(2);
		createData.readBytesFull(stream);
		
		completeAchieveNum=stream.readInt();
		
		cardFront=stream.readInt();
		
		cardBack=stream.readInt();
		
		// helpTimes and buildTaskID are read before prosperityLevel and communityID, which is not
		// their declaration order. This order must stay the same as in toWriteBytesFull.
		helpTimes=stream.readInt();
		
		buildTaskID=stream.readInt();
		
		prosperityLevel=stream.readLong();
		
		communityID=stream.readLong();
		
		// A boolean flag comes before the badge. When it is false, no badge bytes follow and the
		// field is set to null.
		if(stream.readBoolean()){ BaseData _obj3=stream.readDataFullNotNull();
		
		if(_obj3!=null)
		{
			if(_obj3 is CommunityBadgeData)
			{
				communityBadge=(CommunityBadgeData)_obj3;
			}
			else
			{
				communityBadge=new CommunityBadgeData();
				if(!_obj3.GetType().IsAssignableFrom(typeof(CommunityBadgeData)))
				{
					stream.throwTypeReadError(typeof(CommunityBadgeData),_obj3.GetType());
				}
				communityBadge.shadowCopy(_obj3);
			}
		}
		else
		{
			communityBadge=null;
		}}
		else
		{
			communityBadge=null;
		}
		
		// communityName is the last field in both forms.
		communityName=stream.readUTF();
		stream.endReadObj(_off1);
	}
	
	/** 写入字节流(完整版) */
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		int _off1;
		
		_off1=stream.startWriteObj();
		
		if(roleSocial!=null)
		{
			stream.writeDataFullNotNull((BaseData)roleSocial);
		}
		else
		{
			nullObjError("roleSocial");
		}
		
		stream.writeUTF(signature);
		
		if(createData!=null)
		{
			createData.writeBytesFull(stream);
		}
		else
		{
			nullObjError("createData");
		}
		
		stream.writeInt(completeAchieveNum);
		
		stream.writeInt(cardFront);
		
		stream.writeInt(cardBack);
		
		stream.writeInt(helpTimes);
		
		stream.writeInt(buildTaskID);
		
		stream.writeLong(prosperityLevel);
		
		stream.writeLong(communityID);
		
		// Writes true and then the badge when one is present, or only false when there is none.
		// This matches the flag read in toReadBytesFull.
		if(communityBadge!=null){ stream.writeBoolean(true);
		
		if(communityBadge!=null)
		{
			stream.writeDataFullNotNull((BaseData)communityBadge);
		}
		else
		{
			nullObjError("communityBadge");
		}}
		else
		{
			stream.writeBoolean(false);
		}
		
		stream.writeUTF(communityName);
		stream.endWriteObj(_off1);
	}
	/** 读取字节流(简版) */
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		roleSocial=(RoleSocialData)stream.readDataSimpleNotNull();
		
		signature=stream.readUTF();
		
		// The simple form also creates a new createData instead of reusing an existing one.
		createData=(DateData)stream.createData(2);
		createData.readBytesSimple(stream);
		
		completeAchieveNum=stream.readInt();
		
		cardFront=stream.readInt();
		
		cardBack=stream.readInt();
		
		helpTimes=stream.readInt();
		
		buildTaskID=stream.readInt();
		
		prosperityLevel=stream.readLong();
		
		communityID=stream.readLong();
		
		// The same presence flag guards the badge in the simple form, which casts it directly.
		if(stream.readBoolean()){ communityBadge=(CommunityBadgeData)stream.readDataSimpleNotNull();}
		else
		{
			communityBadge=null;
		}
		
		communityName=stream.readUTF();
	}
	
	/** 写入字节流(简版) */
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		if(roleSocial!=null)
		{
			stream.writeDataSimpleNotNull((BaseData)roleSocial);
		}
		else
		{
			nullObjError("roleSocial");
		}
		
		stream.writeUTF(signature);
		
		if(createData!=null)
		{
			createData.writeBytesSimple(stream);
		}
		else
		{
			nullObjError("createData");
		}
		
		stream.writeInt(completeAchieveNum);
		
		stream.writeInt(cardFront);
		
		stream.writeInt(cardBack);
		
		stream.writeInt(helpTimes);
		
		stream.writeInt(buildTaskID);
		
		stream.writeLong(prosperityLevel);
		
		stream.writeLong(communityID);
		
		if(communityBadge!=null){ stream.writeBoolean(true);
		
		if(communityBadge!=null)
		{
			stream.writeDataSimpleNotNull((BaseData)communityBadge);
		}
		else
		{
			nullObjError("communityBadge");
		}}
		else
		{
			stream.writeBoolean(false);
		}
		
		stream.writeUTF(communityName);
	}
	
	protected override void toShadowCopy(BaseData data)
	{
		if(!(data is ViewPlayerData))
			return;
		
		ViewPlayerData mData=(ViewPlayerData)data;
		
		// Every nested object is shared by reference with the source, not cloned.
		roleSocial=mData.roleSocial;
		
		signature=mData.signature;
		
		createData=mData.createData;
		
		completeAchieveNum=mData.completeAchieveNum;
		
		cardFront=mData.cardFront;
		
		cardBack=mData.cardBack;
		
		helpTimes=mData.helpTimes;
		
		buildTaskID=mData.buildTaskID;
		
		prosperityLevel=mData.prosperityLevel;
		
		communityID=mData.communityID;
		
		communityBadge=mData.communityBadge;
		
		communityName=mData.communityName;
	}
	
	protected override void toCopy(BaseData data)
	{
		if(!(data is ViewPlayerData))
			return;
		
		ViewPlayerData mData=(ViewPlayerData)data;
		
		if(mData.roleSocial!=null)
		{
			roleSocial=(RoleSocialData)mData.roleSocial.clone();
		}
		else
		{
			roleSocial=null;
			nullObjError("roleSocial");
		}
		
		signature=mData.signature;
		
		if(mData.createData!=null)
		{
			// createData is built through BytesControl.createData(2) and filled with copy, while
			// roleSocial and communityBadge are cloned.
			createData=(DateData)BytesControl.createData(2);
			createData.copy(mData.createData);
		}
		else
		{
			createData=null;
			nullObjError("createData");
		}
		
		completeAchieveNum=mData.completeAchieveNum;
		
		cardFront=mData.cardFront;
		
		cardBack=mData.cardBack;
		
		helpTimes=mData.helpTimes;
		
		buildTaskID=mData.buildTaskID;
		
		prosperityLevel=mData.prosperityLevel;
		
		communityID=mData.communityID;
		
		// A null badge is a valid state, so it is copied as null with no nullObjError. This
		// matches the optional flag used in serialization.
		if(mData.communityBadge!=null)
		{
			communityBadge=(CommunityBadgeData)mData.communityBadge.clone();
		}
		else
		{
			communityBadge=null;
		}
		
		communityName=mData.communityName;
	}
	
	protected override bool toDataEquals(BaseData data)
	{
		// There is no type check before the cast, so the caller must pass a ViewPlayerData.
		ViewPlayerData mData=(ViewPlayerData)data;
		
		if(mData.roleSocial!=null)
		{
			if(roleSocial==null)
				return false;
			
			if(!roleSocial.dataEquals(mData.roleSocial))
				return false;
		}
		else if(roleSocial!=null)
			return false;
		
		if(signature!=mData.signature)
			return false;
		
		if(mData.createData!=null)
		{
			if(createData==null)
				return false;
			
			if(!createData.dataEquals(mData.createData))
				return false;
		}
		else if(createData!=null)
			return false;
		
		if(completeAchieveNum!=mData.completeAchieveNum)
			return false;
		
		if(cardFront!=mData.cardFront)
			return false;
		
		if(cardBack!=mData.cardBack)
			return false;
		
		if(helpTimes!=mData.helpTimes)
			return false;
		
		if(buildTaskID!=mData.buildTaskID)
			return false;
		
		if(prosperityLevel!=mData.prosperityLevel)
			return false;
		
		if(communityID!=mData.communityID)
			return false;
		
		if(mData.communityBadge!=null)
		{
			if(communityBadge==null)
				return false;
			
			if(!communityBadge.dataEquals(mData.communityBadge))
				return false;
		}
		else if(communityBadge!=null)
			return false;
		
		if(communityName!=mData.communityName)
			return false;
		
		return true;
	}
	
	protected override void toWriteDataString(DataWriter writer)
	{
		writer.writeTabs(); writer.sb.Append("roleSocial");writer.sb.Append(':');
		if(roleSocial!=null)
		{
			roleSocial.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("RoleSocialData=null");
		}
		
		writer.writeEnter();
		
		writer.writeTabs(); writer.sb.Append("signature");writer.sb.Append(':');
		writer.sb.Append(signature);
		
		writer.writeEnter();
		
		writer.writeTabs(); writer.sb.Append("createData");writer.sb.Append(':');
		if(createData!=null)
		{
			createData.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("DateData=null");
		}
		
		writer.writeEnter();
		
		writer.writeTabs(); writer.sb.Append("completeAchieveNum");writer.sb.Append(':');
		writer.sb.Append(completeAchieveNum);
		
		writer.writeEnter();
		
		writer.writeTabs(); writer.sb.Append("cardFront");writer.sb.Append(':');
		writer.sb.Append(cardFront);
		
		writer.writeEnter();
		
		writer.writeTabs(); writer.sb.Append("cardBack");writer.sb.Append(':');
		writer.sb.Append(cardBack);
		
		writer.writeEnter();
		
		writer.writeTabs(); writer.sb.Append("helpTimes");writer.sb.Append(':');
		writer.sb.Append(helpTimes);
		
		writer.writeEnter();
		
		writer.writeTabs(); writer.sb.Append("buildTaskID");writer.sb.Append(':');
		writer.sb.Append(buildTaskID);
		
		writer.writeEnter();
		
		writer.writeTabs(); writer.sb.Append("prosperityLevel");writer.sb.Append(':');
		writer.sb.Append(prosperityLevel);
		
		writer.writeEnter();
		
		writer.writeTabs(); writer.sb.Append("communityID");writer.sb.Append(':');
		writer.sb.Append(communityID);
		
		writer.writeEnter();
		
		writer.writeTabs(); writer.sb.Append("communityBadge");writer.sb.Append(':');
		// A missing badge prints as CommunityBadgeData=null and does not stop the rest of the
		// output.
		if(communityBadge!=null)
		{
			communityBadge.writeDataString(writer);
		}
		else
		{
			writer.sb.Append("CommunityBadgeData=null");
		}
		
		writer.writeEnter();
		
		writer.writeTabs(); writer.sb.Append("communityName");writer.sb.Append(':');
		writer.sb.Append(communityName);
		
		writer.writeEnter();
	}
	
	public override void initDefault()
	{
		// Only roleSocial and createData are created here. Those are the two nested objects that
		// the writers report through nullObjError when missing. communityBadge stays null, which
		// is a valid state.
		roleSocial=new RoleSocialData();
		roleSocial.initDefault();
		
		createData=new DateData();
		createData.initDefault();
	}
	
	/** 清空引用 */
	protected override void toRelease(DataPool pool)
	{
		// Resets every field for reuse from the pool. The strings become empty rather than null,
		// and the nested objects become null.
		roleSocial=null;
		signature="";
		createData=null;
		completeAchieveNum=0;
		cardFront=0;
		cardBack=0;
		helpTimes=0;
		buildTaskID=0;
		prosperityLevel=0L;
		communityID=0L;
		communityBadge=null;
		communityName="";
	}
}
