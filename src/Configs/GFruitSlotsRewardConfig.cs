using System;
using ShineEngine;

/// <summary>
/// fruitSlotsReward表配置
/// </summary>
public class GFruitSlotsRewardConfig:BaseConfig
{
	/// <summary>
	/// function id
	/// </summary>
	public int functionID;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// is rare
	/// </summary>
	public bool isRare;

	/// <summary>
	/// label
	/// </summary>
	public int label;

	/// <summary>
	/// repeat to star
	/// </summary>
	public DIntData repeatToStar;

	/// <summary>
	/// reward
	/// </summary>
	public DIntData reward;

	/// <summary>
	/// slot score
	/// </summary>
	public int slotScore;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GFruitSlotsRewardConfig> _dic=new LongObjectMap<GFruitSlotsRewardConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GFruitSlotsRewardConfig getG(int functionID,int id)
	{
		return _dic.get((long)functionID<<32 | (uint)id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GFruitSlotsRewardConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GFruitSlotsRewardConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gFruitSlotsReward");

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
	public static LongObjectMap<GFruitSlotsRewardConfig> getGDic()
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

		functionID=stream.readInt();

		id=stream.readInt();

		isRare=stream.readBoolean();

		label=stream.readInt();

		repeatToStar=new DIntData();
		repeatToStar.readBytesFull(stream);

		reward=new DIntData();
		reward.readBytesFull(stream);

		slotScore=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(functionID);

		stream.writeInt(id);

		stream.writeBoolean(isRare);

		stream.writeInt(label);

		if(repeatToStar!=null)
		{
			repeatToStar.writeBytesFull(stream);
		}
		else
		{
			nullObjError("repeatToStar");
		}

		if(reward!=null)
		{
			reward.writeBytesFull(stream);
		}
		else
		{
			nullObjError("reward");
		}

		stream.writeInt(slotScore);

		stream.endWriteObj(_off);
	}
}
