using System;
using ShineEngine;

/// <summary>
/// growthFound表配置
/// </summary>
public class GGrowthFoundConfig:BaseConfig
{
	/// <summary>
	/// card back
	/// </summary>
	public string cardBack;

	/// <summary>
	/// card front
	/// </summary>
	public string cardFront;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// reward id
	/// </summary>
	public int rewardId;

	/// <summary>
	/// unlock lv
	/// </summary>
	public int unlockLv;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GGrowthFoundConfig> _dic=new IntObjectMap<GGrowthFoundConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GGrowthFoundConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GGrowthFoundConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GGrowthFoundConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gGrowthFound");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GGrowthFoundConfig> getGDic()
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

		cardBack=stream.readUTF();

		cardFront=stream.readUTF();

		id=stream.readInt();

		rewardId=stream.readInt();

		unlockLv=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeUTF(cardBack);

		stream.writeUTF(cardFront);

		stream.writeInt(id);

		stream.writeInt(rewardId);

		stream.writeInt(unlockLv);

		stream.endWriteObj(_off);
	}
}
