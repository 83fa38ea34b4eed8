/*
 * Represents one activityNewTower row: four length-prefixed arrays with an id and a tip string
 * between them, indexed by id in a static map. toReadBytesFull and toWriteBytesFull share the
 * order activityBp, id, levelLevelIDs, levelPreTips, rewardIcons, rewardIds. setGDic replaces the
 * map, and addGDic merges a delta and then deletes the keys named for "gActivityNewTower". getGDic
 * returns the live map, not a copy.
 */
using System;
using ShineEngine;

/// <summary>
/// activityNewTower表配置
/// </summary>
public class GActivityNewTowerConfig:BaseConfig
{
	/// <summary>
	/// activity bp
	/// </summary>
	public int[] activityBp;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// level level ids
	/// </summary>
	public int[] levelLevelIDs;

	/// <summary>
	/// level pre tips
	/// </summary>
	public string levelPreTips;

	/// <summary>
	/// reward icons
	/// </summary>
	public string[] rewardIcons;

	/// <summary>
	/// reward ids
	/// </summary>
	public int[] rewardIds;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GActivityNewTowerConfig> _dic=new IntObjectMap<GActivityNewTowerConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GActivityNewTowerConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GActivityNewTowerConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GActivityNewTowerConfig> dic)
	{
		// putAll writes into whichever map object setGDic last installed, so the map that the
		// earlier caller passed in changes too.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gActivityNewTower");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GActivityNewTowerConfig> getGDic()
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

		{
			int len1=stream.readLen();
			// A count read from the stream sizes the array. A count of 0 yields an empty array,
			// not null, so after a read this field is never null.
			if(activityBp==null || activityBp.Length!=len1)
				activityBp=new int[len1];
			int[] arr1=activityBp;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		id=stream.readInt();

		{
			int len1=stream.readLen();
			if(levelLevelIDs==null || levelLevelIDs.Length!=len1)
				levelLevelIDs=new int[len1];
			int[] arr1=levelLevelIDs;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		// levelPreTips sits between two arrays, so it must keep the same position in the write
		// method for the bytes to line up.
		levelPreTips=stream.readUTF();

		{
			int len1=stream.readLen();
			if(rewardIcons==null || rewardIcons.Length!=len1)
				rewardIcons=new string[len1];
			string[] arr1=rewardIcons;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(rewardIds==null || rewardIds.Length!=len1)
				rewardIds=new int[len1];
			int[] arr1=rewardIds;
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

		// Arrays are written count first, then each element with the writer that matches its type:
		// writeInt for the int arrays and writeUTF for rewardIcons.
		if(activityBp!=null)
		{
			int[] arr1=activityBp;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("activityBp");
		}

		stream.writeInt(id);

		if(levelLevelIDs!=null)
		{
			int[] arr1=levelLevelIDs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("levelLevelIDs");
		}

		stream.writeUTF(levelPreTips);

		if(rewardIcons!=null)
		{
			string[] arr1=rewardIcons;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("rewardIcons");
		}

		if(rewardIds!=null)
		{
			int[] arr1=rewardIds;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("rewardIds");
		}

		// Closing with the offset from startWriteObj completes this row, after the base fields
		// written at the top of the method.
		stream.endWriteObj(_off);
	}
}
