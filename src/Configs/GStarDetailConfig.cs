using System;
using ShineEngine;

/// <summary>
/// starDetail表配置
/// </summary>
public class GStarDetailConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// animation name
	/// </summary>
	public string animationName;

	/// <summary>
	/// desc1
	/// </summary>
	public string desc1;

	/// <summary>
	/// desc2
	/// </summary>
	public string desc2;

	/// <summary>
	/// desc3
	/// </summary>
	public string desc3;

	/// <summary>
	/// spine path
	/// </summary>
	public string spinePath;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GStarDetailConfig> _dic=new IntObjectMap<GStarDetailConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GStarDetailConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GStarDetailConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GStarDetailConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gStarDetail");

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

		animationName=stream.readUTF();

		desc1=stream.readUTF();

		desc2=stream.readUTF();

		desc3=stream.readUTF();

		spinePath=stream.readUTF();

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

		stream.writeUTF(animationName);

		stream.writeUTF(desc1);

		stream.writeUTF(desc2);

		stream.writeUTF(desc3);

		stream.writeUTF(spinePath);

		stream.endWriteObj(_off);
	}
}
