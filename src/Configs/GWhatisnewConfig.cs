/*
 * Holds one row of the whatisnew table in a static id-keyed map that setGDic replaces and addGDic
 * merges into, dropping the ids listed under "gWhatisnew". Only one row is ever consulted:
 * getConfig takes the row at the first position of the sorted key list. getPlatformAppVersion
 * reads that row's platformAppVersion as a flat list of platform/version pairs, and
 * getPlatformAppVersionStr formats the result. The read and write methods share one field order,
 * and the three arrays are length-prefixed.
 */
using System;
using ShineEngine;

/// <summary>
/// whatisnew表配置
/// </summary>
public class GWhatisnewConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// descs
	/// </summary>
	public string[] descs;

	/// <summary>
	/// images
	/// </summary>
	public string[] images;

	/// <summary>
	/// reward desc
	/// </summary>
	public string rewardDesc;

	/// <summary>
	/// reward id
	/// </summary>
	public int rewardID;

	/// <summary>
	/// platform app version
	/// </summary>
	public int[] platformAppVersion;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GWhatisnewConfig> _dic=new IntObjectMap<GWhatisnewConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GWhatisnewConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GWhatisnewConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GWhatisnewConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gWhatisnew");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取新内容配置(表中id最小的一条)
	/// </summary>
	public static GWhatisnewConfig getConfig()
	{
		// Sorting the keys makes the chosen row independent of the map's iteration order.
		IntList keys=_dic.getSortedKeyList();

		// With no rows loaded, null is returned, and the version lookups then give 0.
		if(keys.isEmpty())
			return null;

		return _dic.get(keys.get(0));
	}

	/// <summary>
	/// 平台要求的app版本(platformAppVersion为[平台,版本]对;没有为0)
	/// </summary>
	public static int getPlatformAppVersion(int platform)
	{
		GWhatisnewConfig config=getConfig();

		if(config==null)
			return 0;

		// The step of 2 and the i+1 bound pair each platform with the next entry. For
		// [1,120,2,130] and platform 2, i=0 checks 1, then i=2 matches and returns 130. For
		// [1,120,2], the loop stops at i=2 because 3 is not less than 3, so the unpaired trailing
		// 2 is ignored. Values at odd positions are never compared as platforms.
		for(int i=0;i+1<config.platformAppVersion.Length;i+=2)
		{
			if(config.platformAppVersion[i]==platform)
				return config.platformAppVersion[i+1];
		}

		// Also reached when the platform is not listed or the array is empty.
		return 0;
	}

	/// <summary>
	/// 平台要求的app版本(文本)
	/// </summary>
	public static string getPlatformAppVersionStr(int platform)
	{
		// Gives "0" whenever no row or no matching platform exists.
		return getPlatformAppVersion(platform).ToString();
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
			// Each string array keeps its old instance when the length is unchanged and is filled
			// element by element from the stream.
			if(descs==null || descs.Length!=len1)
				descs=new string[len1];
			string[] arr1=descs;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(images==null || images.Length!=len1)
				images=new string[len1];
			string[] arr1=images;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		rewardDesc=stream.readUTF();

		rewardID=stream.readInt();

		{
			int len1=stream.readLen();
			// The length is read as is; nothing here checks that it is even, so an odd count
			// leaves a trailing value that getPlatformAppVersion skips.
			if(platformAppVersion==null || platformAppVersion.Length!=len1)
				platformAppVersion=new int[len1];
			int[] arr1=platformAppVersion;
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

		if(descs!=null)
		{
			string[] arr1=descs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("descs");
		}

		if(images!=null)
		{
			string[] arr1=images;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("images");
		}

		stream.writeUTF(rewardDesc);

		stream.writeInt(rewardID);

		// Each array is written as its length followed by its elements, matching the readLen/read
		// loops in toReadBytesFull.
		if(platformAppVersion!=null)
		{
			int[] arr1=platformAppVersion;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("platformAppVersion");
		}

		stream.endWriteObj(_off);
	}
}
