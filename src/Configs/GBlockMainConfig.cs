using System;
using ShineEngine;

/// <summary>
/// blockMain表配置
/// </summary>
public class GBlockMainConfig:BaseConfig
{
	/// <summary>
	/// blockshape
	/// </summary>
	public string blockshape;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// item type
	/// </summary>
	public int itemType;

	/// <summary>
	/// percentage
	/// </summary>
	public int percentage;

	/// <summary>
	/// size
	/// </summary>
	public int size;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GBlockMainConfig> _dic=new IntObjectMap<GBlockMainConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GBlockMainConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GBlockMainConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gBlockMain");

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
	public static IntObjectMap<GBlockMainConfig> getGDic()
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

		blockshape=stream.readUTF();

		id=stream.readInt();

		itemType=stream.readInt();

		percentage=stream.readInt();

		size=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeUTF(blockshape);

		stream.writeInt(id);

		stream.writeInt(itemType);

		stream.writeInt(percentage);

		stream.writeInt(size);

		stream.endWriteObj(_off);
	}
}
