/*
 * Keeps text rows in a static map keyed by string and adds no fields of its own to TextConfig, so
 * its stream read and write only wrap the base data in an object frame.
 */
using System;
using ShineEngine;

/// <summary>
/// text表配置
/// </summary>
public class GTextConfig:TextConfig
{
	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static SMap<string,GTextConfig> _dic=new SMap<string,GTextConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(SMap<string,GTextConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(SMap<string,GTextConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gText");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal keys are used as they are because the map is keyed by string, so no numeric
			// conversion can fail here.
			_dic.remove(keys[i]);
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static SMap<string,GTextConfig> getGDic()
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

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.endWriteObj(_off);
	}
}
