using System;
using ShineEngine;

/// <summary>
/// coloredEggs表配置
/// </summary>
public class GColoredEggsConfig:BaseConfig
{
	/// <summary>
	/// end time
	/// </summary>
	public string endTime;

	/// <summary>
	/// end time t
	/// </summary>
	public TimeExpression endTimeT;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// res path
	/// </summary>
	public string resPath;

	/// <summary>
	/// start time
	/// </summary>
	public string startTime;

	/// <summary>
	/// start time t
	/// </summary>
	public TimeExpression startTimeT;

	/// <summary>
	/// unlock task id
	/// </summary>
	public int unlockTaskID;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GColoredEggsConfig> _dic=new IntObjectMap<GColoredEggsConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GColoredEggsConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GColoredEggsConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GColoredEggsConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gColoredEggs");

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
	public static IntObjectMap<GColoredEggsConfig> getGDic()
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

		endTime=stream.readUTF();

		id=stream.readInt();

		resPath=stream.readUTF();

		startTime=stream.readUTF();

		unlockTaskID=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeUTF(endTime);

		stream.writeInt(id);

		stream.writeUTF(resPath);

		stream.writeUTF(startTime);

		stream.writeInt(unlockTaskID);

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读完后构造派生字段
	/// </summary>
	protected override void afterRead()
	{
		base.afterRead();

		endTimeT=new TimeExpression(endTime);
		startTimeT=new TimeExpression(startTime);
	}
}
