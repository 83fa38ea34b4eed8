/*
 * Holds one row of the effect table: timing floats, a path string, position and rotation float
 * arrays, and a follow flag. All rows sit in a static map keyed by id. setGDic replaces the map,
 * and addGDic merges an increment before removing ids listed for removal. Rows are decoded and
 * encoded by toReadBytesFull and toWriteBytesFull in one shared field order.
 */
using System;
using ShineEngine;

/// <summary>
/// effect表配置
/// </summary>
public class GEffectConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// effect delay time
	/// </summary>
	public float effectDelayTime;

	/// <summary>
	/// effect keep time
	/// </summary>
	public float effectKeepTime;

	/// <summary>
	/// effect path
	/// </summary>
	public string effectPath;

	/// <summary>
	/// effect position
	/// </summary>
	public float[] effectPosition;

	/// <summary>
	/// effect rotation
	/// </summary>
	public float[] effectRotation;

	/// <summary>
	/// hide anim
	/// </summary>
	public string hideAnim;

	/// <summary>
	/// hide time
	/// </summary>
	public float hideTime;

	/// <summary>
	/// is follow
	/// </summary>
	public bool isFollow;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GEffectConfig> _dic=new IntObjectMap<GEffectConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GEffectConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GEffectConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GEffectConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gEffect");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Each removal key must parse as an int, or Convert.ToInt32 throws.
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

		// The delay and keep times are read as two consecutive floats. Swapping the order here
		// without changing the write side would swap the two values.
		effectDelayTime=stream.readFloat();

		effectKeepTime=stream.readFloat();

		effectPath=stream.readUTF();

		{
			int len1=stream.readLen();
			// The component count comes from the stream, and any length is accepted, including
			// zero. Nothing here requires three values. The array is reused only when the length
			// is unchanged.
			if(effectPosition==null || effectPosition.Length!=len1)
				effectPosition=new float[len1];
			float[] arr1=effectPosition;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(effectRotation==null || effectRotation.Length!=len1)
				effectRotation=new float[len1];
			float[] arr1=effectRotation;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		hideAnim=stream.readUTF();

		hideTime=stream.readFloat();

		isFollow=stream.readBoolean();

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

		stream.writeFloat(effectDelayTime);

		stream.writeFloat(effectKeepTime);

		stream.writeUTF(effectPath);

		// Each float array is written as a length followed by its values. A null array goes to
		// nullObjError and adds no bytes.
		if(effectPosition!=null)
		{
			float[] arr1=effectPosition;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("effectPosition");
		}

		if(effectRotation!=null)
		{
			float[] arr1=effectRotation;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("effectRotation");
		}

		stream.writeUTF(hideAnim);

		stream.writeFloat(hideTime);

		stream.writeBoolean(isFollow);

		// endWriteObj takes the offset from startWriteObj to close this object's block.
		stream.endWriteObj(_off);
	}
}
