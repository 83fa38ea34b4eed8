/*
 * Holds one row of the npcBehavior table, keyed by the pair of id and index, and keeps every
 * loaded row in a static map. Rows enter the map either through setGDic, which replaces the whole
 * map, or through addGDic, which merges new rows and then drops the keys the config service lists
 * as removed. Lookups pack id and index into one long, and the one-argument getG reads index 0.
 * toReadBytesFull and toWriteBytesFull move the fields through the stream in one fixed order,
 * which both must keep in step.
 */
using System;
using ShineEngine;

/// <summary>
/// npcBehavior表配置
/// </summary>
public class GNPCBehaviorConfig:BaseConfig
{
	/// <summary>
	/// anim id
	/// </summary>
	public int animId;

	/// <summary>
	/// behavior type
	/// </summary>
	public int behaviorType;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// index
	/// </summary>
	public int index;

	/// <summary>
	/// interactive id
	/// </summary>
	public int interactiveId;

	/// <summary>
	/// keep time
	/// </summary>
	public int keepTime;

	/// <summary>
	/// next ids
	/// </summary>
	public int[] nextIds;

	/// <summary>
	/// next percents
	/// </summary>
	public int[] nextPercents;

	/// <summary>
	/// position
	/// </summary>
	public float[] position;

	/// <summary>
	/// rotate
	/// </summary>
	public float[] rotate;

	/// <summary>
	/// sound id
	/// </summary>
	public int soundId;

	/// <summary>
	/// speak ids
	/// </summary>
	public int[] speakIds;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GNPCBehaviorConfig> _dic=new LongObjectMap<GNPCBehaviorConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GNPCBehaviorConfig getG(int id,int index)
	{
		// The id fills the high 32 bits and the index the low 32. The uint cast stops a negative
		// index from sign-extending over the id bits. For id 5 and index 2 the key is 5×2^32+2 =
		// 21474836482.
		return _dic.get((long)id<<32 | (uint)index);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GNPCBehaviorConfig> dic)
	{
		// Swaps in the given map as is, so rows in the old map can no longer be reached through
		// getG.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GNPCBehaviorConfig> dic)
	{
		_dic.putAll(dic);

		// Removal runs after putAll, so a key that is both supplied in dic and listed here ends up
		// absent.
		string[] keys=BaseC.config.getRemoveKeyArr("gnpcBehavior");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Remove keys are parsed as 64-bit values, so a key only matches a row when it is the
			// packed id/index value, not a bare id.
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 获取行为的第一步(index为0)
	/// </summary>
	public static GNPCBehaviorConfig getG(int id)
	{
		return getG(id,0);
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		// Fields are read in the same order toWriteBytesFull writes them. The stream carries no
		// names, so reordering either side shifts every later value. The value from startReadObj
		// is handed back to endReadObj.
		int _off=stream.startReadObj();

		animId=stream.readInt();

		behaviorType=stream.readInt();

		id=stream.readInt();

		index=stream.readInt();

		interactiveId=stream.readInt();

		keepTime=stream.readInt();

		{
			int len1=stream.readLen();
			// An existing array of the same length is reused and overwritten in place; otherwise a
			// new one is made. A length of 0 still leaves an empty, non-null array.
			if(nextIds==null || nextIds.Length!=len1)
				nextIds=new int[len1];
			int[] arr1=nextIds;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(nextPercents==null || nextPercents.Length!=len1)
				nextPercents=new int[len1];
			int[] arr1=nextPercents;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(position==null || position.Length!=len1)
				position=new float[len1];
			float[] arr1=position;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(rotate==null || rotate.Length!=len1)
				rotate=new float[len1];
			float[] arr1=rotate;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		soundId=stream.readInt();

		{
			int len1=stream.readLen();
			if(speakIds==null || speakIds.Length!=len1)
				speakIds=new int[len1];
			int[] arr1=speakIds;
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

		stream.writeInt(animId);

		stream.writeInt(behaviorType);

		stream.writeInt(id);

		stream.writeInt(index);

		stream.writeInt(interactiveId);

		stream.writeInt(keepTime);

		// A null array writes no length or items and is reported through nullObjError instead.
		if(nextIds!=null)
		{
			int[] arr1=nextIds;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("nextIds");
		}

		if(nextPercents!=null)
		{
			int[] arr1=nextPercents;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("nextPercents");
		}

		if(position!=null)
		{
			float[] arr1=position;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("position");
		}

		if(rotate!=null)
		{
			float[] arr1=rotate;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("rotate");
		}

		stream.writeInt(soundId);

		if(speakIds!=null)
		{
			int[] arr1=speakIds;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("speakIds");
		}

		stream.endWriteObj(_off);
	}
}
