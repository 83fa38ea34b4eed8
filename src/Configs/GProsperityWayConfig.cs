/*
 * Holds prosperityWay rows, each an icon, id, show flag, int array, priority and text, in a static
 * map keyed by id. Each row is read from and written to a byte stream in one fixed field order.
 * The map starts empty; setGDic swaps it whole, addGDic merges into it and then drops listed keys,
 * and getGDic hands out the current one.
 */
using System;
using ShineEngine;

/// <summary>
/// prosperityWay表配置
/// </summary>
public class GProsperityWayConfig:BaseConfig
{
	/// <summary>
	/// icon
	/// </summary>
	public string icon;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// is show
	/// </summary>
	public int isShow;

	/// <summary>
	/// jump uiargs
	/// </summary>
	public int[] jumpUIArgs;

	/// <summary>
	/// priority
	/// </summary>
	public int priority;

	/// <summary>
	/// text
	/// </summary>
	public string text;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GProsperityWayConfig> _dic=new IntObjectMap<GProsperityWayConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GProsperityWayConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GProsperityWayConfig> dic)
	{
		// Incoming rows are merged before the removal list is applied, so a key both supplied and
		// listed ends up removed.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gProsperityWay");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Convert.ToInt32 throws FormatException on non-numeric text, ending the loop with
			// earlier removals already done.
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GProsperityWayConfig> getGDic()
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

		icon=stream.readUTF();

		id=stream.readInt();

		isShow=stream.readInt();

		{
			int len1=stream.readLen();
			// The existing array is reused only when its length equals the stored count; a count
			// of 0 yields an empty array, not null.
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

		priority=stream.readInt();

		text=stream.readUTF();

		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		// Fields go out in exactly the order toReadBytesFull reads them; changing one side alone
		// misaligns every later field.
		stream.writeUTF(icon);

		stream.writeInt(id);

		stream.writeInt(isShow);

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
			// For a null array neither a length nor elements are written; nullObjError receives
			// the field name.
			nullObjError("jumpUIArgs");
		}

		stream.writeInt(priority);

		stream.writeUTF(text);

		stream.endWriteObj(_off);
	}
}
