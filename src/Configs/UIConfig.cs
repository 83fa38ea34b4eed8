/*
 * Holds one row of the ui table and, statically, the whole table keyed by id plus two reverse
 * indexes from activity id and from function id to ui id. setDic replaces the table and addDic
 * merges into it; toReadBytesFull reads each row and afterRead then fills resourceList from
 * resources. afterReadConfigAll has to run once the table is complete, since the reverse indexes
 * are built only there. toWriteBytesFull writes the fields in exactly the order toReadBytesFull
 * reads them, so the two must change together.
 */
using System;
using ShineEngine;

/// <summary>
/// ui表配置
/// </summary>
public class UIConfig:BaseConfig
{
	/// <summary>
	/// function ids
	/// </summary>
	public int[] functionIDs;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// is modal
	/// </summary>
	public bool isModal;

	/// <summary>
	/// layer
	/// </summary>
	public int layer;

	/// <summary>
	/// make type
	/// </summary>
	public int makeType;

	/// <summary>
	/// name
	/// </summary>
	public string name;

	/// <summary>
	/// package name
	/// </summary>
	public string packageName;

	/// <summary>
	/// resources
	/// </summary>
	public int[] resources;

	/// <summary>
	/// activity ids
	/// </summary>
	public int[] activityIDs;

	/// <summary>
	/// resource list
	/// </summary>
	public IntList resourceList;

	/// <summary>
	/// 活动id->界面id
	/// </summary>
	public static IntIntMap activityIDToUIIDdic=new IntIntMap();

	/// <summary>
	/// 功能id->界面id
	/// </summary>
	public static IntIntMap functionIDToUIIDdic=new IntIntMap();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<UIConfig> _dic=new IntObjectMap<UIConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static UIConfig get(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setDic(IntObjectMap<UIConfig> dic)
	{
		// Swaps the table by reference; the reverse indexes keep describing the old table until
		// afterReadConfigAll runs again.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addDic(IntObjectMap<UIConfig> dic)
	{
		// Rows in dic overwrite rows with the same id, then the ids listed as removed for "ui" are
		// dropped, so a removal wins over a row added in the same call.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("ui");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removed keys arrive as text; Convert.ToInt32 throws FormatException on text that is
			// not a whole number.
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		// New maps instead of clearing the old ones, so ids whose rows are gone do not linger;
		// code still holding the previous map objects keeps seeing the old entries.
		activityIDToUIIDdic=new IntIntMap();
		functionIDToUIIDdic=new IntIntMap();

		_dic.forEachValue(v=>
		{
			// Needs activityIDs and functionIDs to be non-null on every row; toReadBytesFull
			// always assigns all three arrays, so rows read from bytes meet this.
			for(int i=0;i<v.activityIDs.Length;++i)
			{
				activityIDToUIIDdic.put(v.activityIDs[i],v.id);
			}

			for(int i=0;i<v.functionIDs.Length;++i)
			{
				functionIDToUIIDdic.put(v.functionIDs[i],v.id);
			}
		});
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
			// The existing array is reused and overwritten in place when its length matches,
			// otherwise a new one is made; a length of 0 gives an empty array, never null.
			if(functionIDs==null || functionIDs.Length!=len1)
				functionIDs=new int[len1];
			int[] arr1=functionIDs;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		id=stream.readInt();

		isModal=stream.readBoolean();

		layer=stream.readInt();

		makeType=stream.readInt();

		name=stream.readUTF();

		packageName=stream.readUTF();

		{
			int len1=stream.readLen();
			if(resources==null || resources.Length!=len1)
				resources=new int[len1];
			int[] arr1=resources;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(activityIDs==null || activityIDs.Length!=len1)
				activityIDs=new int[len1];
			int[] arr1=activityIDs;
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

		if(functionIDs!=null)
		{
			int[] arr1=functionIDs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			// A null array writes nothing for this field and reports through nullObjError instead
			// of writing a length of 0.
			nullObjError("functionIDs");
		}

		stream.writeInt(id);

		stream.writeBoolean(isModal);

		stream.writeInt(layer);

		stream.writeInt(makeType);

		stream.writeUTF(name);

		stream.writeUTF(packageName);

		if(resources!=null)
		{
			int[] arr1=resources;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("resources");
		}

		if(activityIDs!=null)
		{
			int[] arr1=activityIDs;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("activityIDs");
		}

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 读完后构造派生字段
	/// </summary>
	protected override void afterRead()
	{
		base.afterRead();

		// Built after the read so it holds the values just read into resources; a fresh IntList
		// each time, so earlier contents never carry over.
		resourceList=new IntList();
		resourceList.addArr(resources);
	}
}
