/*
 * Holds rows of a config table keyed by int id, each with prices, a list of DIntData entries, two
 * longs and a float, in a static id-to-row map. setGDic replaces that map, addGDic merges a batch
 * and then deletes the keys listed as removed, and getG looks up the current map. Reading and
 * writing walk the fields in one fixed order after the base fields, so the two overrides must
 * change together.
 */
using System;
using ShineEngine;

/// <summary>
/// pigSavingPot表配置
/// </summary>
public class GPigSavingPotConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// base num
	/// </summary>
	public int baseNum;

	/// <summary>
	/// buy price
	/// </summary>
	public int buyPrice;

	/// <summary>
	/// discount price
	/// </summary>
	public DIntData[] discountPrice;

	/// <summary>
	/// max
	/// </summary>
	public long max;

	/// <summary>
	/// return ratio
	/// </summary>
	public long returnRatio;

	/// <summary>
	/// saving pot ratio
	/// </summary>
	public float savingPotRatio;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GPigSavingPotConfig> _dic=new IntObjectMap<GPigSavingPotConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GPigSavingPotConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GPigSavingPotConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GPigSavingPotConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gPigSavingPot");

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

		id=stream.readInt();

		baseNum=stream.readInt();

		buyPrice=stream.readInt();

		{
			int len1=stream.readLen();
			// The array object is reused when the length matches, but every slot still gets a
			// newly constructed DIntData, so no element from an earlier read survives a reread.
			if(discountPrice==null || discountPrice.Length!=len1)
				discountPrice=new DIntData[len1];
			DIntData[] arr1=discountPrice;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		max=stream.readLong();

		returnRatio=stream.readLong();

		savingPotRatio=stream.readFloat();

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

		stream.writeInt(baseNum);

		stream.writeInt(buyPrice);

		// A null array writes no length prefix and only reports through nullObjError. A null
		// element inside the array is reported the same way, and nothing is written for it.
		if(discountPrice!=null)
		{
			DIntData[] arr1=discountPrice;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				DIntData val1=arr1[i1];
				if(val1!=null)
				{
					val1.writeBytesFull(stream);
				}
				else
				{
					nullObjError("discountPrice");
				}
			}
		}
		else
		{
			nullObjError("discountPrice");
		}

		stream.writeLong(max);

		stream.writeLong(returnRatio);

		stream.writeFloat(savingPotRatio);

		stream.endWriteObj(_off);
	}
}
