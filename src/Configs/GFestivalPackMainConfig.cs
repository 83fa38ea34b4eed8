using System;
using ShineEngine;

/// <summary>
/// festivalPackMain表配置
/// </summary>
public class GFestivalPackMainConfig:BaseConfig
{
	/// <summary>
	/// fuction id
	/// </summary>
	public int fuctionId;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// sort id
	/// </summary>
	public int sortId;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GFestivalPackMainConfig> _dic=new IntObjectMap<GFestivalPackMainConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GFestivalPackMainConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GFestivalPackMainConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GFestivalPackMainConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gFestivalPackMain");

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
	public static IntObjectMap<GFestivalPackMainConfig> getGDic()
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

		fuctionId=stream.readInt();

		id=stream.readInt();

		sortId=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(fuctionId);

		stream.writeInt(id);

		stream.writeInt(sortId);

		stream.endWriteObj(_off);
	}
}
