using System;
using ShineEngine;

/// <summary>
/// wardrobeShop表配置
/// </summary>
public class GWardrobeShopConfig:BaseConfig
{
	/// <summary>
	/// cost coin
	/// </summary>
	public DIntData costCoin;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// limit time cost coin
	/// </summary>
	public DIntData limitTimeCostCoin;

	/// <summary>
	/// limit time end time
	/// </summary>
	public string limitTimeEndTime;

	/// <summary>
	/// limit time end time t
	/// </summary>
	public TimeExpression limitTimeEndTimeT;

	/// <summary>
	/// limit time product id
	/// </summary>
	public int limitTimeProductId;

	/// <summary>
	/// original cost
	/// </summary>
	public float originalCost;

	/// <summary>
	/// product id
	/// </summary>
	public int productId;

	/// <summary>
	/// recommend
	/// </summary>
	public bool recommend;

	/// <summary>
	/// sell type
	/// </summary>
	public int sellType;

	/// <summary>
	/// wardrobe item id
	/// </summary>
	public int wardrobeItemId;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GWardrobeShopConfig> _dic=new IntObjectMap<GWardrobeShopConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GWardrobeShopConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GWardrobeShopConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GWardrobeShopConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gWardrobeShop");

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
	public static IntObjectMap<GWardrobeShopConfig> getGDic()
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

		costCoin=new DIntData();
		costCoin.readBytesFull(stream);

		id=stream.readInt();

		limitTimeCostCoin=new DIntData();
		limitTimeCostCoin.readBytesFull(stream);

		limitTimeEndTime=stream.readUTF();

		limitTimeProductId=stream.readInt();

		originalCost=stream.readFloat();

		productId=stream.readInt();

		recommend=stream.readBoolean();

		sellType=stream.readInt();

		wardrobeItemId=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		if(costCoin!=null)
		{
			costCoin.writeBytesFull(stream);
		}
		else
		{
			nullObjError("costCoin");
		}

		stream.writeInt(id);

		if(limitTimeCostCoin!=null)
		{
			limitTimeCostCoin.writeBytesFull(stream);
		}
		else
		{
			nullObjError("limitTimeCostCoin");
		}

		stream.writeUTF(limitTimeEndTime);

		stream.writeInt(limitTimeProductId);

		stream.writeFloat(originalCost);

		stream.writeInt(productId);

		stream.writeBoolean(recommend);

		stream.writeInt(sellType);

		stream.writeInt(wardrobeItemId);

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读完后构造派生字段
	/// </summary>
	protected override void afterRead()
	{
		base.afterRead();

		limitTimeEndTimeT=new TimeExpression(limitTimeEndTime);
	}
}
