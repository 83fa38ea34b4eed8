/*
 * Holds one row of the bundleHotfixInfo table, an id plus a list of bundle names, and a static map
 * of all rows keyed by id. setDic replaces the whole map, addDic merges rows into it and then
 * drops the keys the global config lists as removed, and get looks a row up. The two stream
 * methods read and write the same fields in the same order: id, then a length-prefixed string
 * array.
 */
using System;
using ShineEngine;

/// <summary>
/// bundleHotfixInfo表配置
/// </summary>
public class BundleHotfixInfoConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// bundle names
	/// </summary>
	public string[] bundleNames;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<BundleHotfixInfoConfig> _dic=new IntObjectMap<BundleHotfixInfoConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static BundleHotfixInfoConfig get(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setDic(IntObjectMap<BundleHotfixInfoConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addDic(IntObjectMap<BundleHotfixInfoConfig> dic)
	{
		// putAll runs before the removals, so a key that is both re-added and listed as removed
		// ends up absent.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("bundleHotfixInfo");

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
			// The existing array is reused only when its length already matches, so re-reading a
			// row overwrites its slots in place instead of allocating.
			if(bundleNames==null || bundleNames.Length!=len1)
				bundleNames=new string[len1];
			string[] arr1=bundleNames;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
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

		if(bundleNames!=null)
		{
			string[] arr1=bundleNames;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("bundleNames");
		}

		stream.endWriteObj(_off);
	}
}
