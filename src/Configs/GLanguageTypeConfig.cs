using System;
using ShineEngine;

/// <summary>
/// languageType表配置
/// </summary>
public class GLanguageTypeConfig:LanguageTypeConfig
{
	/// <summary>
	/// disable
	/// </summary>
	public bool disable;

	/// <summary>
	/// show text
	/// </summary>
	public string showText;

	/// <summary>
	/// sort index
	/// </summary>
	public int sortIndex;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GLanguageTypeConfig> _dic=new IntObjectMap<GLanguageTypeConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GLanguageTypeConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GLanguageTypeConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GLanguageTypeConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gLanguageType");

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
	public static IntObjectMap<GLanguageTypeConfig> getGDic()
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

		disable=stream.readBoolean();

		showText=stream.readUTF();

		sortIndex=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeBoolean(disable);

		stream.writeUTF(showText);

		stream.writeInt(sortIndex);

		stream.endWriteObj(_off);
	}
}
