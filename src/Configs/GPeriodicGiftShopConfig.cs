/*
 * Keeps periodicGiftShop rows in a static map keyed by a long built from funcId and id.
 * getFuncIdByShopId finds the row whose giftShopId list contains a given shop id by scanning all
 * values. Reading and writing share one field order, and each array is stored as a length followed
 * by its ints.
 */
using System;
using ShineEngine;

/// <summary>
/// periodicGiftShop表配置
/// </summary>
public class GPeriodicGiftShopConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// box icon
	/// </summary>
	public string boxIcon;

	/// <summary>
	/// discount
	/// </summary>
	public int[] discount;

	/// <summary>
	/// func id
	/// </summary>
	public int funcId;

	/// <summary>
	/// gift shop id
	/// </summary>
	public int[] giftShopId;

	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// price
	/// </summary>
	public int price;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GPeriodicGiftShopConfig> _dic=new LongObjectMap<GPeriodicGiftShopConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GPeriodicGiftShopConfig getG(int funcId,int id)
	{
		// funcId fills the high 32 bits and id fills the low 32, with the uint cast keeping a
		// negative id out of the high half. For example, funcId 2 and id 1 give 8589934593.
		return _dic.get((long)funcId<<32 | (uint)id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GPeriodicGiftShopConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GPeriodicGiftShopConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gPeriodicGiftShop");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal keys must be combined long keys written in decimal, or Convert.ToInt64
			// throws.
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 按商品id取周期礼包配置(没有为null)
	/// </summary>
	public static GPeriodicGiftShopConfig getFuncIdByShopId(int shopId)
	{
		GPeriodicGiftShopConfig re=null;

		_dic.forEachValue(v=>
		{
			// The whole row is returned, not a funcId. Array.IndexOf throws on a null array, so
			// each row's giftShopId must be set. If shop id 40 appears in two rows, the first row
			// in forEachValue order is returned.
			if(re==null && Array.IndexOf(v.giftShopId,shopId)>=0)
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

		boxIcon=stream.readUTF();

		{
			int len1=stream.readLen();
			// The array is reused only when the incoming length matches its current length.
			if(discount==null || discount.Length!=len1)
				discount=new int[len1];
			int[] arr1=discount;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		funcId=stream.readInt();

		{
			int len1=stream.readLen();
			if(giftShopId==null || giftShopId.Length!=len1)
				giftShopId=new int[len1];
			int[] arr1=giftShopId;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		icon=stream.readUTF();

		price=stream.readInt();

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

		stream.writeUTF(boxIcon);

		// A null discount or giftShopId is passed to nullObjError rather than written, and no
		// length is written for it.
		if(discount!=null)
		{
			int[] arr1=discount;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("discount");
		}

		stream.writeInt(funcId);

		if(giftShopId!=null)
		{
			int[] arr1=giftShopId;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("giftShopId");
		}

		stream.writeUTF(icon);

		stream.writeInt(price);

		stream.endWriteObj(_off);
	}
}
