using System;
using ShineEngine;

/// <summary>
/// battlePassProLayer表配置
/// </summary>
public class GBattlePassProLayerConfig:BaseConfig
{
	/// <summary>
	/// layer
	/// </summary>
	public int layer;

	/// <summary>
	/// function id
	/// </summary>
	public int functionId;

	/// <summary>
	/// build box star num
	/// </summary>
	public int buildBoxStarNum;

	/// <summary>
	/// loop box advanced reward
	/// </summary>
	public int loopBoxAdvancedReward;

	/// <summary>
	/// loop box intermediate reward
	/// </summary>
	public int loopBoxIntermediateReward;

	/// <summary>
	/// loop box novice reward
	/// </summary>
	public int loopBoxNoviceReward;

	/// <summary>
	/// vip1 price
	/// </summary>
	public string vip1Price;

	/// <summary>
	/// vip2 price
	/// </summary>
	public string vip2Price;

	/// <summary>
	/// vip3 price
	/// </summary>
	public string vip3Price;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GBattlePassProLayerConfig> _dic=new LongObjectMap<GBattlePassProLayerConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GBattlePassProLayerConfig getG(int functionId,int layer)
	{
		return _dic.get((long)functionId<<32 | (uint)layer);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GBattlePassProLayerConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GBattlePassProLayerConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gBattlePassProLayer");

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

		layer=stream.readInt();

		functionId=stream.readInt();

		buildBoxStarNum=stream.readInt();

		loopBoxAdvancedReward=stream.readInt();

		loopBoxIntermediateReward=stream.readInt();

		loopBoxNoviceReward=stream.readInt();

		vip1Price=stream.readUTF();

		vip2Price=stream.readUTF();

		vip3Price=stream.readUTF();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(layer);

		stream.writeInt(functionId);

		stream.writeInt(buildBoxStarNum);

		stream.writeInt(loopBoxAdvancedReward);

		stream.writeInt(loopBoxIntermediateReward);

		stream.writeInt(loopBoxNoviceReward);

		stream.writeUTF(vip1Price);

		stream.writeUTF(vip2Price);

		stream.writeUTF(vip3Price);

		stream.endWriteObj(_off);
	}
}
