/*
 * Holds one building item row, with costs, behaviors, animation ids, resource path and type, room,
 * skin type, display name and per-layer-type costs, and keeps all rows in a static map keyed by
 * id. setGDic replaces that map, addGDic merges rows and deletes the listed ids, and getG reads a
 * row by id. The reader and writer walk twenty fields in one fixed order, mixing scalars, strings
 * and arrays nested up to three deep, with each nested level prefixed by its own length. After
 * loading, getAdLayerTypeCost reads adLayerTypeCost and treats the first element of each row as
 * its layer type.
 */
using System;
using ShineEngine;

/// <summary>
/// buildingItem表配置
/// </summary>
public class GBuildingItemConfig:BaseConfig
{
	/// <summary>
	/// 必选皮肤类型
	/// </summary>
	public const int SKIN_TYPE_MUST=1;

	/// <summary>
	/// build behavior
	/// </summary>
	public int[][] buildBehavior;

	/// <summary>
	/// click anim id
	/// </summary>
	public int clickAnimId;

	/// <summary>
	/// cost
	/// </summary>
	public int[][] cost;

	/// <summary>
	/// create anim id
	/// </summary>
	public int createAnimId;

	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// interactive anim
	/// </summary>
	public int[][][] interactiveAnim;

	/// <summary>
	/// is limit time
	/// </summary>
	public bool isLimitTime;

	/// <summary>
	/// item index
	/// </summary>
	public int itemIndex;

	/// <summary>
	/// item show
	/// </summary>
	public string itemShow;

	/// <summary>
	/// need hide
	/// </summary>
	public bool needHide;

	/// <summary>
	/// prosperity
	/// </summary>
	public int prosperity;

	/// <summary>
	/// random behavior
	/// </summary>
	public int[][][] randomBehavior;

	/// <summary>
	/// res path
	/// </summary>
	public string resPath;

	/// <summary>
	/// res type
	/// </summary>
	public int resType;

	/// <summary>
	/// room id
	/// </summary>
	public int roomId;

	/// <summary>
	/// skin type
	/// </summary>
	public int skinType;

	/// <summary>
	/// task cost
	/// </summary>
	public int taskCost;

	/// <summary>
	/// name
	/// </summary>
	public string name;

	/// <summary>
	/// ad layer type cost
	/// </summary>
	public int[][] adLayerTypeCost;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GBuildingItemConfig> _dic=new IntObjectMap<GBuildingItemConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GBuildingItemConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GBuildingItemConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GBuildingItemConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gBuildingItem");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Each removal key must parse as an Int32 id through Convert.ToInt32, or Convert
			// throws.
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
			// This is a two-level field: the outer array is reused when the count matches, and
			// each inner int array is newly allocated. Example: the rows [1,2] and [3] are read as
			// 2, then 2,1,2, then 1,3.
			if(buildBehavior==null || buildBehavior.Length!=len1)
				buildBehavior=new int[len1][];
			int[][] arr1=buildBehavior;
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

		clickAnimId=stream.readInt();

		{
			int len1=stream.readLen();
			if(cost==null || cost.Length!=len1)
				cost=new int[len1][];
			int[][] arr1=cost;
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

		createAnimId=stream.readInt();

		icon=stream.readUTF();

		id=stream.readInt();

		{
			int len1=stream.readLen();
			// This is a three-level field. The stream gives the outer count, then for each entry a
			// count of int arrays, then for each of those a count and its ints. Only the outermost
			// array may be reused; both inner levels are allocated on every read. Example:
			// [[[7,8]],[]] arrives as 2, 1, 2,7,8, 0.
			if(interactiveAnim==null || interactiveAnim.Length!=len1)
				interactiveAnim=new int[len1][][];
			int[][][] arr1=interactiveAnim;
			for(int i1=0;i1<len1;++i1)
			{
				int[][] val1;
				int len2=stream.readLen();
				int[][] arr2=new int[len2][];
				for(int i2=0;i2<len2;++i2)
				{
					int[] val2;
					int len3=stream.readLen();
					int[] arr3=new int[len3];
					for(int i3=0;i3<len3;++i3)
					{
						int val3;
						val3=stream.readInt();
						arr3[i3]=val3;
					}
					val2=arr3;
					arr2[i2]=val2;
				}
				val1=arr2;
				arr1[i1]=val1;
			}
		}

		isLimitTime=stream.readBoolean();

		itemIndex=stream.readInt();

		itemShow=stream.readUTF();

		needHide=stream.readBoolean();

		prosperity=stream.readInt();

		{
			int len1=stream.readLen();
			if(randomBehavior==null || randomBehavior.Length!=len1)
				randomBehavior=new int[len1][][];
			int[][][] arr1=randomBehavior;
			for(int i1=0;i1<len1;++i1)
			{
				int[][] val1;
				int len2=stream.readLen();
				int[][] arr2=new int[len2][];
				for(int i2=0;i2<len2;++i2)
				{
					int[] val2;
					int len3=stream.readLen();
					int[] arr3=new int[len3];
					for(int i3=0;i3<len3;++i3)
					{
						int val3;
						val3=stream.readInt();
						arr3[i3]=val3;
					}
					val2=arr3;
					arr2[i2]=val2;
				}
				val1=arr2;
				arr1[i1]=val1;
			}
		}

		resPath=stream.readUTF();

		resType=stream.readInt();

		roomId=stream.readInt();

		skinType=stream.readInt();

		taskCost=stream.readInt();

		// name is read near the end, after taskCost, and its position must match the
		// writeUTF(name) in toWriteBytesFull.
		name=stream.readUTF();

		{
			// Each row is read with its own length, so rows may hold different numbers of values
			// after their leading element.
			int len1=stream.readLen();
			if(adLayerTypeCost==null || adLayerTypeCost.Length!=len1)
				adLayerTypeCost=new int[len1][];
			int[][] arr1=adLayerTypeCost;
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

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		// Every level of a nested array is checked for null. A null at any level writes nothing
		// for that level and passes only the top field name to nullObjError.
		if(buildBehavior!=null)
		{
			int[][] arr1=buildBehavior;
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
					nullObjError("buildBehavior");
				}
			}
		}
		else
		{
			nullObjError("buildBehavior");
		}

