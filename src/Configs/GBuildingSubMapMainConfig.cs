/*
 * Holds one row of the buildingSubMapMain table, a static map of rows by id, and a derived index,
 * BuildSubMapMap, from each entry building id to the row that lists it. Loading goes through
 * setGDic or addGDic, and neither touches the index. afterReadConfigAll must run after the last
 * load to rebuild the index from the final map. Each row is read from and written to a byte stream
 * in one fixed field order, with condition stored as an array of arrays.
 */
using System;
using ShineEngine;

/// <summary>
/// buildingSubMapMain表配置
/// </summary>
public class GBuildingSubMapMainConfig:BaseConfig
{
	/// <summary>
	/// camera pos
	/// </summary>
	public float[] cameraPos;

	/// <summary>
	/// camera position
	/// </summary>
	public float[] cameraPosition;

	/// <summary>
	/// camera range
	/// </summary>
	public float[] cameraRange;

	/// <summary>
	/// camera size
	/// </summary>
	public float cameraSize;

	/// <summary>
	/// condition
	/// </summary>
	public int[][] condition;

	/// <summary>
	/// enter action
	/// </summary>
	public int enterAction;

	/// <summary>
	/// entry build id
	/// </summary>
	public int[] entryBuildId;

	/// <summary>
	/// entry icon
	/// </summary>
	public string entryIcon;

	/// <summary>
	/// entry room id
	/// </summary>
	public int entryRoomId;

	/// <summary>
	/// entry star icon
	/// </summary>
	public string entryStarIcon;

	/// <summary>
	/// exit action
	/// </summary>
	public int exitAction;

	/// <summary>
	/// exit build id
	/// </summary>
	public int[] exitBuildId;

	/// <summary>
	/// exit icon
	/// </summary>
	public string exitIcon;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// rooms
	/// </summary>
	public int[] rooms;

	/// <summary>
	/// 入口物件id->子地图id
	/// </summary>
	public static IntIntMap BuildSubMapMap=new IntIntMap();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GBuildingSubMapMainConfig> _dic=new IntObjectMap<GBuildingSubMapMainConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GBuildingSubMapMainConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GBuildingSubMapMainConfig> dic)
	{
		// Replacing the map does not refresh BuildSubMapMap; afterReadConfigAll has to run again.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GBuildingSubMapMainConfig> dic)
	{
		// Entries merged here, and keys removed below, reach BuildSubMapMap only on the next
		// afterReadConfigAll.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gBuildingSubMapMain");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal keys are decimal int strings, and Convert.ToInt32 throws on anything else.
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GBuildingSubMapMainConfig> getGDic()
	{
		return _dic;
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		// A new IntIntMap is assigned instead of clearing the old one. Entries of rows removed
		// since the last call vanish, while code that kept the previous reference still sees the
		// old index.
		BuildSubMapMap=new IntIntMap();

		_dic.forEachValue(v=>
		{
			// Example: a row with id 4 and entryBuildId {101, 102} adds 101->4 and 102->4. A row
			// with an empty entryBuildId adds nothing.
			for(int i=0;i<v.entryBuildId.Length;++i)
			{
				BuildSubMapMap.put(v.entryBuildId[i],v.id);
			}
		});
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		{
			// Each flat array is reused when its length matches the incoming length, and
			// reallocated otherwise; a length of 0 gives an empty array.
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

		{
			int len1=stream.readLen();
			if(cameraRange==null || cameraRange.Length!=len1)
				cameraRange=new float[len1];
			float[] arr1=cameraRange;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		// cameraSize is a single float with no length prefix, unlike the three camera arrays
		// before it.
		cameraSize=stream.readFloat();

		{
			int len1=stream.readLen();
			// Only the outer condition array may be reused; each inner array is freshly allocated
			// from its own length.
			if(condition==null || condition.Length!=len1)
				condition=new int[len1][];
			int[][] arr1=condition;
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

		enterAction=stream.readInt();

		{
			int len1=stream.readLen();
			if(entryBuildId==null || entryBuildId.Length!=len1)
				entryBuildId=new int[len1];
			int[] arr1=entryBuildId;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		// entryIcon, entryStarIcon and exitIcon are strings interleaved with ints. Their positions
		// must stay exactly as toWriteBytesFull writes them.
		entryIcon=stream.readUTF();

		entryRoomId=stream.readInt();

		entryStarIcon=stream.readUTF();

		exitAction=stream.readInt();

		{
			int len1=stream.readLen();
			if(exitBuildId==null || exitBuildId.Length!=len1)
				exitBuildId=new int[len1];
			int[] arr1=exitBuildId;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		exitIcon=stream.readUTF();

		id=stream.readInt();

		{
			int len1=stream.readLen();
			if(rooms==null || rooms.Length!=len1)
				rooms=new int[len1];
			int[] arr1=rooms;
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

		if(cameraRange!=null)
		{
			float[] arr1=cameraRange;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("cameraRange");
		}

		stream.writeFloat(cameraSize);

		// condition is written as the outer length, then each inner array's length and elements. A
		// null inner array only goes to nullObjError under the name condition.
		if(condition!=null)
		{
			int[][] arr1=condition;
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
					nullObjError("condition");
				}
			}
		}
		else
		{
			nullObjError("condition");
		}

		stream.writeInt(enterAction);

		if(entryBuildId!=null)
		{
			int[] arr1=entryBuildId;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("entryBuildId");
		}

		stream.writeUTF(entryIcon);

		stream.writeInt(entryRoomId);

		stream.writeUTF(entryStarIcon);

		stream.writeInt(exitAction);

		if(exitBuildId!=null)
		{
			int[] arr1=exitBuildId;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("exitBuildId");
		}

		stream.writeUTF(exitIcon);

		stream.writeInt(id);

		// rooms is the last field before the frame opened by startWriteObj is closed with its
		// offset.
		if(rooms!=null)
		{
			int[] arr1=rooms;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("rooms");
		}

		stream.endWriteObj(_off);
	}
}
