using System;
using ShineEngine;

/// <summary>
/// functionDressInLte表配置
/// </summary>
public class GFunctionDressInLteConfig:BaseConfig
{
	/// <summary>
	/// level
	/// </summary>
	public int level;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// build id
	/// </summary>
	public int buildId;

	/// <summary>
	/// building item index
	/// </summary>
	public int buildingItemIndex;

	/// <summary>
	/// index
	/// </summary>
	public int index;

	/// <summary>
	/// type
	/// </summary>
	public int type;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GFunctionDressInLteConfig> _dic=new LongObjectMap<GFunctionDressInLteConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GFunctionDressInLteConfig getG(int id,int level)
	{
		return _dic.get((long)id<<32 | (uint)level);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GFunctionDressInLteConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GFunctionDressInLteConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gFunctionDressInLte");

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
	public static LongObjectMap<GFunctionDressInLteConfig> getGDic()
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

		level=stream.readInt();

		id=stream.readInt();

		buildId=stream.readInt();

		buildingItemIndex=stream.readInt();

		index=stream.readInt();

		type=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(level);

		stream.writeInt(id);

		stream.writeInt(buildId);

		stream.writeInt(buildingItemIndex);

		stream.writeInt(index);

		stream.writeInt(type);

		stream.endWriteObj(_off);
	}
}
