using System;
using ShineEngine;

/// <summary>
/// activityTaskSubItem表配置
/// </summary>
public class GActivityTaskSubItemConfig:BaseConfig
{
	/// <summary>
	/// box icon
	/// </summary>
	public string boxIcon;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// level
	/// </summary>
	public int level;

	/// <summary>
	/// need num
	/// </summary>
	public int needNum;

	/// <summary>
	/// parent id
	/// </summary>
	public int parentId;

	/// <summary>
	/// reward id
	/// </summary>
	public int rewardId;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GActivityTaskSubItemConfig> _dic=new LongObjectMap<GActivityTaskSubItemConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GActivityTaskSubItemConfig getG(int parentId,int id)
	{
		return _dic.get((long)parentId<<32 | (uint)id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GActivityTaskSubItemConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GActivityTaskSubItemConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gActivityTaskSubItem");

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
	public static LongObjectMap<GActivityTaskSubItemConfig> getGDic()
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

		boxIcon=stream.readUTF();

		id=stream.readInt();

		level=stream.readInt();

		needNum=stream.readInt();

		parentId=stream.readInt();

		rewardId=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeUTF(boxIcon);

		stream.writeInt(id);

		stream.writeInt(level);

		stream.writeInt(needNum);

		stream.writeInt(parentId);

		stream.writeInt(rewardId);

		stream.endWriteObj(_off);
	}
}
