using System;
using ShineEngine;

/// <summary>
/// activityTaskItem表配置
/// </summary>
public class GActivityTaskItemConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// function id
	/// </summary>
	public int functionId;

	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// task id
	/// </summary>
	public int taskID;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GActivityTaskItemConfig> _dic=new LongObjectMap<GActivityTaskItemConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GActivityTaskItemConfig getG(int functionId,int id)
	{
		return _dic.get((long)functionId<<32 | (uint)id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GActivityTaskItemConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GActivityTaskItemConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gActivityTaskItem");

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

		id=stream.readInt();

		functionId=stream.readInt();

		icon=stream.readUTF();

		taskID=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(id);

		stream.writeInt(functionId);

		stream.writeUTF(icon);

		stream.writeInt(taskID);

		stream.endWriteObj(_off);
	}
}
