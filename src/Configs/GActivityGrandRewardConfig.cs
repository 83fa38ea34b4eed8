/*
 * Holds one row of the activityGrandReward table and a static map from id to row that all lookups
 * share. toReadBytesFull and toWriteBytesFull handle the fields in the same order, so a field
 * added or moved in one must be matched in the other. setGDic replaces the whole map, while
 * addGDic merges a delta into it and then drops the keys listed for removal under
 * "gActivityGrandReward".
 */
using System;
using ShineEngine;

/// <summary>
/// activityGrandReward表配置
/// </summary>
public class GActivityGrandRewardConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// bg path
	/// </summary>
	public string bgPath;

	/// <summary>
	/// popup type
	/// </summary>
	public int popupType;

	/// <summary>
	/// pos arr
	/// </summary>
	public float[] posArr;

	/// <summary>
	/// scale
	/// </summary>
	public float scale;

	/// <summary>
	/// win type
	/// </summary>
	public int winType;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GActivityGrandRewardConfig> _dic=new IntObjectMap<GActivityGrandRewardConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GActivityGrandRewardConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GActivityGrandRewardConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GActivityGrandRewardConfig> dic)
	{
		// The merge runs before the removals, so a key that is both in the delta and in the
		// removal list ends up absent. A key that Convert.ToInt32 cannot parse, such as
		// non-numeric text, throws partway through the loop, and the removals before it stay done.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gActivityGrandReward");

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

		bgPath=stream.readUTF();

		popupType=stream.readInt();

		{
			int len1=stream.readLen();
			// The existing array is kept when its length matches the incoming count, and its
			// values are overwritten in place. Any other length, for example 2 stored values
			// against a count of 3, allocates a new float[3].
			if(posArr==null || posArr.Length!=len1)
				posArr=new float[len1];
			float[] arr1=posArr;
			for(int i1=0;i1<len1;++i1)
			{
				float val1;
				val1=stream.readFloat();
				arr1[i1]=val1;
			}
		}

		scale=stream.readFloat();

		winType=stream.readInt();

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

		stream.writeUTF(bgPath);

		stream.writeInt(popupType);

		if(posArr!=null)
		{
			float[] arr1=posArr;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				float val1=arr1[i1];
				stream.writeFloat(val1);
			}
		}
		else
		{
			nullObjError("posArr");
		}

		stream.writeFloat(scale);

		stream.writeInt(winType);

		stream.endWriteObj(_off);
	}
}
