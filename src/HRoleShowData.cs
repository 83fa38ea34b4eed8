/*
 * Holds a player's avatar display data on top of RoleShowData and moves it through the data
 * framework: binary read and write in a simple and a full form, shallow and deep copy, equality,
 * debug text and pool release. Every override except onChange first delegates to the RoleShowData
 * version and then handles the seven fields of this class, so base fields always come first on the
 * wire. The readers and writers handle the fields in one fixed order: platformAvatar, portraitID,
 * frameID, levelLevel, floor, isBindFb, prosperity. This order differs from the declaration order.
 * onChange applies a single-field update carried by a RoleShowChangeData.
 */
using ShineEngine;

/// <summary>
/// 玩家头像展示数据
/// </summary>
public class HRoleShowData:RoleShowData
{
	/// <summary>
	/// 数据ID
	/// </summary>
	public new const int dataID=6131;

	/// <summary>
	/// 楼栋
	/// </summary>
	public int floor=1;

	/// <summary>
	/// 阶梯
	/// </summary>
	public int levelLevel=1;

	/// <summary>
	/// 头像框ID(itemModelID)
	/// </summary>
	public int frameID=-1;

	/// <summary>
	/// 头像ID
	/// </summary>
	public int portraitID=-1;

	/// <summary>
	/// 平台头像
	/// </summary>
	public string platformAvatar;

	/// <summary>
	/// 是否绑定fb
	/// </summary>
	public bool isBindFb;

	/// <summary>
	/// 繁荣度
	/// </summary>
	public long prosperity;

	/// <summary>
	/// 构造
	/// </summary>
	public HRoleShowData()
	{
		// The new const only hides the base constant and does not touch _dataID, so the
		// constructor copies it there and every instance ends with _dataID 6131.
		_dataID=dataID;
	}
			
	/// <summary>
	/// 读取字节流(简版)
	/// </summary>
	protected override void toReadBytesSimple(BytesReadStream stream)
	{
		base.toReadBytesSimple(stream);
		// The stream holds no field names, so this order must match toWriteBytesSimple exactly.
		// Swapping only the portraitID and frameID reads here would silently exchange the two
		// values.
		platformAvatar=stream.readUTF();
		portraitID=stream.readInt();
		frameID=stream.readInt();
		levelLevel=stream.readInt();
		floor=stream.readInt();
		isBindFb=stream.readBoolean();
		prosperity=stream.readLong();
	}
	
	/// <summary>
	/// 写入字节流(简版)
	/// </summary>
	protected override void toWriteBytesSimple(BytesWriteStream stream)
	{
		base.toWriteBytesSimple(stream);
		stream.writeUTF(platformAvatar);
		stream.writeInt(portraitID);
		stream.writeInt(frameID);
		stream.writeInt(levelLevel);
		stream.writeInt(floor);
		stream.writeBoolean(isBindFb);
		stream.writeLong(prosperity);
	}
	
	/// <summary>
	/// 复制数据(常规浅拷贝)
	/// </summary>
	protected override void toShadowCopy(BaseData data)
	{
		// All fields of this class are value types or strings, so this shallow copy already leaves
		// the two instances independent, and toCopy below performs the same assignments.
		base.toShadowCopy(data);
		
		// A source of another type still has its base fields copied by the call above, but this
		// class's fields keep their current values.
		if(!(data is HRoleShowData))
			return;
		
		HRoleShowData mData=(HRoleShowData)data;
		platformAvatar=mData.platformAvatar;
		portraitID=mData.portraitID;
		frameID=mData.frameID;
		levelLevel=mData.levelLevel;
		floor=mData.floor;
		isBindFb=mData.isBindFb;
		prosperity=mData.prosperity;
	}
	
	/// <summary>
	/// 复制数据(复杂深拷贝)
	/// </summary>
	protected override void toCopy(BaseData data)
	{
		base.toCopy(data);
		
		if(!(data is HRoleShowData))
			return;
		
		HRoleShowData mData=(HRoleShowData)data;
		platformAvatar=mData.platformAvatar;
		portraitID=mData.portraitID;
		frameID=mData.frameID;
		levelLevel=mData.levelLevel;
		floor=mData.floor;
		isBindFb=mData.isBindFb;
		prosperity=mData.prosperity;
	}
	
