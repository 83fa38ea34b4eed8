/*
 * Holds one row of the buildingItemGroup table and a static map of all rows, keyed by a long that
 * packs the building id and the group id. Rows reach the map whole through setGDic, or
 * incrementally through addGDic, which merges and then drops the keys listed for removal. getG and
 * getMainIDByRelationID look rows up by the (buildingID, id) pair. toReadBytesFull and
 * toWriteBytesFull must visit the fields in exactly the same order, because only that order tells
 * the reader which value is which.
 */
using System;
using ShineEngine;

/// <summary>
/// buildingItemGroup表配置
/// </summary>
public class GBuildingItemGroupConfig:BaseConfig
{
	/// <summary>
	/// building id
	/// </summary>
	public int buildingID;

	/// <summary>
	/// building item ids
	/// </summary>
	public int[] buildingItemIDs;

	/// <summary>
	/// change anim offset
	/// </summary>
	public float[] changeAnimOffset;

	/// <summary>
	/// change anim scale
	/// </summary>
	public float[] changeAnimScale;

	/// <summary>
	/// clear anim offset
	/// </summary>
	public float[] clearAnimOffset;

	/// <summary>
	/// clear anim scale
	/// </summary>
	public float[] clearAnimScale;

	/// <summary>
	/// clear anim type
	/// </summary>
	public int clearAnimType;

	/// <summary>
	/// default select item index
	/// </summary>
	public int defaultSelectItemIndex;

	/// <summary>
	/// function id
	/// </summary>
	public int[] functionID;

	/// <summary>
	/// function type
	/// </summary>
	public int[] functionType;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// no change effect
	/// </summary>
	public int noChangeEffect;

	/// <summary>
	/// old build item
	/// </summary>
	public int oldBuildItem;

	/// <summary>
	/// relation ids
	/// </summary>
	public int[] relationIDs;

	/// <summary>
	/// main id
	/// </summary>
	public int mainID;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GBuildingItemGroupConfig> _dic=new LongObjectMap<GBuildingItemGroupConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GBuildingItemGroupConfig getG(int buildingID,int id)
	{
		// buildingID fills the high 32 bits and id the low 32. Casting id to uint keeps a negative
		// id from sign-extending over the high half. Example: buildingID 3 and id 5 give 3<<32 =
		// 12884901888, then OR 5 = 12884901893. getMainIDByRelationID tests the result for null.
		return _dic.get((long)buildingID<<32 | (uint)id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GBuildingItemGroupConfig> dic)
	{
		// Replaces the map reference outright, so rows from the previous map are gone, and later
		// addGDic calls edit the instance passed here.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GBuildingItemGroupConfig> dic)
	{
		// Merging first and removing afterwards means a key listed for removal is dropped even if
		// dic has just supplied it.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gBuildingItemGroup");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal keys are the packed long written as a decimal string, e.g. "12884901893" for
			// building 3, group 5. Convert.ToInt64 throws on text that is not a number.
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static LongObjectMap<GBuildingItemGroupConfig> getGDic()
	{
		// Returns the live map rather than a copy, so a caller's changes show up in getG.
		return _dic;
	}

	/// <summary>
	/// 关联物件组id转主物件组id(mainID大于0时为主组,否则本身为主组;没有配置时原样返回)
	/// </summary>
	public static int getMainIDByRelationID(int buildingID,int id)
	{
		// Example: group 12 of building 3 with mainID 7 returns 7. A group with mainID 0, or with
		// no row at all, returns 12 unchanged.
		GBuildingItemGroupConfig config=getG(buildingID,id);

		if(config==null || config.mainID<=0)
			return id;

		return config.mainID;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// Base fields are read before startReadObj. The offset it returns is handed back to
		// endReadObj once this object's own fields are read.
		int _off=stream.startReadObj();

		// Values are read in the order toWriteBytesFull writes them. Inserting or moving a field
		// in only one of the two methods shifts every later value.
		buildingID=stream.readInt();

		{
			int len1=stream.readLen();
			// An array is reused when its length equals the incoming length, and reallocated
			// otherwise. A length of 0 yields an empty array, never null.
			if(buildingItemIDs==null || buildingItemIDs.Length!=len1)
				buildingItemIDs=new int[len1];
			int[] arr1=buildingItemIDs;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(changeAnimOffset==null || changeAnimOffset.Length!=len1)
				changeAnimOffset=new float[len1];
			float[] arr1=changeAnimOffset;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(changeAnimScale==null || changeAnimScale.Length!=len1)
				changeAnimScale=new float[len1];
			float[] arr1=changeAnimScale;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(clearAnimOffset==null || clearAnimOffset.Length!=len1)
				clearAnimOffset=new float[len1];
			float[] arr1=clearAnimOffset;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(clearAnimScale==null || clearAnimScale.Length!=len1)
				clearAnimScale=new float[len1];
			float[] arr1=clearAnimScale;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		clearAnimType=stream.readInt();

		defaultSelectItemIndex=stream.readInt();

		{
			int len1=stream.readLen();
			if(functionID==null || functionID.Length!=len1)
				functionID=new int[len1];
			int[] arr1=functionID;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(functionType==null || functionType.Length!=len1)
				functionType=new int[len1];
			int[] arr1=functionType;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		id=stream.readInt();

		noChangeEffect=stream.readInt();

		oldBuildItem=stream.readInt();

		{
			int len1=stream.readLen();
			if(relationIDs==null || relationIDs.Length!=len1)
				relationIDs=new int[len1];
			int[] arr1=relationIDs;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		mainID=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		// Mirrors the read: base fields come first, then this object's fields between
		// startWriteObj and endWriteObj. Each array is written as its length followed by its
		// elements.
		int _off=stream.startWriteObj();

		stream.writeInt(buildingID);

		if(buildingItemIDs!=null)
		{
			int[] arr1=buildingItemIDs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			// A null array is not written as empty. Only nullObjError receives the field name, and
			// nothing for this field goes to the stream.
			nullObjError("buildingItemIDs");
		}

		if(changeAnimOffset!=null)
		{
			float[] arr1=changeAnimOffset;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("changeAnimOffset");
		}

		if(changeAnimScale!=null)
		{
			float[] arr1=changeAnimScale;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("changeAnimScale");
		}

		if(clearAnimOffset!=null)
		{
			float[] arr1=clearAnimOffset;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("clearAnimOffset");
		}

		if(clearAnimScale!=null)
		{
			float[] arr1=clearAnimScale;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("clearAnimScale");
		}

		stream.writeInt(clearAnimType);

		stream.writeInt(defaultSelectItemIndex);

		if(functionID!=null)
		{
			int[] arr1=functionID;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("functionID");
		}

		if(functionType!=null)
		{
			int[] arr1=functionType;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("functionType");
		}

		stream.writeInt(id);

		stream.writeInt(noChangeEffect);

		stream.writeInt(oldBuildItem);

		if(relationIDs!=null)
		{
			int[] arr1=relationIDs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("relationIDs");
		}

		stream.writeInt(mainID);

		stream.endWriteObj(_off);
	}
}
