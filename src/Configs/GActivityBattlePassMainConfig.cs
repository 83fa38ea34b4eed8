using System;
using ShineEngine;

/// <summary>
/// activityBattlePassMain表配置
/// </summary>
public class GActivityBattlePassMainConfig:BaseConfig
{
	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// loop reward id
	/// </summary>
	public int loopRewardId;

	/// <summary>
	/// loop reward score
	/// </summary>
	public int loopRewardScore;

	/// <summary>
	/// loop vip reward id
	/// </summary>
	public int loopVipRewardId;

	/// <summary>
	/// score currency
	/// </summary>
	public int scoreCurrency;

	/// <summary>
	/// vip item content
	/// </summary>
	public string vipItemContent;

	/// <summary>
	/// vip item id
	/// </summary>
	public int vipItemId;

	/// <summary>
	/// vip pack function type
	/// </summary>
	public int vipPackFunctionType;

	/// <summary>
	/// 礼包功能类型->通行证功能id
	/// </summary>
	private static IntIntMap _vipPackDic=new IntIntMap();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GActivityBattlePassMainConfig> _dic=new IntObjectMap<GActivityBattlePassMainConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GActivityBattlePassMainConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GActivityBattlePassMainConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GActivityBattlePassMainConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gActivityBattlePassMain");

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
	public static IntObjectMap<GActivityBattlePassMainConfig> getGDic()
	{
		return _dic;
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		_vipPackDic=new IntIntMap();

		_dic.forEachValue(v=>
		{
			if(v.vipPackFunctionType>0)
				_vipPackDic.put(v.vipPackFunctionType,v.id);
		});
	}

	/// <summary>
	/// 通过vip礼包的功能类型获取通行证功能id(没有为-1)
	/// </summary>
	public static int getVipPackFunctionId(int functionType)
	{
		if(!_vipPackDic.contains(functionType))
			return -1;

		return _vipPackDic.get(functionType);
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		icon=stream.readUTF();

		id=stream.readInt();

		loopRewardId=stream.readInt();

		loopRewardScore=stream.readInt();

		loopVipRewardId=stream.readInt();

		scoreCurrency=stream.readInt();

		vipItemContent=stream.readUTF();

		vipItemId=stream.readInt();

		vipPackFunctionType=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeUTF(icon);

		stream.writeInt(id);

		stream.writeInt(loopRewardId);

		stream.writeInt(loopRewardScore);

		stream.writeInt(loopVipRewardId);

		stream.writeInt(scoreCurrency);

		stream.writeUTF(vipItemContent);

		stream.writeInt(vipItemId);

		stream.writeInt(vipPackFunctionType);

		stream.endWriteObj(_off);
	}
}
