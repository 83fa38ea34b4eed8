/*
 * Holds one row of the gameLevelScript table and two static lookups over all rows: a flat map
 * keyed by abnType and id packed into one long, and a per-abnType index from id to row. setGDic or
 * addGDic fill the flat map, after which afterReadConfigAll must run to rebuild the index from it;
 * until then getGDic(abnType) reflects the previous build. getG and the no-argument getGDic read
 * the flat map, and the stream methods serialize the fields in one fixed order.
 */
using System;
using ShineEngine;

/// <summary>
/// gameLevelScript表配置
/// </summary>
public class GGameLevelScriptConfig:BaseConfig
{
	/// <summary>
	/// abn type
	/// </summary>
	public int abnType;

	/// <summary>
	/// con suc count
	/// </summary>
	public int[] conSucCount;

	/// <summary>
	/// daily pass count
	/// </summary>
	public int[] dailyPassCount;

	/// <summary>
	/// fisrt pass
	/// </summary>
	public int fisrtPass;

	/// <summary>
	/// gold add5 bet
	/// </summary>
	public int[] goldAdd5Bet;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// is level bet1
	/// </summary>
	public int isLevelBet1;

	/// <summary>
	/// login days
	/// </summary>
	public int[] loginDays;

	/// <summary>
	/// pay level
	/// </summary>
	public int payLevel;

	/// <summary>
	/// road0
	/// </summary>
	public int[] road0;

	/// <summary>
	/// road1
	/// </summary>
	public int[] road1;

	/// <summary>
	/// road2
	/// </summary>
	public int[] road2;

	/// <summary>
	/// road3
	/// </summary>
	public int[] road3;

	/// <summary>
	/// road4
	/// </summary>
	public int[] road4;

	/// <summary>
	/// user type
	/// </summary>
	public int userType;

	/// <summary>
	/// ab测试类型->(id->配置)
	/// </summary>
	private static IntObjectMap<IntObjectMap<GGameLevelScriptConfig>> _abnDic=new IntObjectMap<IntObjectMap<GGameLevelScriptConfig>>();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GGameLevelScriptConfig> _dic=new LongObjectMap<GGameLevelScriptConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GGameLevelScriptConfig getG(int abnType,int id)
	{
		// Uses the same packing as the flat map's keys: abnType 3 and id 7 give 3·2^32 + 7 =
		// 12884901895.
		return _dic.get((long)abnType<<32 | (uint)id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GGameLevelScriptConfig> dic)
	{
		// Replaces the reference only; the per-abnType index is left as it was until
		// afterReadConfigAll runs.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GGameLevelScriptConfig> dic)
	{
		// Merges into the current map, overwriting rows whose packed key already exists.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gGameLevelScript");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Keys come as decimal strings of the packed long; parsing a non-numeric one throws
			// FormatException.
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static LongObjectMap<GGameLevelScriptConfig> getGDic()
	{
		// Returns the live map itself, so changes made through it affect getG and the next index
		// rebuild.
		return _dic;
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		// A fresh index is built rather than cleared, so rows removed from the flat map do not
		// linger in it. Any map handed out earlier by getGDic(abnType) keeps the old contents.
		_abnDic=new IntObjectMap<IntObjectMap<GGameLevelScriptConfig>>();

		_dic.forEachValue(v=>
		{
			// computeIfAbsent creates the inner map the first time an abnType is seen. For
			// example, rows (abnType 1, id 10) and (1, 11) share one inner map with keys 10 and
			// 11, while (2, 10) gets its own.
			_abnDic.computeIfAbsent(v.abnType,k=>new IntObjectMap<GGameLevelScriptConfig>()).put(v.id,v);
		});
	}

	/// <summary>
	/// 获取ab测试类型的表(id->配置,没有为空)
	/// </summary>
	public static IntObjectMap<GGameLevelScriptConfig> getGDic(int abnType)
	{
		IntObjectMap<GGameLevelScriptConfig> re=_abnDic.get(abnType);

		// An unknown abnType gets a new empty map on each call, so callers can iterate it without
		// a null check, but anything they put into it is not kept.
		if(re==null)
			return new IntObjectMap<GGameLevelScriptConfig>();

		return re;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		// Field order here must match toWriteBytesFull exactly; adding or moving a field means
		// changing both.
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		abnType=stream.readInt();

		{
			// Each array block reads a length, reuses the existing array only when its size equals
			// that length, and then fills it element by element.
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

		fisrtPass=stream.readInt();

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

		// id sits in the middle of the record rather than first, matching where the write side
		// places it.
		id=stream.readInt();

		isLevelBet1=stream.readInt();

		{
			int len1=stream.readLen();
			if(loginDays==null || loginDays.Length!=len1)
				loginDays=new int[len1];
			int[] arr1=loginDays;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		payLevel=stream.readInt();

		{
			int len1=stream.readLen();
			if(road0==null || road0.Length!=len1)
				road0=new int[len1];
			int[] arr1=road0;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(road1==null || road1.Length!=len1)
				road1=new int[len1];
			int[] arr1=road1;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(road2==null || road2.Length!=len1)
				road2=new int[len1];
			int[] arr1=road2;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(road3==null || road3.Length!=len1)
				road3=new int[len1];
			int[] arr1=road3;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(road4==null || road4.Length!=len1)
				road4=new int[len1];
			int[] arr1=road4;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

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

		stream.writeInt(abnType);

		// Each non-null array is written as its length followed by its elements, which is the
		// shape the read side expects; a null one goes to nullObjError instead.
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

		stream.writeInt(fisrtPass);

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

		stream.writeInt(id);

		stream.writeInt(isLevelBet1);

		if(loginDays!=null)
		{
			int[] arr1=loginDays;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("loginDays");
		}

		stream.writeInt(payLevel);

		if(road0!=null)
		{
			int[] arr1=road0;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("road0");
		}

		if(road1!=null)
		{
			int[] arr1=road1;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("road1");
		}

		if(road2!=null)
		{
			int[] arr1=road2;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("road2");
		}

		if(road3!=null)
		{
			int[] arr1=road3;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("road3");
		}

		if(road4!=null)
		{
			int[] arr1=road4;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("road4");
		}

		// userType closes the record, matching the last read before endReadObj.
		stream.writeInt(userType);

		stream.endWriteObj(_off);
	}
}
