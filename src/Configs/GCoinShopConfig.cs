/*
 * One row of a coin shop table keyed by id, holding a flat cost array, a jagged per-layer cost
 * array, an array of DIntData rewards and three ints, with all rows in a static map served by
 * getG. Fields travel in the order costCurrency, id, layerCost, layerRewardID, rewardID,
 * ticketFactor, which puts an array ahead of id, and toWriteBytesFull must keep that order.
 * addGDic merges new rows and then drops the ids listed for "gCoinShop".
 */
using System;
using ShineEngine;

/// <summary>
/// coinShop表配置
/// </summary>
public class GCoinShopConfig:BaseConfig
{
	/// <summary>
	/// cost currency
	/// </summary>
	public int[] costCurrency;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// layer cost
	/// </summary>
	public int[][] layerCost;

	/// <summary>
	/// layer reward id
	/// </summary>
	public DIntData[] layerRewardID;

	/// <summary>
	/// reward id
	/// </summary>
	public int rewardID;

	/// <summary>
	/// ticket factor
	/// </summary>
	public int ticketFactor;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GCoinShopConfig> _dic=new IntObjectMap<GCoinShopConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GCoinShopConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GCoinShopConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GCoinShopConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gCoinShop");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt32(keys[i]));
		}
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
			if(costCurrency==null || costCurrency.Length!=len1)
				costCurrency=new int[len1];
			int[] arr1=costCurrency;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		id=stream.readInt();

		{
			int len1=stream.readLen();
			// Only the outer array may be reused; inner rows are allocated on each read. For
			// layerCost [[1,2],[3]] the stream holds the count 2, then a row of length 2 with 1
			// and 2, then a row of length 1 with 3.
			if(layerCost==null || layerCost.Length!=len1)
				layerCost=new int[len1][];
			int[][] arr1=layerCost;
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

		{
			int len1=stream.readLen();
			if(layerRewardID==null || layerRewardID.Length!=len1)
				layerRewardID=new DIntData[len1];
			DIntData[] arr1=layerRewardID;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				// Each DIntData is freshly created and reads its own bytes, so earlier element
				// objects are not reused even when the array is.
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		// rewardID and ticketFactor follow the arrays, so their position in the stream depends on
		// the arrays' lengths.
		rewardID=stream.readInt();

		ticketFactor=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		if(costCurrency!=null)
		{
			int[] arr1=costCurrency;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("costCurrency");
		}

		stream.writeInt(id);

		if(layerCost!=null)
		{
			int[][] arr1=layerCost;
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
					nullObjError("layerCost");
				}
			}
		}
		else
		{
			nullObjError("layerCost");
		}

		if(layerRewardID!=null)
		{
			DIntData[] arr1=layerRewardID;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				DIntData val1=arr1[i1];
				if(val1!=null)
				{
					// Each element writes itself with writeBytesFull, matching readBytesFull on
					// the read side.
					val1.writeBytesFull(stream);
				}
				else
				{
					nullObjError("layerRewardID");
				}
			}
		}
		else
		{
			nullObjError("layerRewardID");
		}

		stream.writeInt(rewardID);

		stream.writeInt(ticketFactor);

		stream.endWriteObj(_off);
	}
}
