/*
 * Holds one adventureInitController row: an id plus two int arrays, excuteType and initDataId.
 * Rows live in a static int-keyed map that setGDic replaces, addGDic extends and prunes, and getG
 * reads. Reading consumes the id and then each array as a length followed by that many ints, in
 * exactly the order the write method produces them.
 */
using System;
using ShineEngine;

/// <summary>
/// adventureInitController表配置
/// </summary>
public class GAdventureInitControllerConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// excute type
	/// </summary>
	public int[] excuteType;

	/// <summary>
	/// init data id
	/// </summary>
	public int[] initDataId;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GAdventureInitControllerConfig> _dic=new IntObjectMap<GAdventureInitControllerConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GAdventureInitControllerConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GAdventureInitControllerConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GAdventureInitControllerConfig> dic)
	{
		_dic.putAll(dic);

		// Removal keys are strings passed through Convert.ToInt32, which throws FormatException on
		// a non-numeric key and stops the remaining removals.
		string[] keys=BaseC.config.getRemoveKeyArr("gAdventureInitController");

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
			// Reuses the existing array when the incoming length matches and overwrites its values
			// in place.
			if(excuteType==null || excuteType.Length!=len1)
				excuteType=new int[len1];
			int[] arr1=excuteType;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			// This block is read straight after excuteType; moving it without moving its write
			// counterpart would misalign every later value.
			if(initDataId==null || initDataId.Length!=len1)
				initDataId=new int[len1];
			int[] arr1=initDataId;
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

		if(excuteType!=null)
		{
			int[] arr1=excuteType;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("excuteType");
		}

		// Written after excuteType to mirror the read order.
		if(initDataId!=null)
		{
			int[] arr1=initDataId;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("initDataId");
		}

		stream.endWriteObj(_off);
	}
}
