/*
 * Holds one row of the fishing-main table and a static map of all rows keyed by their int id. Rows
 * are serialized field by field in a fixed order that reading and writing share. Besides plain
 * ints and int arrays, the costs array holds nested DIntData records, which serialize themselves
 * through readBytesFull and writeBytesFull. setGDic replaces the map, and addGDic merges into it
 * and then drops keys named as removed.
 */
using System;
using ShineEngine;

/// <summary>
/// fishingMain表配置
/// </summary>
public class GFishingMainConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// convert ratio
	/// </summary>
	public int[] convertRatio;

	/// <summary>
	/// costs
	/// </summary>
	public DIntData[] costs;

	/// <summary>
	/// every depth add
	/// </summary>
	public int everyDepthAdd;

	/// <summary>
	/// normal gift count
	/// </summary>
	public int normalGiftCount;

	/// <summary>
	/// normal gift time
	/// </summary>
	public int normalGiftTime;

	/// <summary>
	/// open convert abn test
	/// </summary>
	public int[] openConvertAbnTest;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GFishingMainConfig> _dic=new IntObjectMap<GFishingMainConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GFishingMainConfig getG(int id)
	{
		// Looks up the row directly by its id; the key is not packed with any other value.
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GFishingMainConfig> dic)
	{
		// Replaces the map reference itself, so getG and getGDic both see the new map from this
		// point on.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GFishingMainConfig> dic)
	{
		// Entries in dic overwrite existing ones with the same id. The removal pass then runs over
		// the merged result.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gFishingMain");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// A key that is not an integer, or is outside the int range, makes Convert.ToInt32
			// throw.
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GFishingMainConfig> getGDic()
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

		id=stream.readInt();

		{
			int len1=stream.readLen();
			// The array is reused only when its length matches; otherwise it is replaced by a new
			// array sized to the stream's length.
			if(convertRatio==null || convertRatio.Length!=len1)
				convertRatio=new int[len1];
			int[] arr1=convertRatio;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(costs==null || costs.Length!=len1)
				costs=new DIntData[len1];
			DIntData[] arr1=costs;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				// A new DIntData is created for every element, even when the array is reused, so
				// no element keeps values from an earlier read.
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		everyDepthAdd=stream.readInt();

		normalGiftCount=stream.readInt();

		normalGiftTime=stream.readInt();

		{
			int len1=stream.readLen();
			if(openConvertAbnTest==null || openConvertAbnTest.Length!=len1)
				openConvertAbnTest=new int[len1];
			int[] arr1=openConvertAbnTest;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		// The stream order here is id, convertRatio, costs, the three ints, then
		// openConvertAbnTest, and toWriteBytesFull must write in that same order.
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

		if(convertRatio!=null)
		{
			int[] arr1=convertRatio;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("convertRatio");
		}

		if(costs!=null)
		{
			DIntData[] arr1=costs;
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
					// A null element and a null array both report the name "costs".
					nullObjError("costs");
				}
			}
		}
		else
		{
			nullObjError("costs");
		}

		stream.writeInt(everyDepthAdd);

		stream.writeInt(normalGiftCount);

		stream.writeInt(normalGiftTime);

		if(openConvertAbnTest!=null)
		{
			int[] arr1=openConvertAbnTest;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("openConvertAbnTest");
		}

		stream.endWriteObj(_off);
	}
}
