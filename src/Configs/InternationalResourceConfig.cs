/*
 * Holds rows of a key-to-text table in a static string-keyed map: setDic installs a whole map,
 * addDic merges an increment into it and then drops the keys listed for removal, and getText looks
 * a key up and falls back to the key itself when no row is found. The two stream methods move key
 * and then text, and the reader and writer must keep that order in step.
 */
using System;
using ShineEngine;

/// <summary>
/// internationalResource表配置
/// </summary>
public class InternationalResourceConfig:BaseConfig
{
	/// <summary>
	/// key
	/// </summary>
	public string key;

	/// <summary>
	/// text
	/// </summary>
	public string text;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static SMap<string,InternationalResourceConfig> _dic=new SMap<string,InternationalResourceConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setDic(SMap<string,InternationalResourceConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addDic(SMap<string,InternationalResourceConfig> dic)
	{
		_dic.putAll(dic);

		// Removal runs after putAll, so a key listed for removal is gone even if the increment
		// carried it.
		string[] keys=BaseC.config.getRemoveKeyArr("internationalResource");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(keys[i]);
		}
	}

	/// <summary>
	/// 获取键的文本(没有该键时返回键本身)
	/// </summary>
	public static string getText(string key)
	{
		InternationalResourceConfig config=_dic.get(key);

		if(config==null)
			return key;

		return config.text;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		key=stream.readUTF();

		text=stream.readUTF();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeUTF(key);

		stream.writeUTF(text);

		stream.endWriteObj(_off);
	}
}
