/*
 * Holds communityTask rows (activation value, icon, id, jump arguments and task id) in a static
 * map keyed by id. The map is replaced by setGDic, merged by addGDic and read with getG. The byte
 * layout is completeActivation, icon, id, jumpUIArgs as a length then ints, and taskID, and both
 * stream overrides follow that order.
 */
using System;
using ShineEngine;

/// <summary>
/// communityTask表配置
/// </summary>
public class GCommunityTaskConfig:BaseConfig
{
	/// <summary>
	/// complete activation
	/// </summary>
	public int completeActivation;

	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// jump uiargs
	/// </summary>
	public int[] jumpUIArgs;

	/// <summary>
	/// task id
	/// </summary>
	public int taskID;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GCommunityTaskConfig> _dic=new IntObjectMap<GCommunityTaskConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GCommunityTaskConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GCommunityTaskConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GCommunityTaskConfig> dic)
	{
		_dic.putAll(dic);

		// When the header has no removal list for this table, the merge stands as it is.
		string[] keys=BaseC.config.getRemoveKeyArr("gCommunityTask");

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

		completeActivation=stream.readInt();

		icon=stream.readUTF();

		id=stream.readInt();

		{
			int len1=stream.readLen();
			// The array is reallocated only when its length differs, so an incoming length of 0
			// keeps an existing empty array.
			if(jumpUIArgs==null || jumpUIArgs.Length!=len1)
				jumpUIArgs=new int[len1];
			int[] arr1=jumpUIArgs;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		taskID=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		stream.writeInt(completeActivation);

		stream.writeUTF(icon);

		stream.writeInt(id);

		// A null jumpUIArgs writes no length or elements here and is passed to nullObjError by
		// field name.
		if(jumpUIArgs!=null)
		{
			int[] arr1=jumpUIArgs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("jumpUIArgs");
		}

		stream.writeInt(taskID);

		stream.endWriteObj(_off);
	}
}
