/*
 * Holds one row of the decorateArea table: an area given as rows of ints, a float sign position
 * and an unlock condition list, with rows kept by id in a static int map. setGDic swaps the whole
 * map, and addGDic merges an incremental map and then deletes the listed keys. The reader and
 * writer both handle area, id, signPos and unlockCondition in that order.
 */
using System;
using ShineEngine;

/// <summary>
/// decorateArea表配置
/// </summary>
public class GDecorateAreaConfig:BaseConfig
{
	/// <summary>
	/// area
	/// </summary>
	public int[][] area;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// sign pos
	/// </summary>
	public float[] signPos;

	/// <summary>
	/// unlock condition
	/// </summary>
	public int[] unlockCondition;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GDecorateAreaConfig> _dic=new IntObjectMap<GDecorateAreaConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GDecorateAreaConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GDecorateAreaConfig> dic)
	{
		// Replaces the map reference, so earlier rows and incremental additions are no longer
		// reachable through getG.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GDecorateAreaConfig> dic)
	{
		_dic.putAll(dic);

		// Removal runs after the merge, so an id that is both added and listed for removal ends up
		// absent.
		string[] keys=BaseC.config.getRemoveKeyArr("gDecorateArea");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Convert.ToInt32 throws on a key that is not an integer string; removals made before
			// that key stay applied.
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GDecorateAreaConfig> getGDic()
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
			// The outer area array is reused only when its length matches. Each inner row is read
			// as its own length followed by that many ints, so rows can differ in size, for
			// example [[1,2],[3,4,5]].
			if(area==null || area.Length!=len1)
				area=new int[len1][];
			int[][] arr1=area;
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

		id=stream.readInt();

		{
			int len1=stream.readLen();
			// signPos reuses its array on a length match, as the int lists do, and fills it with
			// readFloat to pair with writeFloat.
			if(signPos==null || signPos.Length!=len1)
				signPos=new float[len1];
			float[] arr1=signPos;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(unlockCondition==null || unlockCondition.Length!=len1)
				unlockCondition=new int[len1];
			int[] arr1=unlockCondition;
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

		// Each nested row is written with its own length so the reader can rebuild rows of
		// different sizes. A null area or null row writes no data for itself and calls
		// nullObjError.
		if(area!=null)
		{
			int[][] arr1=area;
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
					nullObjError("area");
				}
			}
		}
		else
		{
			nullObjError("area");
		}

		stream.writeInt(id);

		if(signPos!=null)
		{
			float[] arr1=signPos;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("signPos");
		}

		// unlockCondition is the last field, so endWriteObj closes the object right after it,
		// matching the reader.
		if(unlockCondition!=null)
		{
			int[] arr1=unlockCondition;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("unlockCondition");
		}

		stream.endWriteObj(_off);
	}
}
