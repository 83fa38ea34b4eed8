using System;
using ShineEngine;

/// <summary>
/// pigFlyShop表配置
/// </summary>
public class GPigFlyShopConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// add rate
	/// </summary>
	public int addRate;

	/// <summary>
	/// max rate
	/// </summary>
	public int maxRate;

	/// <summary>
	/// start rate
	/// </summary>
	public int startRate;

	/// <summary>
	/// activity id
	/// </summary>
	public int activityId;

	/// <summary>
	/// layer
	/// </summary>
	public int layer;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GPigFlyShopConfig> _dic=new IntObjectMap<GPigFlyShopConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GPigFlyShopConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GPigFlyShopConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gPigFlyShop");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 按活动与层取飞猪商店配置(没有为null)
	/// </summary>
	public static GPigFlyShopConfig getConfigByTypeId(int activityID,int layer)
	{
		GPigFlyShopConfig re=null;

		_dic.forEachValue(v=>
		{
			if(re==null && v.activityId==activityID && v.layer==layer)
				re=v;
		});

		return re;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		id=stream.readInt();

		addRate=stream.readInt();

		maxRate=stream.readInt();

		startRate=stream.readInt();

		activityId=stream.readInt();

		layer=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(id);

		stream.writeInt(addRate);

		stream.writeInt(maxRate);

		stream.writeInt(startRate);

		stream.writeInt(activityId);

		stream.writeInt(layer);

		stream.endWriteObj(_off);
	}
}
