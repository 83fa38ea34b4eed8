/*
 * Holds one roomLoad table row, made of an id, two jagged int arrays and three flat int arrays,
 * plus a static id-keyed map of all loaded rows. setGDic swaps in a whole map and addGDic merges a
 * map in and then drops the keys listed for gRoomLoad. toWriteBytesFull emits each array as a
 * length prefix followed by its elements, and toReadBytesFull consumes them in exactly the same
 * order. Any field added or reordered has to change both methods together.
 */
using System;
using ShineEngine;

/// <summary>
/// roomLoad表配置
/// </summary>
public class GRoomLoadConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// near build index
	/// </summary>
	public int[][] nearBuildIndex;

	/// <summary>
	/// near garbage
	/// </summary>
	public int[][] nearGarbage;

	/// <summary>
	/// near room
	/// </summary>
	public int[] nearRoom;

	/// <summary>
	/// room order
	/// </summary>
	public int[] roomOrder;

	/// <summary>
	/// wall item group ids
	/// </summary>
	public int[] wallItemGroupIds;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GRoomLoadConfig> _dic=new IntObjectMap<GRoomLoadConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GRoomLoadConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GRoomLoadConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GRoomLoadConfig> dic)
	{
		// putAll runs first, so removal keys win over incoming entries with the same id.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gRoomLoad");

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
	public static IntObjectMap<GRoomLoadConfig> getGDic()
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
			// Only the outer array is kept when its length matches the prefix; its slots are
			// always overwritten by the loop below.
			if(nearBuildIndex==null || nearBuildIndex.Length!=len1)
				nearBuildIndex=new int[len1][];
			int[][] arr1=nearBuildIndex;
			for(int i1=0;i1<len1;++i1)
			{
				int[] val1;
				int len2=stream.readLen();
				// Each row gets a fresh array sized by its own length prefix, so rows can differ
				// in length. For example, prefixes 2 and 0 yield one row with two ints and one
				// empty row.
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
			if(nearGarbage==null || nearGarbage.Length!=len1)
				nearGarbage=new int[len1][];
			int[][] arr1=nearGarbage;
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

		{
			int len1=stream.readLen();
			if(nearRoom==null || nearRoom.Length!=len1)
				nearRoom=new int[len1];
			int[] arr1=nearRoom;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(roomOrder==null || roomOrder.Length!=len1)
				roomOrder=new int[len1];
			int[] arr1=roomOrder;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(wallItemGroupIds==null || wallItemGroupIds.Length!=len1)
				wallItemGroupIds=new int[len1];
			int[] arr1=wallItemGroupIds;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		// Closes the object that startReadObj opened, using the offset it returned; the two calls
		// must stay paired around all the field reads.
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

		// Writes the outer length first, then for each row its own length followed by its ints,
		// which mirrors the nested read loop. When the outer array is null, nothing is written for
		// it and nullObjError is called.
		if(nearBuildIndex!=null)
		{
			int[][] arr1=nearBuildIndex;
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
					// A null row still counts in the outer length already written, but no length
					// or values are written for it; nullObjError reports the field name.
					nullObjError("nearBuildIndex");
				}
			}
		}
		else
		{
			nullObjError("nearBuildIndex");
		}

		if(nearGarbage!=null)
		{
			int[][] arr1=nearGarbage;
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
					nullObjError("nearGarbage");
				}
			}
		}
		else
		{
			nullObjError("nearGarbage");
		}

		if(nearRoom!=null)
		{
			int[] arr1=nearRoom;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("nearRoom");
		}

		if(roomOrder!=null)
		{
			int[] arr1=roomOrder;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("roomOrder");
		}

		if(wallItemGroupIds!=null)
		{
			int[] arr1=wallItemGroupIds;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("wallItemGroupIds");
		}

		stream.endWriteObj(_off);
	}
}
