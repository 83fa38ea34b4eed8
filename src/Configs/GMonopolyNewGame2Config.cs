using System;
using ShineEngine;

/// <summary>
/// monopolyNewGame2表配置
/// </summary>
public class GMonopolyNewGame2Config:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// score
	/// </summary>
	public int score;

	/// <summary>
	/// speed x
	/// </summary>
	public int speedX;

	/// <summary>
	/// speed y
	/// </summary>
	public int speedY;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GMonopolyNewGame2Config> _dic=new IntObjectMap<GMonopolyNewGame2Config>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GMonopolyNewGame2Config getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GMonopolyNewGame2Config> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GMonopolyNewGame2Config> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gMonopolyNewGame2");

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

		icon=stream.readUTF();

		score=stream.readInt();

		speedX=stream.readInt();

		speedY=stream.readInt();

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

		stream.writeUTF(icon);

		stream.writeInt(score);

		stream.writeInt(speedX);

		stream.writeInt(speedY);

		stream.endWriteObj(_off);
	}
}
