using System;
using ShineEngine;

/// <summary>
/// ui表配置
/// </summary>
public class GUIConfig:UIConfig
{
	/// <summary>
	/// is float win
	/// </summary>
	public bool isFloatWin;

	/// <summary>
	/// priority
	/// </summary>
	public int priority;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GUIConfig> _dic=new IntObjectMap<GUIConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GUIConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GUIConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GUIConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gui");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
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

		isFloatWin=stream.readBoolean();

		priority=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeBoolean(isFloatWin);

		stream.writeInt(priority);

		stream.endWriteObj(_off);
	}
}
