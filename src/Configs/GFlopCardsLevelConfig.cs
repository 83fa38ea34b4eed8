using System;
using ShineEngine;

/// <summary>
/// flopCardsLevel表配置
/// </summary>
public class GFlopCardsLevelConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// animal score
	/// </summary>
	public int animalScore;

	/// <summary>
	/// base score
	/// </summary>
	public int baseScore;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GFlopCardsLevelConfig> _dic=new IntObjectMap<GFlopCardsLevelConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GFlopCardsLevelConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GFlopCardsLevelConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GFlopCardsLevelConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gFlopCardsLevel");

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

		id=stream.readInt();

		animalScore=stream.readInt();

		baseScore=stream.readInt();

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

		stream.writeInt(animalScore);

		stream.writeInt(baseScore);

		stream.endWriteObj(_off);
	}
}
