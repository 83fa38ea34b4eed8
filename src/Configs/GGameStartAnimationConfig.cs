using System;
using ShineEngine;

/// <summary>
/// gameStartAnimation表配置
/// </summary>
public class GGameStartAnimationConfig:BaseConfig
{
	/// <summary>
	/// animation name
	/// </summary>
	public string animationName;

	/// <summary>
	/// end position
	/// </summary>
	public int endPosition;

	/// <summary>
	/// enter time
	/// </summary>
	public float enterTime;

	/// <summary>
	/// exit time
	/// </summary>
	public float exitTime;

	/// <summary>
	/// function id
	/// </summary>
	public int functionId;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// position x
	/// </summary>
	public float positionX;

	/// <summary>
	/// priority
	/// </summary>
	public int priority;

	/// <summary>
	/// scale
	/// </summary>
	public float scale;

	/// <summary>
	/// spine path
	/// </summary>
	public string spinePath;

	/// <summary>
	/// times
	/// </summary>
	public int times;

	/// <summary>
	/// 功能id->按id排的开场动画id
	/// </summary>
	private static IntObjectMap<SList<int>> _functionDic=new IntObjectMap<SList<int>>();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GGameStartAnimationConfig> _dic=new IntObjectMap<GGameStartAnimationConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GGameStartAnimationConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GGameStartAnimationConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GGameStartAnimationConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gGameStartAnimation");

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
		_functionDic=new IntObjectMap<SList<int>>();

		IntList keys=_dic.getSortedKeyList();

		for(int i=0,len=keys.size();i<len;++i)
		{
			GGameStartAnimationConfig config=_dic.get(keys.get(i));
			_functionDic.computeIfAbsent(config.functionId,k=>new SList<int>()).add(config.id);
		}
	}

	/// <summary>
	/// 获取功能id->开场动画id组
	/// </summary>
	public static IntObjectMap<SList<int>> GetAllFunctionDic()
	{
		return _functionDic;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		animationName=stream.readUTF();

		endPosition=stream.readInt();

		enterTime=stream.readFloat();

		exitTime=stream.readFloat();

		functionId=stream.readInt();

		id=stream.readInt();

		positionX=stream.readFloat();

		priority=stream.readInt();

		scale=stream.readFloat();

		spinePath=stream.readUTF();

		times=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeUTF(animationName);

		stream.writeInt(endPosition);

		stream.writeFloat(enterTime);

		stream.writeFloat(exitTime);

		stream.writeInt(functionId);

		stream.writeInt(id);

		stream.writeFloat(positionX);

		stream.writeInt(priority);

		stream.writeFloat(scale);

		stream.writeUTF(spinePath);

		stream.writeInt(times);

		stream.endWriteObj(_off);
	}
}
