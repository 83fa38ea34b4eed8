using System;
using ShineEngine;

/// <summary>
/// blockColor表配置
/// </summary>
public class GBlockColorConfig:BaseConfig
{
	/// <summary>
	/// effect
	/// </summary>
	public string effect;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// name
	/// </summary>
	public string name;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GBlockColorConfig> _dic=new IntObjectMap<GBlockColorConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GBlockColorConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GBlockColorConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gBlockColor");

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
	public static IntObjectMap<GBlockColorConfig> getGDic()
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

		effect=stream.readUTF();

		id=stream.readInt();

		name=stream.readUTF();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeUTF(effect);

		stream.writeInt(id);

		stream.writeUTF(name);

		stream.endWriteObj(_off);
	}
}
