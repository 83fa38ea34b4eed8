/*
 * Holds one row of the adventureTask table and keeps all loaded rows in a static map keyed by id.
 * setGDic replaces that map, addGDic merges into it, and getG looks rows up in it. A row goes
 * through a byte stream in a fixed field order: id, aim, describe, giftReward, icon, isShowPath,
 * mapStage, postTaskActionId, preTaskActionId. toWriteBytesFull and toReadBytesFull must keep that
 * order in step, and they carry each array as a length followed by its elements.
 */
using System;
using ShineEngine;

/// <summary>
/// adventureTask表配置
/// </summary>
public class GAdventureTaskConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// aim
	/// </summary>
	public int[][] aim;

	/// <summary>
	/// describe
	/// </summary>
	public string describe;

	/// <summary>
	/// gift reward
	/// </summary>
	public int giftReward;

	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// is show path
	/// </summary>
	public bool isShowPath;

	/// <summary>
	/// map stage
	/// </summary>
	public int mapStage;

	/// <summary>
	/// post task action id
	/// </summary>
	public int[] postTaskActionId;

	/// <summary>
	/// pre task action id
	/// </summary>
	public int[] preTaskActionId;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GAdventureTaskConfig> _dic=new IntObjectMap<GAdventureTaskConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GAdventureTaskConfig getG(int id)
	{
		// Looks the id up in whichever map setGDic or addGDic last left in _dic.
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GAdventureTaskConfig> dic)
	{
		// Stores the caller's map reference itself, so later addGDic calls add to and remove from
		// that same map object.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GAdventureTaskConfig> dic)
	{
		// Merging comes before the removal list, so a key that is both in dic and in the removal
		// list ends up removed.
		_dic.putAll(dic);

		// Removal keys arrive as strings and are parsed to int below; a string that is not a
		// number makes Convert.ToInt32 throw, after the earlier keys have already been removed.
		string[] keys=BaseC.config.getRemoveKeyArr("gAdventureTask");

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
			// The outer array is reused when its length matches, but each inner row is always a
			// new array; for aim = {{1,2},{3}} the stream holds 2, then 2,1,2, then 1,3.
			if(aim==null || aim.Length!=len1)
				aim=new int[len1][];
			int[][] arr1=aim;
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

		describe=stream.readUTF();

		giftReward=stream.readInt();

		icon=stream.readUTF();

		isShowPath=stream.readBoolean();

		mapStage=stream.readInt();

		{
			int len1=stream.readLen();
			// A reused array is overwritten in place, so anyone still holding the old array sees
			// its contents change.
			if(postTaskActionId==null || postTaskActionId.Length!=len1)
				postTaskActionId=new int[len1];
			int[] arr1=postTaskActionId;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(preTaskActionId==null || preTaskActionId.Length!=len1)
				preTaskActionId=new int[len1];
			int[] arr1=preTaskActionId;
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

		stream.writeInt(id);

		// The length is written before the elements, matching readLen on the read side; a null
		// outer array or a null inner row is passed to nullObjError instead of being written.
		if(aim!=null)
		{
			int[][] arr1=aim;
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
					nullObjError("aim");
				}
			}
		}
		else
		{
			nullObjError("aim");
		}

		stream.writeUTF(describe);

		stream.writeInt(giftReward);

		stream.writeUTF(icon);

		stream.writeBoolean(isShowPath);

		stream.writeInt(mapStage);

		if(postTaskActionId!=null)
		{
			int[] arr1=postTaskActionId;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("postTaskActionId");
		}

		if(preTaskActionId!=null)
		{
			int[] arr1=preTaskActionId;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("preTaskActionId");
		}

		// Closes the block with the offset that startWriteObj returned, pairing the two calls
		// around this row's fields.
		stream.endWriteObj(_off);
	}
}
