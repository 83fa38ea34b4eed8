using System;
using ShineEngine;

/// <summary>
/// tutorialCard表配置
/// </summary>
public class GTutorialCardConfig:BaseConfig
{
	/// <summary>
	/// level
	/// </summary>
	public int level;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// ori big card num
	/// </summary>
	public int oriBigCardNum;

	/// <summary>
	/// ori card num
	/// </summary>
	public int oriCardNum;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GTutorialCardConfig> _dic=new LongObjectMap<GTutorialCardConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GTutorialCardConfig getG(int id,int level)
	{
		return _dic.get((long)id<<32 | (uint)level);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GTutorialCardConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GTutorialCardConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gTutorialCard");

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

		id=stream.readInt();

		oriBigCardNum=stream.readInt();

		oriCardNum=stream.readInt();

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

		stream.writeInt(id);

		stream.writeInt(oriBigCardNum);

		stream.writeInt(oriCardNum);

		stream.endWriteObj(_off);
	}
}
