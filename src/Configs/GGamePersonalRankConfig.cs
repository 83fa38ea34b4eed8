/*
 * Holds rows of a ranking table keyed by the pair (abnType, id), packed into one long key in a
 * static map, plus _abnDic, a per-abnType index from id to row. Rows come through setGDic or
 * addGDic, and afterReadConfigAll then rebuilds _abnDic from the map. getGDic(abnType) reads that
 * index, so it returns empty maps until the rebuild has run. The byte methods read and write the
 * fields in one fixed order.
 */
using System;
using ShineEngine;

/// <summary>
/// gamePersonalRank表配置
/// </summary>
public class GGamePersonalRankConfig:BaseConfig
{
	/// <summary>
	/// abn type
	/// </summary>
	public int abnType;

	/// <summary>
	/// activity open day
	/// </summary>
	public int[] activityOpenDay;

	/// <summary>
	/// activity phase
	/// </summary>
	public int[] activityPhase;

	/// <summary>
	/// base point
	/// </summary>
	public int basePoint;

	/// <summary>
	/// con suc count
	/// </summary>
	public int[] conSucCount;

	/// <summary>
	/// function id
	/// </summary>
	public int functionId;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// login days
	/// </summary>
	public int[] loginDays;

	/// <summary>
	/// pay level
	/// </summary>
	public int payLevel;

	/// <summary>
	/// user type
	/// </summary>
	public int userType;

	/// <summary>
	/// ab测试类型->(id->配置)
	/// </summary>
	private static IntObjectMap<IntObjectMap<GGamePersonalRankConfig>> _abnDic=new IntObjectMap<IntObjectMap<GGamePersonalRankConfig>>();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GGamePersonalRankConfig> _dic=new LongObjectMap<GGamePersonalRankConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GGamePersonalRankConfig getG(int abnType,int id)
	{
		// abnType fills the high 32 bits and id the low 32. Casting id to uint stops a negative id
		// from sign-extending over abnType. For example, abnType 2 and id 5 give 2*4294967296+5 =
		// 8589934597.
		return _dic.get((long)abnType<<32 | (uint)id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GGamePersonalRankConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GGamePersonalRankConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gGamePersonalRank");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal keys are parsed as longs, so each must already be the packed value, such as
			// 8589934597 for abnType 2 and id 5, not a bare id.
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		// A new outer map is built each time, so rows deleted from _dic since the last rebuild
		// disappear from the index.
		_abnDic=new IntObjectMap<IntObjectMap<GGamePersonalRankConfig>>();

		_dic.forEachValue(v=>
		{
			// Rows are grouped by abnType and then keyed by id; a later row with the same abnType
			// and id replaces an earlier one in the inner map.
			_abnDic.computeIfAbsent(v.abnType,k=>new IntObjectMap<GGamePersonalRankConfig>()).put(v.id,v);
		});
	}

	/// <summary>
	/// 获取ab测试类型的表(id->配置,没有为空)
	/// </summary>
	public static IntObjectMap<GGamePersonalRankConfig> getGDic(int abnType)
	{
		IntObjectMap<GGamePersonalRankConfig> re=_abnDic.get(abnType);

		// A missing abnType returns a new empty map, so callers need no null check. Anything put
		// into that map is not kept in _abnDic.
		if(re==null)
			return new IntObjectMap<GGamePersonalRankConfig>();

		return re;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		// abnType leads the record, and the read and write orders must stay identical.
		abnType=stream.readInt();

		{
			int len1=stream.readLen();
			if(activityOpenDay==null || activityOpenDay.Length!=len1)
				activityOpenDay=new int[len1];
			int[] arr1=activityOpenDay;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(activityPhase==null || activityPhase.Length!=len1)
				activityPhase=new int[len1];
			int[] arr1=activityPhase;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		basePoint=stream.readInt();

		{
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

		functionId=stream.readInt();

		id=stream.readInt();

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

		// A null array is reported through nullObjError with the field name instead of being
		// written.
		if(activityOpenDay!=null)
		{
			int[] arr1=activityOpenDay;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("activityOpenDay");
		}

		if(activityPhase!=null)
		{
			int[] arr1=activityPhase;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("activityPhase");
		}

		stream.writeInt(basePoint);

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

		stream.writeInt(functionId);

		stream.writeInt(id);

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

		stream.writeInt(userType);

		stream.endWriteObj(_off);
	}
}
