using System;
using ShineEngine;

/// <summary>
/// gameHelp表配置
/// </summary>
public class GGameHelpConfig:BaseConfig
{
	/// <summary>
	/// index
	/// </summary>
	public int index;

	/// <summary>
	/// tab
	/// </summary>
	public int tab;

	/// <summary>
	/// des
	/// </summary>
	public string des;

	/// <summary>
	/// icon path
	/// </summary>
	public string iconPath;

	/// <summary>
	/// name
	/// </summary>
	public string name;

	/// <summary>
	/// scale
	/// </summary>
	public float scale;

	/// <summary>
	/// sort order
	/// </summary>
	public int sortOrder;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GGameHelpConfig> _dic=new LongObjectMap<GGameHelpConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GGameHelpConfig getG(int tab,int index)
	{
		return _dic.get((long)tab<<32 | (uint)index);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GGameHelpConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GGameHelpConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gGameHelp");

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

		index=stream.readInt();

		tab=stream.readInt();

		des=stream.readUTF();

		iconPath=stream.readUTF();

		name=stream.readUTF();

		scale=stream.readFloat();

		sortOrder=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(index);

		stream.writeInt(tab);

		stream.writeUTF(des);

		stream.writeUTF(iconPath);

		stream.writeUTF(name);

		stream.writeFloat(scale);

		stream.writeInt(sortOrder);

		stream.endWriteObj(_off);
	}
}
