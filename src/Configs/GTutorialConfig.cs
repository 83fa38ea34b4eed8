/*
 * Describes tutorial rows keyed by int id: an alpha, a size, a target name, two float arrays and
 * two flags, kept in a static map that setGDic swaps out and addGDic merges into before it deletes
 * removed keys. toReadBytesFull and toWriteBytesFull must walk the fields in the same order,
 * because the stream carries no field names. Each float array is written as a length followed by
 * that many floats.
 */
using System;
using ShineEngine;

/// <summary>
/// tutorial表配置
/// </summary>
public class GTutorialConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// alpha
	/// </summary>
	public float alpha;

	/// <summary>
	/// cir size
	/// </summary>
	public float cirSize;

	/// <summary>
	/// focus object
	/// </summary>
	public string focusObject;

	/// <summary>
	/// hand offset
	/// </summary>
	public float[] handOffset;

	/// <summary>
	/// hand rotation
	/// </summary>
	public float[] handRotation;

	/// <summary>
	/// is show hand
	/// </summary>
	public bool isShowHand;

	/// <summary>
	/// is show rect
	/// </summary>
	public bool isShowRect;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GTutorialConfig> _dic=new IntObjectMap<GTutorialConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GTutorialConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GTutorialConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GTutorialConfig> dic)
	{
		_dic.putAll(dic);

		// Removal runs after putAll, so an id that is both in the new batch and in the remove list
		// ends up absent.
		string[] keys=BaseC.config.getRemoveKeyArr("gTutorial");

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

		alpha=stream.readFloat();

		cirSize=stream.readFloat();

		focusObject=stream.readUTF();

		{
			int len1=stream.readLen();
			// A row re-read with the same count reuses its array; for example, a 2-element
			// handOffset keeps the same object and only gets new values.
			if(handOffset==null || handOffset.Length!=len1)
				handOffset=new float[len1];
			float[] arr1=handOffset;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(handRotation==null || handRotation.Length!=len1)
				handRotation=new float[len1];
			float[] arr1=handRotation;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		// The two flags come last, after both arrays, matching the order of the write side.
		isShowHand=stream.readBoolean();

		isShowRect=stream.readBoolean();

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

		stream.writeFloat(alpha);

		stream.writeFloat(cirSize);

		stream.writeUTF(focusObject);

		// On null, the length prefix is skipped and nullObjError is called instead; handRotation
		// below follows the same pattern.
		if(handOffset!=null)
		{
			float[] arr1=handOffset;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("handOffset");
		}

		if(handRotation!=null)
		{
			float[] arr1=handRotation;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("handRotation");
		}

		stream.writeBoolean(isShowHand);

		stream.writeBoolean(isShowRect);

		stream.endWriteObj(_off);
	}
}
