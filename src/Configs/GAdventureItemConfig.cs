/*
 * Holds one adventureItem row: build type, clearing effects (actions, audio, cloud floats, NPC
 * animation, position and rotation), parameters, score, cost, drops, prerequisites and reward.
 * Rows live in a static int-keyed map that setGDic installs, addGDic extends, getG reads and
 * getGDic exposes whole. toReadBytesFull and toWriteBytesFull walk the fields in identical order.
 * Scalars go directly, arrays as a length then their elements, and nested int arrays as an outer
 * length with a length per inner array. DIntData entries go through their own readBytesFull and
 * writeBytesFull.
 */
using System;
using ShineEngine;

/// <summary>
/// adventureItem表配置
/// </summary>
public class GAdventureItemConfig:BaseConfig
{
	/// <summary>
	/// adventrue build item type
	/// </summary>
	public int adventrueBuildItemType;

	/// <summary>
	/// clear action
	/// </summary>
	public int[] clearAction;

	/// <summary>
	/// clear audio
	/// </summary>
	public int clearAudio;

	/// <summary>
	/// clear cloud
	/// </summary>
	public float[] clearCloud;

	/// <summary>
	/// clear npc
	/// </summary>
	public int clearNpc;

	/// <summary>
	/// clear npc anim
	/// </summary>
	public DIntData[] clearNpcAnim;

	/// <summary>
	/// clear npc pos
	/// </summary>
	public int[][] clearNpcPos;

	/// <summary>
	/// clear npc rotation
	/// </summary>
	public DIntData[] clearNpcRotation;

	/// <summary>
	/// clear params
	/// </summary>
	public int[][] clearParams;

	/// <summary>
	/// clear score
	/// </summary>
	public int clearScore;

	/// <summary>
	/// cost currency
	/// </summary>
	public int costCurrency;

	/// <summary>
	/// drop item
	/// </summary>
	public DIntData[] dropItem;

	/// <summary>
	/// function id
	/// </summary>
	public int functionId;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// order
	/// </summary>
	public int order;

	/// <summary>
	/// pre build item id
	/// </summary>
	public int[] preBuildItemId;

	/// <summary>
	/// reward id
	/// </summary>
	public int rewardId;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GAdventureItemConfig> _dic=new IntObjectMap<GAdventureItemConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GAdventureItemConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GAdventureItemConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GAdventureItemConfig> dic)
	{
		_dic.putAll(dic);

		// Removal keys are looked up under "gAdventureItem". Each one is parsed with
		// Convert.ToInt32 and removed after the merge, so removals override rows just added.
		string[] keys=BaseC.config.getRemoveKeyArr("gAdventureItem");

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
	public static IntObjectMap<GAdventureItemConfig> getGDic()
	{
		// Returns the live map, not a copy, so a caller that mutates it changes what getG returns.
		return _dic;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// Base fields are read first, matching toWriteBytesFull, which writes the base part before
		// this row.
		base.toReadBytesFull(stream);

		// The offset from startReadObj is handed to endReadObj at the end, so the two calls
		// bracket this row's fields.
		int _off=stream.startReadObj();

		adventrueBuildItemType=stream.readInt();

		{
			int len1=stream.readLen();
			if(clearAction==null || clearAction.Length!=len1)
				clearAction=new int[len1];
			int[] arr1=clearAction;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		clearAudio=stream.readInt();

		{
			int len1=stream.readLen();
			// The float array follows the same reuse rule as the int arrays: a matching length
			// keeps the old array, otherwise a new float[len1] is made.
			if(clearCloud==null || clearCloud.Length!=len1)
				clearCloud=new float[len1];
			float[] arr1=clearCloud;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		clearNpc=stream.readInt();

		{
			int len1=stream.readLen();
			// The outer DIntData array may be reused, but every element is a fresh DIntData filled
			// by readBytesFull, so old element objects are never refilled.
			if(clearNpcAnim==null || clearNpcAnim.Length!=len1)
				clearNpcAnim=new DIntData[len1];
			DIntData[] arr1=clearNpcAnim;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(clearNpcPos==null || clearNpcPos.Length!=len1)
				clearNpcPos=new int[len1][];
			int[][] arr1=clearNpcPos;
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
			if(clearNpcRotation==null || clearNpcRotation.Length!=len1)
				clearNpcRotation=new DIntData[len1];
			DIntData[] arr1=clearNpcRotation;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			// Uses the same two-level layout as clearNpcPos.
			if(clearParams==null || clearParams.Length!=len1)
				clearParams=new int[len1][];
			int[][] arr1=clearParams;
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

		clearScore=stream.readInt();

		costCurrency=stream.readInt();

		{
			int len1=stream.readLen();
			if(dropItem==null || dropItem.Length!=len1)
				dropItem=new DIntData[len1];
			DIntData[] arr1=dropItem;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		functionId=stream.readInt();

		// id sits in the middle of the record, so it is known only after all earlier fields have
		// been consumed.
		id=stream.readInt();

		order=stream.readInt();

		{
			int len1=stream.readLen();
			if(preBuildItemId==null || preBuildItemId.Length!=len1)
				preBuildItemId=new int[len1];
			int[] arr1=preBuildItemId;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		rewardId=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(adventrueBuildItemType);

		// For each null reference field, nullObjError is called with the field name and nothing,
		// not even a length, is written.
		if(clearAction!=null)
		{
			int[] arr1=clearAction;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("clearAction");
		}

		stream.writeInt(clearAudio);

		// Floats are written with writeFloat, so the read side must use readFloat for this field.
		if(clearCloud!=null)
		{
			float[] arr1=clearCloud;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("clearCloud");
		}

		stream.writeInt(clearNpc);

		if(clearNpcAnim!=null)
		{
			DIntData[] arr1=clearNpcAnim;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				DIntData val1=arr1[i1];
				// A null element is reported through nullObjError under the array's field name,
				// the same name used when the whole array is null.
				if(val1!=null)
				{
					val1.writeBytesFull(stream);
				}
				else
				{
					nullObjError("clearNpcAnim");
				}
			}
		}
		else
		{
			nullObjError("clearNpcAnim");
		}

		if(clearNpcPos!=null)
		{
			int[][] arr1=clearNpcPos;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[] val1=arr1[i1];
				// Each inner array gets its own length prefix before its ints, mirroring the
				// two-level read.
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
					nullObjError("clearNpcPos");
				}
			}
		}
		else
		{
			nullObjError("clearNpcPos");
		}

		if(clearNpcRotation!=null)
		{
			DIntData[] arr1=clearNpcRotation;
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
					nullObjError("clearNpcRotation");
				}
			}
		}
		else
		{
			nullObjError("clearNpcRotation");
		}

		if(clearParams!=null)
		{
			int[][] arr1=clearParams;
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
					nullObjError("clearParams");
				}
			}
		}
		else
		{
			nullObjError("clearParams");
		}

		stream.writeInt(clearScore);

		stream.writeInt(costCurrency);

		// Drop entries are written through DIntData.writeBytesFull, and the read side consumes
		// them by calling readBytesFull on a new DIntData.
		if(dropItem!=null)
		{
			DIntData[] arr1=dropItem;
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
					nullObjError("dropItem");
				}
			}
		}
		else
		{
			nullObjError("dropItem");
		}

		stream.writeInt(functionId);

		stream.writeInt(id);

		stream.writeInt(order);

		if(preBuildItemId!=null)
		{
			int[] arr1=preBuildItemId;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("preBuildItemId");
		}

		stream.writeInt(rewardId);

		// Closes the object opened by startWriteObj, using the offset it returned.
		stream.endWriteObj(_off);
	}
}
