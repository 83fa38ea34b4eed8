/*
 * Holds rows of a rule table whose fields are mostly int arrays, in a static id-keyed map that is
 * exposed whole through getGDic rather than looked up per id. setGDic replaces the map, and
 * addGDic merges into it and then drops removal keys. The byte methods read and write the fields
 * in one fixed order, with arrays as a length followed by their elements.
 */
using System;
using ShineEngine;

/// <summary>
/// gameNightmareScript表配置
/// </summary>
public class GGameNightmareScriptConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// con suc count
	/// </summary>
	public int[] conSucCount;

	/// <summary>
	/// daily pass count
	/// </summary>
	public int[] dailyPassCount;

	/// <summary>
	/// fail times
	/// </summary>
	public int[] failTimes;

	/// <summary>
	/// gold add5 bet
	/// </summary>
	public int[] goldAdd5Bet;

	/// <summary>
	/// has item buff
	/// </summary>
	public int hasItemBuff;

	/// <summary>
	/// in cd
	/// </summary>
	public int inCD;

	/// <summary>
	/// nightmare level
	/// </summary>
	public int[] nightmareLevel;

	/// <summary>
	/// pay level
	/// </summary>
	public int payLevel;

	/// <summary>
	/// reach max
	/// </summary>
	public int reachMax;

	/// <summary>
	/// user type
	/// </summary>
	public int userType;

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GGameNightmareScriptConfig> _dic=new IntObjectMap<GGameNightmareScriptConfig>();

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GGameNightmareScriptConfig> dic)
	{
		// After this reference is replaced, a map previously returned by getGDic no longer
		// reflects the current rows.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GGameNightmareScriptConfig> dic)
	{
		// Incoming rows overwrite rows with the same id. Removals run afterwards, so they win even
		// over rows added in this call.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gGameNightmareScript");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Keys are strings parsed with Convert.ToInt32, which throws on text that is not an
			// int.
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GGameNightmareScriptConfig> getGDic()
	{
		// Returns the live map itself, so changes a caller makes to it are seen by every later
		// reader.
		return _dic;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// Base fields precede this class's fields in the stream, in both directions.
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		// id leads the record here, so both the read order and the write order start with it.
		id=stream.readInt();

		{
			// The array is reused when its length matches the incoming one and reallocated
			// otherwise; a zero length gives an empty array.
			int len1=stream.readLen();
			if(conSucCount==null || conSucCount.Length!=len1)
				conSucCount=new int[len1];
			int[] arr1=conSucCount;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(dailyPassCount==null || dailyPassCount.Length!=len1)
				dailyPassCount=new int[len1];
			int[] arr1=dailyPassCount;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(failTimes==null || failTimes.Length!=len1)
				failTimes=new int[len1];
			int[] arr1=failTimes;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(goldAdd5Bet==null || goldAdd5Bet.Length!=len1)
				goldAdd5Bet=new int[len1];
			int[] arr1=goldAdd5Bet;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		hasItemBuff=stream.readInt();

		inCD=stream.readInt();

		{
			int len1=stream.readLen();
			if(nightmareLevel==null || nightmareLevel.Length!=len1)
				nightmareLevel=new int[len1];
			int[] arr1=nightmareLevel;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		payLevel=stream.readInt();

		reachMax=stream.readInt();

		userType=stream.readInt();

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

		// A null array is reported through nullObjError with its field name instead of being
		// written.
		if(conSucCount!=null)
		{
			int[] arr1=conSucCount;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("conSucCount");
		}

		if(dailyPassCount!=null)
		{
			int[] arr1=dailyPassCount;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("dailyPassCount");
		}

		if(failTimes!=null)
		{
			int[] arr1=failTimes;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("failTimes");
		}

		if(goldAdd5Bet!=null)
		{
			int[] arr1=goldAdd5Bet;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("goldAdd5Bet");
		}

		stream.writeInt(hasItemBuff);

		stream.writeInt(inCD);

		if(nightmareLevel!=null)
		{
			int[] arr1=nightmareLevel;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("nightmareLevel");
		}

		stream.writeInt(payLevel);

		stream.writeInt(reachMax);

		stream.writeInt(userType);

		// Closes the block opened by startWriteObj, using its offset.
		stream.endWriteObj(_off);
	}
}
