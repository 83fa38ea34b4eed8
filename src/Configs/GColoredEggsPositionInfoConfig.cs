/*
 * One row keyed by id with three float arrays, position, rotate and scale, kept in a static map
 * that getG reads. setGDic installs a whole map, while addGDic merges rows and then removes the
 * ids listed for "gColoredEggsPositionInfo". Each array travels as a length followed by floats, in
 * the same order on read and write, and the code enforces no fixed element count.
 */
using System;
using ShineEngine;

/// <summary>
/// coloredEggsPositionInfo表配置
/// </summary>
public class GColoredEggsPositionInfoConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// position
	/// </summary>
	public float[] position;

	/// <summary>
	/// rotate
	/// </summary>
	public float[] rotate;

	/// <summary>
	/// scale
	/// </summary>
	public float[] scale;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GColoredEggsPositionInfoConfig> _dic=new IntObjectMap<GColoredEggsPositionInfoConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GColoredEggsPositionInfoConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GColoredEggsPositionInfoConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GColoredEggsPositionInfoConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gColoredEggsPositionInfo");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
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

		id=stream.readInt();

		{
			int len1=stream.readLen();
			// A matching length keeps the old array and overwrites it; a different length, such as
			// 3 stored and 4 incoming, allocates a new array of 4.
			if(position==null || position.Length!=len1)
				position=new float[len1];
			float[] arr1=position;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				// readFloat must pair with writeFloat in the write method; switching one side to
				// another width would misalign rotate and scale.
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

		{
			int len1=stream.readLen();
			if(scale==null || scale.Length!=len1)
				scale=new float[len1];
			float[] arr1=scale;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		// endReadObj receives the offset that startReadObj returned, closing the span opened for
		// this object's fields.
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

		if(scale!=null)
		{
			float[] arr1=scale;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			// scale is the last field written before the object is closed with the offset from
			// startWriteObj.
			nullObjError("scale");
		}

		stream.endWriteObj(_off);
	}
}
