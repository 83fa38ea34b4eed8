/*
 * Holds one row of the monoplyTask table and keeps every loaded row in a static map keyed by id.
 * toReadBytesFull fills a row from a stream, and toWriteBytesFull writes it back in the same field
 * order. setGDic swaps in a whole map, and addGDic merges an incremental batch and then drops the
 * listed keys. getG looks a row up by id in whichever map is current.
 */
using System;
using ShineEngine;

/// <summary>
/// monoplyTask表配置
/// </summary>
public class GMonoplyTaskConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// box icon
	/// </summary>
	public string boxIcon;

	/// <summary>
	/// box scale
	/// </summary>
	public float boxScale;

	/// <summary>
	/// max lv
	/// </summary>
	public int maxLv;

	/// <summary>
	/// reward level layered id
	/// </summary>
	public DIntData[] rewardLevelLayeredId;

	/// <summary>
	/// task targets
	/// </summary>
	public DIntData[] taskTargets;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GMonoplyTaskConfig> _dic=new IntObjectMap<GMonoplyTaskConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GMonoplyTaskConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GMonoplyTaskConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GMonoplyTaskConfig> dic)
	{
		// Removal runs after the merge, so a key that is both in dic and in the remove list for
		// "gMonoplyTask" is absent once this returns.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gMonoplyTask");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Remove keys arrive as strings and must parse as Int32, because Convert.ToInt32
			// throws FormatException on text such as "abc".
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

		boxIcon=stream.readUTF();

		boxScale=stream.readFloat();

		maxLv=stream.readInt();

		{
			int len1=stream.readLen();
			// The existing array is reused only when its length equals the stored count. Its
			// elements are still replaced with new DIntData objects, so old entries are never read
			// into.
			if(rewardLevelLayeredId==null || rewardLevelLayeredId.Length!=len1)
				rewardLevelLayeredId=new DIntData[len1];
			DIntData[] arr1=rewardLevelLayeredId;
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
			if(taskTargets==null || taskTargets.Length!=len1)
				taskTargets=new DIntData[len1];
			DIntData[] arr1=taskTargets;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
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

		// Fields are written in exactly the order toReadBytesFull reads them. Moving a field on
		// either side shifts every later field when decoding.
		stream.writeInt(id);

		stream.writeUTF(boxIcon);

		stream.writeFloat(boxScale);

		stream.writeInt(maxLv);

		if(rewardLevelLayeredId!=null)
		{
			DIntData[] arr1=rewardLevelLayeredId;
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
					nullObjError("rewardLevelLayeredId");
				}
			}
		}
		else
		{
			nullObjError("rewardLevelLayeredId");
		}

		if(taskTargets!=null)
		{
			DIntData[] arr1=taskTargets;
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
					nullObjError("taskTargets");
				}
			}
		}
		else
		{
			nullObjError("taskTargets");
		}

		stream.endWriteObj(_off);
	}
}
