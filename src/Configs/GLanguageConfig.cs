/*
 * Holds language rows in a static map keyed by string. The map is filled whole by setGDic or
 * merged by addGDic, and all row fields are handled by the LanguageConfig base.
 */
using System;
using ShineEngine;

/// <summary>
/// language表配置
/// </summary>
public class GLanguageConfig:LanguageConfig
{
	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static SMap<string,GLanguageConfig> _dic=new SMap<string,GLanguageConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GLanguageConfig getG(string key)
	{
		return _dic.get(key);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(SMap<string,GLanguageConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(SMap<string,GLanguageConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gLanguage");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Keys are strings here, so removal keys are used as they arrive, with no number
			// conversion.
			_dic.remove(keys[i]);
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static SMap<string,GLanguageConfig> getGDic()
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

		// This class adds no fields of its own, so the start and end calls frame an empty object
		// after the base fields.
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
