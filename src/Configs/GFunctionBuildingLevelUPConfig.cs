using System;
using ShineEngine;

/// <summary>
/// functionBuildingLevelUP表配置
/// </summary>
public class GFunctionBuildingLevelUPConfig:BaseConfig
{
	/// <summary>
	/// build item id
	/// </summary>
	public int buildItemID;

	/// <summary>
	/// describe
	/// </summary>
	public string describe;

	/// <summary>
	/// heritage cd
	/// </summary>
	public int heritageCD;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// item id
	/// </summary>
	public int itemID;

	/// <summary>
	/// level
	/// </summary>
	public int level;

	/// <summary>
	/// level up need num
	/// </summary>
	public int levelUpNeedNum;

	/// <summary>
	/// offset y
	/// </summary>
	public float offsetY;

	/// <summary>
	/// reward icon
	/// </summary>
	public string rewardIcon;

	/// <summary>
	/// reward item cd
	/// </summary>
	public int rewardItemCD;

	/// <summary>
	/// reward item id
	/// </summary>
	public DIntData rewardItemID;

	/// <summary>
	/// sort order
	/// </summary>
	public int sortOrder;

	/// <summary>
	/// to star
	/// </summary>
	public int toStar;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GFunctionBuildingLevelUPConfig> _dic=new LongObjectMap<GFunctionBuildingLevelUPConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GFunctionBuildingLevelUPConfig getG(int id,int level)
	{
		return _dic.get((long)id<<32 | (uint)level);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GFunctionBuildingLevelUPConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GFunctionBuildingLevelUPConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gFunctionBuildingLevelUP");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static LongObjectMap<GFunctionBuildingLevelUPConfig> getGDic()
	{
		return _dic;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		buildItemID=stream.readInt();

		describe=stream.readUTF();

		heritageCD=stream.readInt();

		id=stream.readInt();

		itemID=stream.readInt();

		level=stream.readInt();

		levelUpNeedNum=stream.readInt();

		offsetY=stream.readFloat();

		rewardIcon=stream.readUTF();

		rewardItemCD=stream.readInt();

		rewardItemID=new DIntData();
		rewardItemID.readBytesFull(stream);

		sortOrder=stream.readInt();

		toStar=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(buildItemID);

		stream.writeUTF(describe);

		stream.writeInt(heritageCD);

		stream.writeInt(id);

		stream.writeInt(itemID);

		stream.writeInt(level);

		stream.writeInt(levelUpNeedNum);

		stream.writeFloat(offsetY);

		stream.writeUTF(rewardIcon);

		stream.writeInt(rewardItemCD);

		if(rewardItemID!=null)
		{
			rewardItemID.writeBytesFull(stream);
		}
		else
		{
			nullObjError("rewardItemID");
		}

		stream.writeInt(sortOrder);

		stream.writeInt(toStar);

		stream.endWriteObj(_off);
	}
}
