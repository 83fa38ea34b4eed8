using System;
using ShineEngine;

/// <summary>
/// levelWinningActivityTips表配置
/// </summary>
public class GLevelWinningActivityTipsConfig:BaseConfig
{
	/// <summary>
	/// enter level win show
	/// </summary>
	public string enterLevelWinShow;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// priority
	/// </summary>
	public int priority;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GLevelWinningActivityTipsConfig> _dic=new IntObjectMap<GLevelWinningActivityTipsConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GLevelWinningActivityTipsConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GLevelWinningActivityTipsConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GLevelWinningActivityTipsConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gLevelWinningActivityTips");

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
	public static IntObjectMap<GLevelWinningActivityTipsConfig> getGDic()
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

		enterLevelWinShow=stream.readUTF();

		id=stream.readInt();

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

		stream.writeUTF(enterLevelWinShow);

		stream.writeInt(id);

		stream.writeInt(priority);

		stream.endWriteObj(_off);
	}
}
