/*
 * Holds one row of the gameLevelDynamic3Condition table and keeps two static indexes. _dic is
 * keyed by abnType packed with id, and _abnDic groups the rows by abnType and then by id. setGDic
 * or addGDic fills _dic, and afterReadConfigAll must run afterwards to rebuild _abnDic. Only then
 * does getGDic(abnType) reflect the loaded rows. getG reads _dic directly, so it is current as
 * soon as the map is set.
 */
using System;
using ShineEngine;

/// <summary>
/// gameLevelDynamic3Condition表配置
/// </summary>
public class GGameLevelDynamic3ConditionConfig:BaseConfig
{
	/// <summary>
	/// abn type
	/// </summary>
	public int abnType;

	/// <summary>
	/// blackhole
	/// </summary>
	public int blackhole;

	/// <summary>
	/// build task mode
	/// </summary>
	public int buildTaskMode;

	/// <summary>
	/// color wild
	/// </summary>
	public int colorWild;

	/// <summary>
	/// con suc count
	/// </summary>
	public int[] conSucCount;

	/// <summary>
	/// daily pass count
	/// </summary>
	public int[] dailyPassCount;

	/// <summary>
	/// difficulty real
	/// </summary>
	public int difficultyReal;

	/// <summary>
	/// gold add5 bet
	/// </summary>
	public int[] goldAdd5Bet;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// is android
	/// </summary>
	public int isAndroid;

	/// <summary>
	/// is level bet1
	/// </summary>
	public int isLevelBet1;

	/// <summary>
	/// loop hard id
	/// </summary>
	public int loopHardId;

	/// <summary>
	/// loop normal id
	/// </summary>
	public int loopNormalId;

	/// <summary>
	/// loop pay id
	/// </summary>
	public int loopPayId;

	/// <summary>
	/// pay level
	/// </summary>
	public int payLevel;

	/// <summary>
	/// play times
	/// </summary>
	public int[] playTimes;

	/// <summary>
	/// slot
	/// </summary>
	public int slot;

	/// <summary>
	/// user type
	/// </summary>
	public int userType;

	/// <summary>
	/// ab测试类型->(id->配置)
	/// </summary>
	private static IntObjectMap<IntObjectMap<GGameLevelDynamic3ConditionConfig>> _abnDic=new IntObjectMap<IntObjectMap<GGameLevelDynamic3ConditionConfig>>();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GGameLevelDynamic3ConditionConfig> _dic=new LongObjectMap<GGameLevelDynamic3ConditionConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GGameLevelDynamic3ConditionConfig getG(int abnType,int id)
	{
		// Example: abnType 3 and id 12 give (3<<32)|12 = 12884901900. The uint cast stops a
		// negative id from sign-extending into the abnType half.
		return _dic.get((long)abnType<<32 | (uint)id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GGameLevelDynamic3ConditionConfig> dic)
	{
		// Replacing _dic leaves _abnDic unchanged, so the grouped view stays stale until
		// afterReadConfigAll runs again.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GGameLevelDynamic3ConditionConfig> dic)
	{
		// Merged entries replace those with equal packed keys, and removals run after the merge.
		// As with setGDic, _abnDic is not updated here.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gGameLevelDynamic3Condition");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal strings must hold the packed long in decimal, such as 12884901900 for
			// abnType 3 and id 12.
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		// Assigns a new outer map instead of clearing the old one. An inner map handed out earlier
		// by getGDic keeps its old contents after a rebuild.
		_abnDic=new IntObjectMap<IntObjectMap<GGameLevelDynamic3ConditionConfig>>();

		_dic.forEachValue(v=>
		{
			// computeIfAbsent creates the inner map the first time an abnType appears. For
			// example, rows (1,10), (1,11) and (2,10) produce {1:{10,11}, 2:{10}}. If two rows
			// share both abnType and id, the one visited last stays.
			_abnDic.computeIfAbsent(v.abnType,k=>new IntObjectMap<GGameLevelDynamic3ConditionConfig>()).put(v.id,v);
		});
	}

	/// <summary>
	/// 获取ab测试类型的表(id->配置,没有为空)
	/// </summary>
	public static IntObjectMap<GGameLevelDynamic3ConditionConfig> getGDic(int abnType)
	{
		IntObjectMap<GGameLevelDynamic3ConditionConfig> re=_abnDic.get(abnType);

		// For an abnType with no rows, each call returns a new empty map, so puts into it are kept
		// nowhere. Before afterReadConfigAll has run, every abnType takes this path.
		if(re==null)
			return new IntObjectMap<GGameLevelDynamic3ConditionConfig>();

		// Returns the inner map itself, which is shared with every other caller asking for the
		// same abnType.
		return re;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		abnType=stream.readInt();

		blackhole=stream.readInt();

		buildTaskMode=stream.readInt();

		colorWild=stream.readInt();

		{
			// Reuses the array on an exact length match and otherwise allocates one of the new
			// length. A count of 0 gives an empty array, not null.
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

		difficultyReal=stream.readInt();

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

		id=stream.readInt();

		isAndroid=stream.readInt();

		isLevelBet1=stream.readInt();

		loopHardId=stream.readInt();

		loopNormalId=stream.readInt();

		loopPayId=stream.readInt();

		payLevel=stream.readInt();

		{
			int len1=stream.readLen();
			if(playTimes==null || playTimes.Length!=len1)
				playTimes=new int[len1];
			int[] arr1=playTimes;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		slot=stream.readInt();

		userType=stream.readInt();

		// Closes the row frame with the offset saved from startReadObj.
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

		stream.writeInt(blackhole);

		stream.writeInt(buildTaskMode);

		stream.writeInt(colorWild);

		// Each array is written as its length and then its values. A null array calls nullObjError
		// and writes nothing for that field.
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

		stream.writeInt(difficultyReal);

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

		stream.writeInt(isAndroid);

		stream.writeInt(isLevelBet1);

		stream.writeInt(loopHardId);

		stream.writeInt(loopNormalId);

		stream.writeInt(loopPayId);

		stream.writeInt(payLevel);

		if(playTimes!=null)
		{
			int[] arr1=playTimes;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("playTimes");
		}

		stream.writeInt(slot);

		stream.writeInt(userType);

		// Pairs with the startWriteObj offset, and the field order above must mirror
		// toReadBytesFull.
		stream.endWriteObj(_off);
	}
}