	/// <summary>
	/// 数据是否相等
	/// </summary>
	protected override bool toDataEquals(BaseData data)
	{
		if(!base.toDataEquals(data))
		return false;
		
		HRoleShowData mData=(HRoleShowData)data;
		
		// C# compares strings by value with !=, so equal avatar strings held in different
		// instances count as equal, and null matches only null.
		if(platformAvatar!=mData.platformAvatar)
			return false;
		if(portraitID!=mData.portraitID)
			return false;
		if(frameID!=mData.frameID)
			return false;
		if(levelLevel!=mData.levelLevel)
			return false;
		if(floor!=mData.floor)
			return false;
		if(isBindFb!=mData.isBindFb)
			return false;
		if(prosperity!=mData.prosperity)
			return false;
		return true;
		
	}
	
	/// <summary>
	/// 获取数据类名
	/// </summary>
	public override string getDataClassName()
	{
		return "HRoleShowData";
	}
	
	/// <summary>
	/// 转换数据组(write data's param toString)
	/// </summary>
	protected override void toWriteDataString(DataWriter writer)
	{
		base.toWriteDataString(writer);
		// Each field becomes one indented name:value line; for example, floor 3 gives "floor:3".
		// StringBuilder appends bools as True or False.
		writer.writeTabs();
		writer.sb.Append("platformAvatar");
		writer.sb.Append(':');
		writer.sb.Append(platformAvatar);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("portraitID");
		writer.sb.Append(':');
		writer.sb.Append(portraitID);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("frameID");
		writer.sb.Append(':');
		writer.sb.Append(frameID);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("levelLevel");
		writer.sb.Append(':');
		writer.sb.Append(levelLevel);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("floor");
		writer.sb.Append(':');
		writer.sb.Append(floor);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("isBindFb");
		writer.sb.Append(':');
		writer.sb.Append(isBindFb);
		writer.writeEnter();
		
		writer.writeTabs();
		writer.sb.Append("prosperity");
		writer.sb.Append(':');
		writer.sb.Append(prosperity);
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
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);
		// startReadObj and endReadObj bracket this class's fields and pair with startWriteObj and
		// endWriteObj in toWriteBytesFull. The fields between them must match that method in order
		// and type.
		int len=stream.startReadObj();
		platformAvatar=stream.readUTF();
		portraitID=stream.readInt();
		frameID=stream.readInt();
		levelLevel=stream.readInt();
		floor=stream.readInt();
		isBindFb=stream.readBoolean();
		prosperity=stream.readLong();
		
		stream.endReadObj(len);
	}
	
	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);
		int pos=stream.startWriteObj();
		stream.writeUTF(platformAvatar);
		stream.writeInt(portraitID);
		stream.writeInt(frameID);
		stream.writeInt(levelLevel);
		stream.writeInt(floor);
		stream.writeBoolean(isBindFb);
		stream.writeLong(prosperity);
		
		stream.endWriteObj(pos);
	}

	/// <summary>
	/// 变更属性数据
	/// </summary>
	public override void onChange(RoleShowChangeData data)
	{
		// Floor, LevelLevel, FrameID and PortraitID take their new value from arg0, and
		// platformAvatar takes it from arg1. Every other change type is passed to base.onChange.
		switch(data.type)
		{
			case RoleShowDataType.Floor:
			{
				this.floor=data.arg0;
			}
				break;
			case RoleShowDataType.LevelLevel:
			{
				this.levelLevel=data.arg0;
			}
				break;
			case RoleShowDataType.FrameID:
			{
				this.frameID=data.arg0;
			}
				break;
			case RoleShowDataType.PortraitID:
			{
				this.portraitID=data.arg0;
			}
				break;
			case RoleShowDataType.platformAvatar:
			{
				this.platformAvatar=data.arg1;
			}
				break;
			default:
			{
				base.onChange(data);
			}
				break;
		}
	}

	/// <summary>
	/// 回归对象池
	/// </summary>
	protected override void toRelease(DataPool pool)
	{
		base.toRelease(pool);
		// Runs after base cleanup so a pooled instance carries no previous player's values.
		// platformAvatar becomes an empty string rather than null.
		platformAvatar="";
		portraitID=0;
		frameID=0;
		levelLevel=0;
		floor=0;
		isBindFb=false;
		prosperity=0;
	}
}
