using System;
using ShineEngine;

/// <summary>
/// miniGameLevelGift表配置
/// </summary>
public class GMiniGameLevelGiftConfig:BaseConfig
{
	/// <summary>
	/// level
	/// </summary>
	public int level;

	/// <summary>
	/// function id
	/// </summary>
	public int functionId;

	/// <summary>
	/// enter level cost
	/// </summary>
	public DIntData enterLevelCost;

	/// <summary>
	/// first pass reward
	/// </summary>
	public int firstPassReward;

	/// <summary>
	/// is node
	/// </summary>
	public bool isNode;

	/// <summary>
	/// level degree
	/// </summary>
	public int levelDegree;

	/// <summary>
	/// limited time
	/// </summary>
	public int limitedTime;

	/// <summary>
	/// node reward
	/// </summary>
	public int nodeReward;

	/// <summary>
	/// resurrection cost
	/// </summary>
	public DIntData resurrectionCost;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GMiniGameLevelGiftConfig> _dic=new LongObjectMap<GMiniGameLevelGiftConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GMiniGameLevelGiftConfig getG(int functionId,int level)
	{
		return _dic.get((long)functionId<<32 | (uint)level);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GMiniGameLevelGiftConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GMiniGameLevelGiftConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gMiniGameLevelGift");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		level=stream.readInt();

		functionId=stream.readInt();

		enterLevelCost=new DIntData();
		enterLevelCost.readBytesFull(stream);

		firstPassReward=stream.readInt();

		isNode=stream.readBoolean();

		levelDegree=stream.readInt();

		limitedTime=stream.readInt();

		nodeReward=stream.readInt();

		resurrectionCost=new DIntData();
		resurrectionCost.readBytesFull(stream);

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(level);

		stream.writeInt(functionId);

		if(enterLevelCost!=null)
		{
			enterLevelCost.writeBytesFull(stream);
		}
		else
		{
			nullObjError("enterLevelCost");
		}

		stream.writeInt(firstPassReward);

		stream.writeBoolean(isNode);

		stream.writeInt(levelDegree);

		stream.writeInt(limitedTime);

		stream.writeInt(nodeReward);

		if(resurrectionCost!=null)
		{
			resurrectionCost.writeBytesFull(stream);
		}
		else
		{
			nullObjError("resurrectionCost");
		}

		stream.endWriteObj(_off);
	}
}
