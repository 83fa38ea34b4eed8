/*
 * Holds one row of the boardGame table: costs stored as longs, counts and ids as ints, and four
 * int arrays. Rows live in one static IntObjectMap keyed by id, which starts empty. setGDic
 * installs a full map, addGDic merges a delta and removes the ids listed under "gBoardGame", and
 * getG or getGDic read from the map. toReadBytesFull and toWriteBytesFull mirror each other field
 * for field, including whether each value is a long or an int, so any change to one must be made
 * to the other.
 */
using System;
using ShineEngine;

/// <summary>
/// boardGame表配置
/// </summary>
public class GBoardGameConfig:BaseConfig
{
	/// <summary>
	/// buy hand card cost
	/// </summary>
	public long buyHandCardCost;

	/// <summary>
	/// first free
	/// </summary>
	public int[] firstFree;

	/// <summary>
	/// hand card critical show buy
	/// </summary>
	public int handCardCriticalShowBuy;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// init hand card num
	/// </summary>
	public int initHandCardNum;

	/// <summary>
	/// item id
	/// </summary>
	public int itemId;

	/// <summary>
	/// levels
	/// </summary>
	public int[] levels;

	/// <summary>
	/// reduce hand card cdcost
	/// </summary>
	public long reduceHandCardCDCost;

	/// <summary>
	/// success hand card num
	/// </summary>
	public int[] successHandCardNum;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GBoardGameConfig> _dic=new IntObjectMap<GBoardGameConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GBoardGameConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GBoardGameConfig> dic)
	{
		// The caller's map object becomes the store itself; no copy is taken.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GBoardGameConfig> dic)
	{
		_dic.putAll(dic);

		// Removal keys are applied after the merge, so a deletion wins over an entry that was just
		// added.
		string[] keys=BaseC.config.getRemoveKeyArr("gBoardGame");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Each removal string must parse as an int id, for example "7"; other text makes
			// Convert.ToInt32 throw.
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GBoardGameConfig> getGDic()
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

		// buyHandCardCost and reduceHandCardCDCost use readLong and writeLong. Reading either as
		// an int would shift every field after it.
		buyHandCardCost=stream.readLong();

		{
			int len1=stream.readLen();
			// The array is reallocated only when it is null or its length differs from the count
			// read. Otherwise the same array object is refilled.
			if(firstFree==null || firstFree.Length!=len1)
				firstFree=new int[len1];
			int[] arr1=firstFree;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		handCardCriticalShowBuy=stream.readInt();

		id=stream.readInt();

		initHandCardNum=stream.readInt();

		itemId=stream.readInt();

		{
			int len1=stream.readLen();
			if(levels==null || levels.Length!=len1)
				levels=new int[len1];
			int[] arr1=levels;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		reduceHandCardCDCost=stream.readLong();

		{
			int len1=stream.readLen();
			if(successHandCardNum==null || successHandCardNum.Length!=len1)
				successHandCardNum=new int[len1];
			int[] arr1=successHandCardNum;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeLong(buyHandCardCost);

		// When firstFree is null, nothing is written for it and nullObjError is given the field
		// name.
		if(firstFree!=null)
		{
			int[] arr1=firstFree;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("firstFree");
		}

		stream.writeInt(handCardCriticalShowBuy);

		stream.writeInt(id);

		stream.writeInt(initHandCardNum);

		stream.writeInt(itemId);

		if(levels!=null)
		{
			int[] arr1=levels;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("levels");
		}

		stream.writeLong(reduceHandCardCDCost);

		if(successHandCardNum!=null)
		{
			int[] arr1=successHandCardNum;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("successHandCardNum");
		}

		stream.endWriteObj(_off);
	}
}
