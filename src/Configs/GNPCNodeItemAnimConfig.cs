/*
 * Holds one npcNodeItemAnim row in a static map keyed by id. The map is replaced by setGDic or
 * merged by addGDic, which then removes the keys listed under "gnpcNodeItemAnim". In byte form a
 * row is id, animName, effectId, endDelayTime, nodePath, npcId, resId, the two float arrays, and
 * finally startDelayTime. toReadBytesFull and toWriteBytesFull must keep that order identical.
 */
using System;
using ShineEngine;

/// <summary>
/// npcNodeItemAnim表配置
/// </summary>
public class GNPCNodeItemAnimConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// anim name
	/// </summary>
	public string animName;

	/// <summary>
	/// effect id
	/// </summary>
	public int effectId;

	/// <summary>
	/// end delay time
	/// </summary>
	public int endDelayTime;

	/// <summary>
	/// node path
	/// </summary>
	public string nodePath;

	/// <summary>
	/// npc id
	/// </summary>
	public int npcId;

	/// <summary>
	/// res id
	/// </summary>
	public int resId;

	/// <summary>
	/// shift position
	/// </summary>
	public float[] shiftPosition;

	/// <summary>
	/// shift rotation
	/// </summary>
	public float[] shiftRotation;

	/// <summary>
	/// start delay time
	/// </summary>
	public int startDelayTime;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GNPCNodeItemAnimConfig> _dic=new IntObjectMap<GNPCNodeItemAnimConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GNPCNodeItemAnimConfig getG(int id)
	{
		// Reads from whichever map setGDic or addGDic last left in place.
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GNPCNodeItemAnimConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GNPCNodeItemAnimConfig> dic)
	{
		// The merge runs before the deletes, so listed removal keys win over rows that were just
		// added.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gnpcNodeItemAnim");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Keys are strings parsed with Convert.ToInt32. A non-numeric key throws
			// FormatException.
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

		animName=stream.readUTF();

		effectId=stream.readInt();

		endDelayTime=stream.readInt();

		nodePath=stream.readUTF();

		npcId=stream.readInt();

		resId=stream.readInt();

		{
			int len1=stream.readLen();
			// The array is reused when the incoming count equals its current length and
			// reallocated otherwise. A count of 0 gives an empty array.
			if(shiftPosition==null || shiftPosition.Length!=len1)
				shiftPosition=new float[len1];
			float[] arr1=shiftPosition;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(shiftRotation==null || shiftRotation.Length!=len1)
				shiftRotation=new float[len1];
			float[] arr1=shiftRotation;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		// This field is read after both arrays because that is where toWriteBytesFull writes it.
		startDelayTime=stream.readInt();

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

		stream.writeUTF(animName);

		stream.writeInt(effectId);

		stream.writeInt(endDelayTime);

		stream.writeUTF(nodePath);

		stream.writeInt(npcId);

		stream.writeInt(resId);

		// A null array is passed to nullObjError and nothing is written for it.
		if(shiftPosition!=null)
		{
			float[] arr1=shiftPosition;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("shiftPosition");
		}

		if(shiftRotation!=null)
		{
			float[] arr1=shiftRotation;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("shiftRotation");
		}

		stream.writeInt(startDelayTime);

		stream.endWriteObj(_off);
	}
}
