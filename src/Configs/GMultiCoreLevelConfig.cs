using System;
using ShineEngine;

/// <summary>
/// multiCoreLevel表配置
/// </summary>
public class GMultiCoreLevelConfig:BaseConfig
{
	/// <summary>
	/// level
	/// </summary>
	public int level;

	/// <summary>
	/// function id
	/// </summary>
	public int functionId;

	/// <summary>
	/// double clover
	/// </summary>
	public int doubleClover;

	/// <summary>
	/// enter cost coin
	/// </summary>
	public int enterCostCoin;

	/// <summary>
	/// failed coin
	/// </summary>
	public int failedCoin;

	/// <summary>
	/// gold discount
	/// </summary>
	public int goldDiscount;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// win coin
	/// </summary>
	public int winCoin;

	/// <summary>
	/// win star
	/// </summary>
	public int winStar;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GMultiCoreLevelConfig> _dic=new LongObjectMap<GMultiCoreLevelConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GMultiCoreLevelConfig getG(int functionId,int level)
	{
		return _dic.get((long)functionId<<32 | (uint)level);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GMultiCoreLevelConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GMultiCoreLevelConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gMultiCoreLevel");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		level=stream.readInt();

		functionId=stream.readInt();

		doubleClover=stream.readInt();

		enterCostCoin=stream.readInt();

		failedCoin=stream.readInt();

		goldDiscount=stream.readInt();

		id=stream.readInt();

		winCoin=stream.readInt();

		winStar=stream.readInt();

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

		stream.writeInt(functionId);

		stream.writeInt(doubleClover);

		stream.writeInt(enterCostCoin);

		stream.writeInt(failedCoin);

		stream.writeInt(goldDiscount);

		stream.writeInt(id);

		stream.writeInt(winCoin);

		stream.writeInt(winStar);

		stream.endWriteObj(_off);
	}
}
