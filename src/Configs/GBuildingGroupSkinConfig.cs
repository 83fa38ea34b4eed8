/*
 * Holds one building skin row with costs, items, camera settings, time limits and two function
 * ids, and stores all rows in a static map keyed by id. Besides the id lookup, it keeps two
 * secondary indexes keyed by a packed (function id, layer type) pair and a packed (relation
 * function id, layer type) pair. Only afterReadConfigAll builds those indexes, so it must run
 * after setGDic or addGDic has filled the id map, or the pair lookups still see the previous data.
 * Serialization reads and writes the fields in one fixed order that both methods must share.
 */
using System;
using ShineEngine;

/// <summary>
/// buildingGroupSkin表配置
/// </summary>
public class GBuildingGroupSkinConfig:BaseConfig
{
	/// <summary>
	/// building id
	/// </summary>
	public int buildingID;

	/// <summary>
	/// building item cost
	/// </summary>
	public int[] buildingItemCost;

	/// <summary>
	/// building items
	/// </summary>
	public int[] buildingItems;

	/// <summary>
	/// camera depth
	/// </summary>
	public float cameraDepth;

	/// <summary>
	/// camera pos
	/// </summary>
	public float[] cameraPos;

	/// <summary>
	/// cost keys
	/// </summary>
	public string[] costKeys;

	/// <summary>
	/// cost scores
	/// </summary>
	public int[] costScores;

	/// <summary>
	/// discount
	/// </summary>
	public int discount;

	/// <summary>
	/// function id
	/// </summary>
	public int functionID;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// key good id
	/// </summary>
	public int keyGoodId;

	/// <summary>
	/// second last time
	/// </summary>
	public int secondLastTime;

	/// <summary>
	/// timeout time
	/// </summary>
	public int timeoutTime;

	/// <summary>
	/// ui bg icon
	/// </summary>
	public string uiBgIcon;

	/// <summary>
	/// relation function id
	/// </summary>
	public int relationFunctionID;

	/// <summary>
	/// layer type
	/// </summary>
	public int layerType;

	/// <summary>
	/// (功能id,层类型)->配置
	/// </summary>
	private static LongObjectMap<GBuildingGroupSkinConfig> _functionDic=new LongObjectMap<GBuildingGroupSkinConfig>();

	/// <summary>
	/// (关联功能id,层类型)->配置
	/// </summary>
	private static LongObjectMap<GBuildingGroupSkinConfig> _relationDic=new LongObjectMap<GBuildingGroupSkinConfig>();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GBuildingGroupSkinConfig> _dic=new IntObjectMap<GBuildingGroupSkinConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GBuildingGroupSkinConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GBuildingGroupSkinConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GBuildingGroupSkinConfig> dic)
	{
		_dic.putAll(dic);

		// Removal keys are parsed with Convert.ToInt32, so each listed key must be a plain decimal
		// id.
		string[] keys=BaseC.config.getRemoveKeyArr("gBuildingGroupSkin");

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
	public static IntObjectMap<GBuildingGroupSkinConfig> getGDic()
	{
		// Returns the live map, not a copy, so changes a caller makes show up in getG and in the
		// next afterReadConfigAll.
		return _dic;
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		// Fresh maps are created rather than cleared, so a row removed from _dic since the last
		// call also disappears from both indexes.
		_functionDic=new LongObjectMap<GBuildingGroupSkinConfig>();
		_relationDic=new LongObjectMap<GBuildingGroupSkinConfig>();

		_dic.forEachValue(v=>
		{
			// The key puts functionID in the high 32 bits and layerType in the low 32. The uint
			// cast stops a negative layerType from sign-extending over the high half. Example:
			// functionID 3 and layerType 5 give 3<<32 | 5 = 12884901893. A map holds one value per
			// key, so rows that share a pair keep only one entry.
			_functionDic.put((long)v.functionID<<32 | (uint)v.layerType,v);
			// Uses the same packing with relationFunctionID, so a row can be reached through both
			// indexes even when its two ids differ.
			_relationDic.put((long)v.relationFunctionID<<32 | (uint)v.layerType,v);
		});
	}

	/// <summary>
	/// 按功能id与层类型获取
	/// </summary>
	public static GBuildingGroupSkinConfig getConfigByFunctionID(int functionID,int layerType)
	{
		// Packs the arguments exactly as afterReadConfigAll does; a change to one packing must be
		// made in the other too.
		return _functionDic.get((long)functionID<<32 | (uint)layerType);
	}

	/// <summary>
	/// 按关联功能id与层类型获取
	/// </summary>
	public static GBuildingGroupSkinConfig getConfigByRelationFunctionID(int relationFunctionID,int layerType)
	{
		return _relationDic.get((long)relationFunctionID<<32 | (uint)layerType);
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		buildingID=stream.readInt();

		{
			// Each one-dimensional array is read as a length followed by that many elements, and
			// the current array is reused when the length matches.
			int len1=stream.readLen();
			if(buildingItemCost==null || buildingItemCost.Length!=len1)
				buildingItemCost=new int[len1];
			int[] arr1=buildingItemCost;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(buildingItems==null || buildingItems.Length!=len1)
				buildingItems=new int[len1];
			int[] arr1=buildingItems;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		cameraDepth=stream.readFloat();

		{
			int len1=stream.readLen();
			if(cameraPos==null || cameraPos.Length!=len1)
				cameraPos=new float[len1];
			float[] arr1=cameraPos;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(costKeys==null || costKeys.Length!=len1)
				costKeys=new string[len1];
			string[] arr1=costKeys;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				// Strings in costKeys are read with readUTF, the counterpart of the writeUTF used
				// when writing.
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(costScores==null || costScores.Length!=len1)
				costScores=new int[len1];
			int[] arr1=costScores;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		// The scalar fields from discount to layerType follow the arrays in the exact order
		// toWriteBytesFull emits them; reordering either side shifts every later field.
		discount=stream.readInt();

		functionID=stream.readInt();

		id=stream.readInt();

		keyGoodId=stream.readInt();

		secondLastTime=stream.readInt();

		timeoutTime=stream.readInt();

		uiBgIcon=stream.readUTF();

		relationFunctionID=stream.readInt();

		layerType=stream.readInt();

		// The offset returned by startReadObj is handed back here to close this object's section
		// of the stream.
		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(buildingID);

		// A null array writes no length and no elements; only nullObjError is called, with the
		// field name.
		if(buildingItemCost!=null)
		{
			int[] arr1=buildingItemCost;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("buildingItemCost");
		}

		if(buildingItems!=null)
		{
			int[] arr1=buildingItems;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("buildingItems");
		}

		stream.writeFloat(cameraDepth);

		if(cameraPos!=null)
		{
			float[] arr1=cameraPos;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("cameraPos");
		}

		if(costKeys!=null)
		{
			string[] arr1=costKeys;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("costKeys");
		}

		if(costScores!=null)
		{
			int[] arr1=costScores;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("costScores");
		}

		stream.writeInt(discount);

		stream.writeInt(functionID);

		stream.writeInt(id);

		stream.writeInt(keyGoodId);

		stream.writeInt(secondLastTime);

		stream.writeInt(timeoutTime);

		stream.writeUTF(uiBgIcon);

		stream.writeInt(relationFunctionID);

		stream.writeInt(layerType);

		stream.endWriteObj(_off);
	}
}
