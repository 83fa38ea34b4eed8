using System;
using ShineEngine;

/// <summary>
/// gameLevelItem表配置
/// </summary>
public class GGameLevelItemConfig:BaseConfig
{
	/// <summary>
	/// color type
	/// </summary>
	public int colorType;

	/// <summary>
	/// dialog id
	/// </summary>
	public int dialogId;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// param
	/// </summary>
	public int param;

	/// <summary>
	/// priority ai
	/// </summary>
	public int priorityAI;

	/// <summary>
	/// suit type
	/// </summary>
	public int suitType;

	/// <summary>
	/// type
	/// </summary>
	public int type;

	/// <summary>
	/// (类型,参数)->id
	/// </summary>
	private static LongIntMap _typeParamDic=new LongIntMap();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GGameLevelItemConfig> _dic=new IntObjectMap<GGameLevelItemConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GGameLevelItemConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GGameLevelItemConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GGameLevelItemConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gGameLevelItem");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		_typeParamDic=new LongIntMap();

		_dic.forEachValue(v=>
		{
			_typeParamDic.put((long)v.type<<32 | (uint)v.param,v.id);
		});
	}

	/// <summary>
	/// 按类型与参数获取id(没有为-1)
	/// </summary>
	public static int getIDByTypeParam(int type,int param)
	{
		return _typeParamDic.getOrDefault((long)type<<32 | (uint)param,-1);
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		colorType=stream.readInt();

		dialogId=stream.readInt();

		id=stream.readInt();

		param=stream.readInt();

		priorityAI=stream.readInt();

		suitType=stream.readInt();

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

		stream.writeInt(colorType);

		stream.writeInt(dialogId);

		stream.writeInt(id);

		stream.writeInt(param);

		stream.writeInt(priorityAI);

		stream.writeInt(suitType);

		stream.writeInt(type);

		stream.endWriteObj(_off);
	}
}
