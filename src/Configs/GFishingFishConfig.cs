/*
 * Holds one row of the fishing-fish table plus a static map of all rows keyed by function id and
 * fish id packed into one long. Each row is read from and written to a byte stream field by field,
 * and both directions must use the same fixed order. The map is either replaced outright by
 * setGDic or merged by addGDic, which then deletes the keys listed as removed. getG and getGDic
 * always read whichever map was installed last.
 */
using System;
using ShineEngine;

/// <summary>
/// fishingFish表配置
/// </summary>
public class GFishingFishConfig:BaseConfig
{
	/// <summary>
	/// function id
	/// </summary>
	public int functionId;

	/// <summary>
	/// box offect
	/// </summary>
	public float[] boxOffect;

	/// <summary>
	/// box size
	/// </summary>
	public float[] boxSize;

	/// <summary>
	/// end box offect
	/// </summary>
	public float[] endBoxOffect;

	/// <summary>
	/// end scale
	/// </summary>
	public float endScale;

	/// <summary>
	/// group
	/// </summary>
	public int group;

	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// minimum
	/// </summary>
	public int minimum;

	/// <summary>
	/// rare
	/// </summary>
	public int rare;

	/// <summary>
	/// scale
	/// </summary>
	public float scale;

	/// <summary>
	/// score
	/// </summary>
	public int score;

	/// <summary>
	/// spine
	/// </summary>
	public string spine;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GFishingFishConfig> _dic=new LongObjectMap<GFishingFishConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GFishingFishConfig getG(int functionId,int id)
	{
		// Puts functionId in the high 32 bits and id in the low 32 bits. For example, functionId 3
		// and id 5 give 3·2^32+5 = 12884901893. The uint cast keeps a negative id from
		// sign-extending into the high half and wiping out functionId.
		return _dic.get((long)functionId<<32 | (uint)id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GFishingFishConfig> dic)
	{
		// Installs the caller's map object itself, so any later change the caller makes to it
		// shows up in getG.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GFishingFishConfig> dic)
	{
		// Merging happens before removal, so a key that is both in dic and on the removal list
		// ends up absent.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gFishingFish");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal keys must already be in the packed long form that getG builds. A non-numeric
			// string makes Convert.ToInt64 throw a FormatException.
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static LongObjectMap<GFishingFishConfig> getGDic()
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

		functionId=stream.readInt();

		{
			int len1=stream.readLen();
			// The existing array is kept only when its length equals the incoming length;
			// otherwise a new one is allocated. A length of zero therefore gives an empty array,
			// never null.
			if(boxOffect==null || boxOffect.Length!=len1)
				boxOffect=new float[len1];
			float[] arr1=boxOffect;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(boxSize==null || boxSize.Length!=len1)
				boxSize=new float[len1];
			float[] arr1=boxSize;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(endBoxOffect==null || endBoxOffect.Length!=len1)
				endBoxOffect=new float[len1];
			float[] arr1=endBoxOffect;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		endScale=stream.readFloat();

		group=stream.readInt();

		icon=stream.readUTF();

		id=stream.readInt();

		minimum=stream.readInt();

		rare=stream.readInt();

		scale=stream.readFloat();

		score=stream.readInt();

		spine=stream.readUTF();

		// Values are taken from the stream by position, so this read order must match
		// toWriteBytesFull exactly.
		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(functionId);

		if(boxOffect!=null)
		{
			float[] arr1=boxOffect;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			// For a null array, nullObjError is called instead of writing a length, and no
			// elements are written for this field.
			nullObjError("boxOffect");
		}

		if(boxSize!=null)
		{
			float[] arr1=boxSize;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("boxSize");
		}

		if(endBoxOffect!=null)
		{
			float[] arr1=endBoxOffect;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("endBoxOffect");
		}

		stream.writeFloat(endScale);

		stream.writeInt(group);

		stream.writeUTF(icon);

		stream.writeInt(id);

		stream.writeInt(minimum);

		stream.writeInt(rare);

		stream.writeFloat(scale);

		stream.writeInt(score);

		stream.writeUTF(spine);

		stream.endWriteObj(_off);
	}
}
