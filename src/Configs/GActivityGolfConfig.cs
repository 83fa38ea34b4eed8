using System;
using ShineEngine;

/// <summary>
/// activityGolf表配置
/// </summary>
public class GActivityGolfConfig:BaseConfig
{
	/// <summary>
	/// step
	/// </summary>
	public int step;

	/// <summary>
	/// index
	/// </summary>
	public int index;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// reward id
	/// </summary>
	public int rewardId;

	/// <summary>
	/// taskid
	/// </summary>
	public int taskid;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GActivityGolfConfig> _dic=new LongObjectMap<GActivityGolfConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GActivityGolfConfig getG(int index,int step)
	{
		return _dic.get((long)index<<32 | (uint)step);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GActivityGolfConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GActivityGolfConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gActivityGolf");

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

		step=stream.readInt();

		index=stream.readInt();

		id=stream.readInt();

		rewardId=stream.readInt();

		taskid=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(step);

		stream.writeInt(index);

		stream.writeInt(id);

		stream.writeInt(rewardId);

		stream.writeInt(taskid);

		stream.endWriteObj(_off);
	}
}
