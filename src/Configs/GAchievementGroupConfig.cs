/*
 * Holds rows of the achievementGroup table: each group lists achievement ids and task ids and
 * carries an invalid flag. Rows reach _dic through setGDic, which replaces the map, or addGDic,
 * which merges rows in. afterReadConfigAll must run after that to rebuild _achievementDic and
 * _validList, which getGroupConfig and getValidList read. Until it runs, those lookups see empty
 * collections. toReadBytesFull and toWriteBytesFull share one field order, so a field added to one
 * must go in the same place in the other.
 */
using System;
using ShineEngine;

/// <summary>
/// achievementGroup表配置
/// </summary>
public class GAchievementGroupConfig:BaseConfig
{
	/// <summary>
	/// achievement ids
	/// </summary>
	public int[] achievementIDs;

	/// <summary>
	/// explain
	/// </summary>
	public string explain;

	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// invalid
	/// </summary>
	public bool invalid;

	/// <summary>
	/// name
	/// </summary>
	public string name;

	/// <summary>
	/// task ids
	/// </summary>
	public int[] taskIDs;

	/// <summary>
	/// 成就id->成就组
	/// </summary>
	private static IntObjectMap<GAchievementGroupConfig> _achievementDic=new IntObjectMap<GAchievementGroupConfig>();

	/// <summary>
	/// 有效的成就组(按id顺序)
	/// </summary>
	private static SList<GAchievementGroupConfig> _validList=new SList<GAchievementGroupConfig>();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GAchievementGroupConfig> _dic=new IntObjectMap<GAchievementGroupConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GAchievementGroupConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GAchievementGroupConfig> dic)
	{
		_dic.putAll(dic);

		// Keys to delete come back as strings and are parsed with Convert.ToInt32, so a
		// non-numeric key throws; a null array means nothing is removed.
		string[] keys=BaseC.config.getRemoveKeyArr("gAchievementGroup");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		// Both indexes are replaced rather than cleared, so a rebuild after addGDic also drops
		// groups that were removed.
		_achievementDic=new IntObjectMap<GAchievementGroupConfig>();
		_validList=new SList<GAchievementGroupConfig>();

		// Walking keys in sorted order keeps _validList in ascending id order; ids 3, 1, 2 are
		// visited as 1, 2, 3.
		IntList keys=_dic.getSortedKeyList();

		for(int i=0,len=keys.size();i<len;++i)
		{
			GAchievementGroupConfig config=_dic.get(keys.get(i));

			if(!config.invalid)
				_validList.add(config);

			// Invalid groups are still indexed here. If two groups list the same achievement id,
			// the group with the larger id is put last and wins.
			for(int j=0;j<config.achievementIDs.Length;++j)
			{
				_achievementDic.put(config.achievementIDs[j],config);
			}
		}
	}

	/// <summary>
	/// 通过成就id获取所在成就组
	/// </summary>
	public static GAchievementGroupConfig getGroupConfig(int achievementID)
	{
		return _achievementDic.get(achievementID);
	}

	/// <summary>
	/// 获取有效的成就组
	/// </summary>
	public static SList<GAchievementGroupConfig> getValidList()
	{
		return _validList;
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
			// The existing array is reused when its length matches and replaced otherwise; a
			// length of 0 gives an empty array, never null.
			if(achievementIDs==null || achievementIDs.Length!=len1)
				achievementIDs=new int[len1];
			int[] arr1=achievementIDs;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		explain=stream.readUTF();

		icon=stream.readUTF();

		id=stream.readInt();

		invalid=stream.readBoolean();

		name=stream.readUTF();

		{
			int len1=stream.readLen();
			if(taskIDs==null || taskIDs.Length!=len1)
				taskIDs=new int[len1];
			int[] arr1=taskIDs;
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

		// A null array goes to nullObjError and nothing is written for it, not even a length.
		if(achievementIDs!=null)
		{
			int[] arr1=achievementIDs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("achievementIDs");
		}

		stream.writeUTF(explain);

		stream.writeUTF(icon);

		stream.writeInt(id);

		stream.writeBoolean(invalid);

		stream.writeUTF(name);

		if(taskIDs!=null)
		{
			int[] arr1=taskIDs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("taskIDs");
		}

		stream.endWriteObj(_off);
	}
}
