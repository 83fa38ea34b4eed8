/*
 * Holds one row of a table with an id, two int arrays, text and icon strings and a count, and
 * keeps all loaded rows in a static id-keyed map. toReadBytesFull and toWriteBytesFull handle the
 * fields in the same order, so the two must change together. setGDic replaces the shared map
 * outright. addGDic merges an incremental batch into it and then deletes any ids listed as removed
 * for "gMillionaireType". getG reads from whichever map was installed last.
 */
using System;
using ShineEngine;

/// <summary>
/// millionaireType表配置
/// </summary>
public class GMillionaireTypeConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// args
	/// </summary>
	public int[] args;

	/// <summary>
	/// describe st
	/// </summary>
	public string describeSt;

	/// <summary>
	/// float args
	/// </summary>
	public int[] floatArgs;

	/// <summary>
	/// fly icon
	/// </summary>
	public string flyIcon;

	/// <summary>
	/// grid icon
	/// </summary>
	public string gridIcon;

	/// <summary>
	/// grid item icon
	/// </summary>
	public string gridItemIcon;

	/// <summary>
	/// show num
	/// </summary>
	public int showNum;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GMillionaireTypeConfig> _dic=new IntObjectMap<GMillionaireTypeConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GMillionaireTypeConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GMillionaireTypeConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GMillionaireTypeConfig> dic)
	{
		// Incoming entries overwrite same-id entries. Removal runs after the merge, so a key that
		// is both added and listed for removal ends up absent.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gMillionaireType");

		// A null key array means this table has no removals.
		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Each removal key is a decimal string. Convert.ToInt32 throws on non-numeric text,
			// which stops the loop with the earlier removals already applied.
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
			// The existing array is reused when its length matches the stream's count and
			// reallocated otherwise. For example, a count of 3 on a length-3 array overwrites it
			// in place.
			if(args==null || args.Length!=len1)
				args=new int[len1];
			int[] arr1=args;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		describeSt=stream.readUTF();

		{
			int len1=stream.readLen();
			if(floatArgs==null || floatArgs.Length!=len1)
				floatArgs=new int[len1];
			int[] arr1=floatArgs;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		flyIcon=stream.readUTF();

		gridIcon=stream.readUTF();

		gridItemIcon=stream.readUTF();

		showNum=stream.readInt();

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

		if(args!=null)
		{
			int[] arr1=args;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			// A null array writes nothing for this field and reports the field name through
			// nullObjError.
			nullObjError("args");
		}

		stream.writeUTF(describeSt);

		if(floatArgs!=null)
		{
			int[] arr1=floatArgs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("floatArgs");
		}

		stream.writeUTF(flyIcon);

		stream.writeUTF(gridIcon);

		stream.writeUTF(gridItemIcon);

		stream.writeInt(showNum);

		stream.endWriteObj(_off);
	}
}
