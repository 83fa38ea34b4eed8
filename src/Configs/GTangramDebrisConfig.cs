using System;
using ShineEngine;

/// <summary>
/// tangramDebris表配置
/// </summary>
public class GTangramDebrisConfig:BaseConfig
{
	/// <summary>
	/// debris id
	/// </summary>
	public int debrisId;

	/// <summary>
	/// gain score
	/// </summary>
	public int gainScore;

	/// <summary>
	/// picture id
	/// </summary>
	public int pictureId;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GTangramDebrisConfig> _dic=new LongObjectMap<GTangramDebrisConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GTangramDebrisConfig getG(int pictureId,int debrisId)
	{
		return _dic.get((long)pictureId<<32 | (uint)debrisId);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GTangramDebrisConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GTangramDebrisConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gTangramDebris");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static LongObjectMap<GTangramDebrisConfig> getGDic()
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

		debrisId=stream.readInt();

		gainScore=stream.readInt();

		pictureId=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(debrisId);

		stream.writeInt(gainScore);

		stream.writeInt(pictureId);

		stream.endWriteObj(_off);
	}
}
