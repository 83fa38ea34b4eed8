/*
 * One row keyed by id with three int arrays and a describe string, held in a static map that getG
 * reads, replaced via setGDic or merged via addGDic, with the ids listed for "gCoinShopProp"
 * removed afterwards. Each array goes into the stream as its length followed by that many ints.
 * The read and write methods walk id, betShopIDs, describe, numBet and shopIDs in the same order.
 */
using System;
using ShineEngine;

/// <summary>
/// coinShopProp表配置
/// </summary>
public class GCoinShopPropConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// bet shop ids
	/// </summary>
	public int[] betShopIDs;

	/// <summary>
	/// describe
	/// </summary>
	public string describe;

	/// <summary>
	/// num bet
	/// </summary>
	public int[] numBet;

	/// <summary>
	/// shop ids
	/// </summary>
	public int[] shopIDs;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GCoinShopPropConfig> _dic=new IntObjectMap<GCoinShopPropConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GCoinShopPropConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GCoinShopPropConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GCoinShopPropConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gCoinShopProp");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Keys are parsed with Convert.ToInt32, so a key such as "15" removes row 15.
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

		id=stream.readInt();

		{
			int len1=stream.readLen();
			// An array whose length matches the incoming count is reused in place; for example, a
			// betShopIDs of length 4 with a count of 4 keeps the same object.
			if(betShopIDs==null || betShopIDs.Length!=len1)
				betShopIDs=new int[len1];
			int[] arr1=betShopIDs;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		// describe sits between two arrays, so its bytes must be read exactly here for numBet to
		// start at the right offset.
		describe=stream.readUTF();

		{
			int len1=stream.readLen();
			if(numBet==null || numBet.Length!=len1)
				numBet=new int[len1];
			int[] arr1=numBet;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(shopIDs==null || shopIDs.Length!=len1)
				shopIDs=new int[len1];
			int[] arr1=shopIDs;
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

		stream.writeInt(id);

		if(betShopIDs!=null)
		{
			int[] arr1=betShopIDs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("betShopIDs");
		}

		stream.writeUTF(describe);

		// The same null check guards each array; a non-null empty array writes just a zero length.
		if(numBet!=null)
		{
			int[] arr1=numBet;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("numBet");
		}

		if(shopIDs!=null)
		{
			int[] arr1=shopIDs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("shopIDs");
		}

		stream.endWriteObj(_off);
	}
}
