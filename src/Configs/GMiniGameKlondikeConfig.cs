using System;
using ShineEngine;

/// <summary>
/// miniGameKlondike表配置
/// </summary>
public class GMiniGameKlondikeConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// tableau to foundation score
	/// </summary>
	public int tableauToFoundationScore;

	/// <summary>
	/// victory score
	/// </summary>
	public int victoryScore;

	/// <summary>
	/// waste to tableau score
	/// </summary>
	public int wasteToTableauScore;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GMiniGameKlondikeConfig> _dic=new IntObjectMap<GMiniGameKlondikeConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GMiniGameKlondikeConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GMiniGameKlondikeConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GMiniGameKlondikeConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gMiniGameKlondike");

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

		tableauToFoundationScore=stream.readInt();

		victoryScore=stream.readInt();

		wasteToTableauScore=stream.readInt();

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

		stream.writeInt(tableauToFoundationScore);

		stream.writeInt(victoryScore);

		stream.writeInt(wasteToTableauScore);

		stream.endWriteObj(_off);
	}
}
