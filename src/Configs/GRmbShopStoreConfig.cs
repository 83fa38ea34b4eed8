using System;
using ShineEngine;

/// <summary>
/// rmbShopStore表配置
/// </summary>
public class GRmbShopStoreConfig:BaseConfig
{
	/// <summary>
	/// ab test type
	/// </summary>
	public int[] abTestType;

	/// <summary>
	/// activity items
	/// </summary>
	public int[][] activityItems;

	/// <summary>
	/// ad layer type
	/// </summary>
	public int adLayerType;

	/// <summary>
	/// country type
	/// </summary>
	public int countryType;

	/// <summary>
	/// discount
	/// </summary>
	public int discount;

	/// <summary>
	/// extra coin
	/// </summary>
	public int extraCoin;

	/// <summary>
	/// first sight
	/// </summary>
	public bool firstSight;

	/// <summary>
	/// function id
	/// </summary>
	public int functionID;

	/// <summary>
	/// hide level
	/// </summary>
	public int hideLevel;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// is double
	/// </summary>
	public bool isDouble;

	/// <summary>
	/// is show
	/// </summary>
	public bool isShow;

	/// <summary>
	/// name
	/// </summary>
	public string name;

	/// <summary>
	/// origin price
	/// </summary>
	public int originPrice;

	/// <summary>
	/// pack type
	/// </summary>
	public int packType;

	/// <summary>
	/// priority
	/// </summary>
	public int priority;

	/// <summary>
	/// product id
	/// </summary>
	public int productId;

	/// <summary>
	/// promot pic
	/// </summary>
	public string promotPic;

	/// <summary>
	/// show level
	/// </summary>
	public int showLevel;

	/// <summary>
	/// store type
	/// </summary>
	public int storeType;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GRmbShopStoreConfig> _dic=new IntObjectMap<GRmbShopStoreConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GRmbShopStoreConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GRmbShopStoreConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GRmbShopStoreConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gRmbShopStore");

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
	public static IntObjectMap<GRmbShopStoreConfig> getGDic()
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

		{
			int len1=stream.readLen();
			if(abTestType==null || abTestType.Length!=len1)
				abTestType=new int[len1];
			int[] arr1=abTestType;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(activityItems==null || activityItems.Length!=len1)
				activityItems=new int[len1][];
			int[][] arr1=activityItems;
			for(int i1=0;i1<len1;++i1)
			{
				int[] val1;
				int len2=stream.readLen();
				int[] arr2=new int[len2];
				for(int i2=0;i2<len2;++i2)
				{
					int val2;
					val2=stream.readInt();
					arr2[i2]=val2;
				}
				val1=arr2;
				arr1[i1]=val1;
			}
		}

		adLayerType=stream.readInt();

		countryType=stream.readInt();

		discount=stream.readInt();

		extraCoin=stream.readInt();

		firstSight=stream.readBoolean();

		functionID=stream.readInt();

		hideLevel=stream.readInt();

		id=stream.readInt();

		isDouble=stream.readBoolean();

		isShow=stream.readBoolean();

		name=stream.readUTF();

		originPrice=stream.readInt();

		packType=stream.readInt();

		priority=stream.readInt();

		productId=stream.readInt();

		promotPic=stream.readUTF();

		showLevel=stream.readInt();

		storeType=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		if(abTestType!=null)
		{
			int[] arr1=abTestType;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("abTestType");
		}

		if(activityItems!=null)
		{
			int[][] arr1=activityItems;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[] val1=arr1[i1];
				if(val1!=null)
				{
					int[] arr2=val1;
					stream.writeLen(arr2.Length);
					for(int i2=0,len2=arr2.Length;i2<len2;++i2)
					{
						int val2=arr2[i2];
						stream.writeInt(val2);
					}
				}
				else
				{
					nullObjError("activityItems");
				}
			}
		}
		else
		{
			nullObjError("activityItems");
		}

		stream.writeInt(adLayerType);

		stream.writeInt(countryType);

		stream.writeInt(discount);

		stream.writeInt(extraCoin);

		stream.writeBoolean(firstSight);

		stream.writeInt(functionID);

		stream.writeInt(hideLevel);

		stream.writeInt(id);

		stream.writeBoolean(isDouble);

		stream.writeBoolean(isShow);

		stream.writeUTF(name);

		stream.writeInt(originPrice);

		stream.writeInt(packType);

		stream.writeInt(priority);

		stream.writeInt(productId);

		stream.writeUTF(promotPic);

		stream.writeInt(showLevel);

		stream.writeInt(storeType);

		stream.endWriteObj(_off);
	}
}
