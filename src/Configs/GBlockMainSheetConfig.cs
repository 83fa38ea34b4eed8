/*
 * Holds one row of the blockMainSheet table, made of scalar ids and scores plus four int arrays,
 * and moves it field by field through BytesReadStream and BytesWriteStream. All rows share one
 * static IntObjectMap keyed by id. setGDic swaps in a whole map, addGDic merges a delta and then
 * drops the keys that BaseC.config lists under "gBlockMainSheet", and getG looks a row up.
 * toReadBytesFull and toWriteBytesFull must keep the same field order, and each wraps its fields
 * in start/end object markers after the base class has handled its own part.
 */
using System;
using ShineEngine;

/// <summary>
/// blockMainSheet表配置
/// </summary>
public class GBlockMainSheetConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// block type
	/// </summary>
	public int blockType;

	/// <summary>
	/// combo appraise
	/// </summary>
	public int[] comboAppraise;

	/// <summary>
	/// combo score
	/// </summary>
	public int[] comboScore;

	/// <summary>
	/// hard box
	/// </summary>
	public int[] hardBox;

	/// <summary>
	/// prop score
	/// </summary>
	public int propScore;

	/// <summary>
	/// streak score
	/// </summary>
	public int[] streakScore;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GBlockMainSheetConfig> _dic=new IntObjectMap<GBlockMainSheetConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GBlockMainSheetConfig getG(int id)
	{
		// Reads whichever map is installed at call time, so after setGDic a lookup sees the new
		// map.
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GBlockMainSheetConfig> dic)
	{
		// Replaces the reference, not the contents. The passed map becomes the live store, and
		// later addGDic calls change that same object.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GBlockMainSheetConfig> dic)
	{
		// putAll runs before the removals, so a key found both in the delta and in the removal
		// list ends up absent.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gBlockMainSheet");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal keys arrive as strings that Convert.ToInt32 parses. For example, "42"
			// removes id 42, and non-numeric text throws FormatException.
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

		blockType=stream.readInt();

		{
			// The existing array is reused when its length matches the stream's count, so a reread
			// overwrites it in place. A count of 0 yields an empty array.
			int len1=stream.readLen();
			if(comboAppraise==null || comboAppraise.Length!=len1)
				comboAppraise=new int[len1];
			int[] arr1=comboAppraise;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(comboScore==null || comboScore.Length!=len1)
				comboScore=new int[len1];
			int[] arr1=comboScore;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(hardBox==null || hardBox.Length!=len1)
				hardBox=new int[len1];
			int[] arr1=hardBox;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		propScore=stream.readInt();

		{
			int len1=stream.readLen();
			if(streakScore==null || streakScore.Length!=len1)
				streakScore=new int[len1];
			int[] arr1=streakScore;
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

		stream.writeInt(blockType);

		// A null array writes no length and no values for this field; its name is passed to
		// nullObjError instead.
		if(comboAppraise!=null)
		{
			int[] arr1=comboAppraise;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("comboAppraise");
		}

		if(comboScore!=null)
		{
			int[] arr1=comboScore;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("comboScore");
		}

		if(hardBox!=null)
		{
			int[] arr1=hardBox;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("hardBox");
		}

		stream.writeInt(propScore);

		if(streakScore!=null)
		{
			int[] arr1=streakScore;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("streakScore");
		}

		stream.endWriteObj(_off);
	}
}