		stream.writeInt(clickAnimId);

		if(cost!=null)
		{
			int[][] arr1=cost;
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
					nullObjError("cost");
				}
			}
		}
		else
		{
			nullObjError("cost");
		}

		stream.writeInt(createAnimId);

		stream.writeUTF(icon);

		stream.writeInt(id);

		// Writes the outer count, then for each entry the count of its inner arrays, then for each
		// inner array its count and ints, mirroring the read loop for interactiveAnim.
		if(interactiveAnim!=null)
		{
			int[][][] arr1=interactiveAnim;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[][] val1=arr1[i1];
				if(val1!=null)
				{
					int[][] arr2=val1;
					stream.writeLen(arr2.Length);
					for(int i2=0,len2=arr2.Length;i2<len2;++i2)
					{
						int[] val2=arr2[i2];
						if(val2!=null)
						{
							int[] arr3=val2;
							stream.writeLen(arr3.Length);
							for(int i3=0,len3=arr3.Length;i3<len3;++i3)
							{
								int val3=arr3[i3];
								stream.writeInt(val3);
							}
						}
						else
						{
							nullObjError("interactiveAnim");
						}
					}
				}
				else
				{
					nullObjError("interactiveAnim");
				}
			}
		}
		else
		{
			nullObjError("interactiveAnim");
		}

		stream.writeBoolean(isLimitTime);

		stream.writeInt(itemIndex);

		stream.writeUTF(itemShow);

		stream.writeBoolean(needHide);

		stream.writeInt(prosperity);

		if(randomBehavior!=null)
		{
			int[][][] arr1=randomBehavior;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[][] val1=arr1[i1];
				if(val1!=null)
				{
					int[][] arr2=val1;
					stream.writeLen(arr2.Length);
					for(int i2=0,len2=arr2.Length;i2<len2;++i2)
					{
						int[] val2=arr2[i2];
						if(val2!=null)
						{
							int[] arr3=val2;
							stream.writeLen(arr3.Length);
							for(int i3=0,len3=arr3.Length;i3<len3;++i3)
							{
								int val3=arr3[i3];
								stream.writeInt(val3);
							}
						}
						else
						{
							nullObjError("randomBehavior");
						}
					}
				}
				else
				{
					nullObjError("randomBehavior");
				}
			}
		}
		else
		{
			nullObjError("randomBehavior");
		}

		stream.writeUTF(resPath);

		stream.writeInt(resType);

		stream.writeInt(roomId);

		stream.writeInt(skinType);

		stream.writeInt(taskCost);

		stream.writeUTF(name);

		if(adLayerTypeCost!=null)
		{
			int[][] arr1=adLayerTypeCost;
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
					nullObjError("adLayerTypeCost");
				}
			}
		}
		else
		{
			nullObjError("adLayerTypeCost");
		}

		// The writer's field order, from buildBehavior first to adLayerTypeCost last, is what
		// toReadBytesFull relies on; a field added on one side only shifts every field after it.
		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 获取名字
	/// </summary>
	public string getName()
	{
		return name;
	}

	/// <summary>
	/// 按广告层类型取消耗(adLayerTypeCost每项为[层类型,消耗...];没有为null)
	/// </summary>
	public int[] getAdLayerTypeCost(int adLayerType)
	{
		// Scans the rows in order and returns on the first whose leading element equals
		// adLayerType, so a later duplicate layer type is never reached. Example: with
		// [[2,10,20],[5,30]], adLayerType 5 returns [30], 2 returns [10,20] and 7 returns null.
		for(int i=0;i<adLayerTypeCost.Length;++i)
		{
			int[] arr=adLayerTypeCost[i];

			// The Length check skips empty rows, which also keeps arr[0] from going out of range.
			if(arr.Length>0 && arr[0]==adLayerType)
			{
				// The result is a new array of the elements after the first, so callers may change
				// it without altering the loaded config; a row of just [5] yields an empty array,
				// not null.
				int[] re=new int[arr.Length-1];
				Array.Copy(arr,1,re,0,re.Length);
				return re;
			}
		}

		return null;
	}
}
