/*
 * Keeps rows of a table whose only field is an integer id, in a static int-keyed map that setDic
 * replaces and addDic updates in place; read and write handle that single id between the stream's
 * object markers.
 */
using System;
using ShineEngine;

/// <summary>
/// languageType表配置
/// </summary>
public class LanguageTypeConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<LanguageTypeConfig> _dic=new IntObjectMap<LanguageTypeConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setDic(IntObjectMap<LanguageTypeConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addDic(IntObjectMap<LanguageTypeConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("languageType");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal keys arrive as strings and are converted with Convert.ToInt32, which throws
			// on text that is not an integer.
			_dic.remove(Convert.ToInt32(keys[i]));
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

		stream.endWriteObj(_off);
	}
}
