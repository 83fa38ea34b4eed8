/*
 * Holds one row of the buildingMain table and a static map of rows keyed by the int id. Rows
 * arrive whole through setGDic, or incrementally through addGDic, which merges first and then
 * removes the ids listed for removal; getG and getGDic read the same live map. Serialization reads
 * and writes the fields in one fixed order. That includes two arrays of arrays whose inner arrays
 * each carry their own length.
 */
using System;
using ShineEngine;

/// <summary>
/// buildingMain表配置
/// </summary>
public class GBuildingMainConfig:BaseConfig
{
	/// <summary>
	/// behavior ids
	/// </summary>
	public int[][] behaviorIds;

	/// <summary>
	/// behavior position
	/// </summary>
	public float[][] behaviorPosition;

	/// <summary>
	/// camera position
	/// </summary>
	public float[] cameraPosition;

	/// <summary>
	/// dlc build id
	/// </summary>
	public int dlcBuildId;

	/// <summary>
	/// garbage ids
	/// </summary>
	public int[] garbageIDs;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// is new load type
	/// </summary>
	public bool isNewLoadType;

	/// <summary>
	/// name
	/// </summary>
	public string name;

	/// <summary>
	/// npc ids
	/// </summary>
	public int[] npcIds;

	/// <summary>
	/// old build item
	/// </summary>
	public int[] oldBuildItem;

	/// <summary>
	/// prefab
	/// </summary>
	public string prefab;

	/// <summary>
	/// room type
	/// </summary>
	public int roomType;

	/// <summary>
	/// unlock prosperity
	/// </summary>
	public int unlockProsperity;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GBuildingMainConfig> _dic=new IntObjectMap<GBuildingMainConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GBuildingMainConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GBuildingMainConfig> dic)
	{
		// Swaps in the whole map; addGDic afterwards edits this same instance.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GBuildingMainConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gBuildingMain");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal keys are decimal int strings. Convert.ToInt32 throws for text that is not a
			// number or falls outside the int range.
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GBuildingMainConfig> getGDic()
	{
		// Returns the live map, not a copy.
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
			// Only the outer array is reused when its length matches. Every inner array is
			// allocated anew on each read, so old inner arrays are replaced rather than
			// overwritten.
			if(behaviorIds==null || behaviorIds.Length!=len1)
				behaviorIds=new int[len1][];
			int[][] arr1=behaviorIds;
			for(int i1=0;i1<len1;++i1)
			{
				int[] val1;
				// Each inner array has its own length prefix, so rows may differ in size. Example:
				// outer length 2 followed by inner lengths 3 and 0 gives { int[3], int[0] }.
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
			if(behaviorPosition==null || behaviorPosition.Length!=len1)
				behaviorPosition=new float[len1][];
			float[][] arr1=behaviorPosition;
			for(int i1=0;i1<len1;++i1)
			{
				float[] val1;
				int len2=stream.readLen();
				float[] arr2=new float[len2];
				for(int i2=0;i2<len2;++i2)
				{
					float val2;
					val2=stream.readFloat();
					arr2[i2]=val2;
				}
				val1=arr2;
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(cameraPosition==null || cameraPosition.Length!=len1)
				cameraPosition=new float[len1];
			float[] arr1=cameraPosition;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		dlcBuildId=stream.readInt();

		{
			int len1=stream.readLen();
			if(garbageIDs==null || garbageIDs.Length!=len1)
				garbageIDs=new int[len1];
			int[] arr1=garbageIDs;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		id=stream.readInt();

		// isNewLoadType sits between id and name in the stream; writeBoolean must stay at the same
		// position in toWriteBytesFull.
		isNewLoadType=stream.readBoolean();

		name=stream.readUTF();

		{
			int len1=stream.readLen();
			if(npcIds==null || npcIds.Length!=len1)
				npcIds=new int[len1];
			int[] arr1=npcIds;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(oldBuildItem==null || oldBuildItem.Length!=len1)
				oldBuildItem=new int[len1];
			int[] arr1=oldBuildItem;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		prefab=stream.readUTF();

		roomType=stream.readInt();

		unlockProsperity=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		// Nested arrays are written as the outer length, then each inner array's length and
		// elements, which is the layout toReadBytesFull expects.
		if(behaviorIds!=null)
		{
			int[][] arr1=behaviorIds;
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
					// A null inner array is reported under the outer field's name, and nothing is
					// written for that slot.
					nullObjError("behaviorIds");
				}
			}
		}
		else
		{
			nullObjError("behaviorIds");
		}

		if(behaviorPosition!=null)
		{
			float[][] arr1=behaviorPosition;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float[] val1=arr1[i1];
				if(val1!=null)
				{
					float[] arr2=val1;
					stream.writeLen(arr2.Length);
					for(int i2=0,len2=arr2.Length;i2<len2;++i2)
					{
						float val2=arr2[i2];
						stream.writeFloat(val2);
					}
				}
				else
				{
					nullObjError("behaviorPosition");
				}
			}
		}
		else
		{
			nullObjError("behaviorPosition");
		}

		if(cameraPosition!=null)
		{
			float[] arr1=cameraPosition;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("cameraPosition");
		}

		stream.writeInt(dlcBuildId);

		if(garbageIDs!=null)
		{
			int[] arr1=garbageIDs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("garbageIDs");
		}

		stream.writeInt(id);

		stream.writeBoolean(isNewLoadType);

		stream.writeUTF(name);

		if(npcIds!=null)
		{
			int[] arr1=npcIds;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("npcIds");
		}

		if(oldBuildItem!=null)
		{
			int[] arr1=oldBuildItem;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("oldBuildItem");
		}

		// prefab, roomType and unlockProsperity close the record in the same order they are read.
		stream.writeUTF(prefab);

		stream.writeInt(roomType);

		stream.writeInt(unlockProsperity);

		stream.endWriteObj(_off);
	}
}
