using System;
using ShineEngine;

/// <summary>
/// monopolyNewGame1表配置
/// </summary>
public class GMonopolyNewGame1Config:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// fruit type
	/// </summary>
	public int fruitType;

	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// idle anim
	/// </summary>
	public string idleAnim;

	/// <summary>
	/// open anim
	/// </summary>
	public string openAnim;

	/// <summary>
	/// score
	/// </summary>
	public int score;

	/// <summary>
	/// weight
	/// </summary>
	public int weight;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GMonopolyNewGame1Config> _dic=new IntObjectMap<GMonopolyNewGame1Config>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GMonopolyNewGame1Config> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GMonopolyNewGame1Config> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gMonopolyNewGame1");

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
	public static IntObjectMap<GMonopolyNewGame1Config> getGDic()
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

		id=stream.readInt();

		fruitType=stream.readInt();

		icon=stream.readUTF();

		idleAnim=stream.readUTF();

		openAnim=stream.readUTF();

		score=stream.readInt();

		weight=stream.readInt();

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

		stream.writeInt(fruitType);

		stream.writeUTF(icon);

		stream.writeUTF(idleAnim);

		stream.writeUTF(openAnim);

		stream.writeInt(score);

		stream.writeInt(weight);

		stream.endWriteObj(_off);
	}
}
