using System;
using ShineEngine;

/// <summary>
/// dynamicActivityTime表配置
/// </summary>
public class GDynamicActivityTimeConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// func id
	/// </summary>
	public int funcID;

	/// <summary>
	/// join init
	/// </summary>
	public bool joinInit;

	/// <summary>
	/// last time
	/// </summary>
	public long lastTime;

	/// <summary>
	/// open uiinit
	/// </summary>
	public int openUIInit;

	/// <summary>
	/// trigger cd
	/// </summary>
	public long triggerCD;

	/// <summary>
	/// trigger times
	/// </summary>
	public int triggerTimes;

	/// <summary>
	/// zero end
	/// </summary>
	public bool zeroEnd;

	/// <summary>
	/// zero reset
	/// </summary>
	public bool zeroReset;

	/// <summary>
	/// zero reset trigger cd
	/// </summary>
	public bool zeroResetTriggerCD;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GDynamicActivityTimeConfig> _dic=new IntObjectMap<GDynamicActivityTimeConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GDynamicActivityTimeConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GDynamicActivityTimeConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GDynamicActivityTimeConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gDynamicActivityTime");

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
	public static IntObjectMap<GDynamicActivityTimeConfig> getGDic()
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

		id=stream.readInt();

		funcID=stream.readInt();

		joinInit=stream.readBoolean();

		lastTime=stream.readLong();

		openUIInit=stream.readInt();

		triggerCD=stream.readLong();

		triggerTimes=stream.readInt();

		zeroEnd=stream.readBoolean();

		zeroReset=stream.readBoolean();

		zeroResetTriggerCD=stream.readBoolean();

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

		stream.writeInt(funcID);

		stream.writeBoolean(joinInit);

		stream.writeLong(lastTime);

		stream.writeInt(openUIInit);

		stream.writeLong(triggerCD);

		stream.writeInt(triggerTimes);

		stream.writeBoolean(zeroEnd);

		stream.writeBoolean(zeroReset);

		stream.writeBoolean(zeroResetTriggerCD);

		stream.endWriteObj(_off);
	}
}
