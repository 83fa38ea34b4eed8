/*
 * Holds rows of the lteResidentTask table: each row is read from or written to a byte stream field
 * by field, and the loaded rows live in a static map keyed by id. setGDic replaces the map,
 * addGDic merges a patch into it, and afterReadConfigAll then rebuilds the id-sorted list that
 * getList returns.
 */
using System;
using ShineEngine;

/// <summary>
/// lteResidentTask表配置
/// </summary>
public class GLteResidentTaskConfig:BaseConfig
{
	/// <summary>
	/// currency accelerate
	/// </summary>
	public int[] currencyAccelerate;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// require resident count
	/// </summary>
	public int requireResidentCount;

	/// <summary>
	/// resident count
	/// </summary>
	public int residentCount;

	/// <summary>
	/// 全部配置(按id排)
	/// </summary>
	private static SList<GLteResidentTaskConfig> _list=new SList<GLteResidentTaskConfig>();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GLteResidentTaskConfig> _dic=new IntObjectMap<GLteResidentTaskConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GLteResidentTaskConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GLteResidentTaskConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GLteResidentTaskConfig> dic)
	{
		_dic.putAll(dic);

		// Removal keys are applied after putAll, so a key present in both the patch and this list
		// ends up removed. Each key is parsed with Convert.ToInt32, which throws on text that is
		// not an integer.
		string[] keys=BaseC.config.getRemoveKeyArr("gLteResidentTask");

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
		// _list is reassigned only here, so after setGDic or addGDic this must run again before
		// getList holds the current rows in id order.
		_list=_dic.getValueList();
		_list.sort((a,b)=>a.id.CompareTo(b.id));
	}

	/// <summary>
	/// 获取全部配置(按id排)
	/// </summary>
	public static SList<GLteResidentTaskConfig> getList()
	{
		return _list;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		{
			// An existing array is reused when its length matches the stored count; for example, a
			// row read again with 3 values overwrites the same 3 slots.
			int len1=stream.readLen();
			if(currencyAccelerate==null || currencyAccelerate.Length!=len1)
				currencyAccelerate=new int[len1];
			int[] arr1=currencyAccelerate;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		id=stream.readInt();

		requireResidentCount=stream.readInt();

		residentCount=stream.readInt();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// Fields are written in the same order toReadBytesFull reads them, with the array length
		// first; changing one order without the other misaligns every later field.
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		if(currencyAccelerate!=null)
		{
			int[] arr1=currencyAccelerate;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("currencyAccelerate");
		}

		stream.writeInt(id);

		stream.writeInt(requireResidentCount);

		stream.writeInt(residentCount);

		stream.endWriteObj(_off);
	}
}
