/*
 * Keeps the olympicMain table rows in a static map keyed by id, which setGDic replaces wholesale
 * and addGDic merges into, with getG and getGDic reading from it. After every table is loaded,
 * afterReadConfigAll builds _subDic, which maps each row's dailyLevelFuncId and dailyGuessFuncId
 * to that row's id. GetMainIdBySubId therefore only reflects the rows present when
 * afterReadConfigAll last ran. toReadBytesFull and toWriteBytesFull handle the fields in the same
 * fixed order, and the two must stay in step for a written row to read back. GetDailyLevelByDay
 * clamps a day index into dailyLevels.
 */
using System;
using ShineEngine;

/// <summary>
/// olympicMain表配置
/// </summary>
public class GOlympicMainConfig:BaseConfig
{
	/// <summary>
	/// coefficient
	/// </summary>
	public int coefficient;

	/// <summary>
	/// currency
	/// </summary>
	public int currency;

	/// <summary>
	/// daily guess func id
	/// </summary>
	public int dailyGuessFuncId;

	/// <summary>
	/// daily level cost
	/// </summary>
	public DIntData[] dailyLevelCost;

	/// <summary>
	/// daily level func id
	/// </summary>
	public int dailyLevelFuncId;

	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// loop score
	/// </summary>
	public long loopScore;

	/// <summary>
	/// daily levels
	/// </summary>
	public int[] dailyLevels;

	/// <summary>
	/// 子功能id->主功能id
	/// </summary>
	private static IntIntMap _subDic=new IntIntMap();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GOlympicMainConfig> _dic=new IntObjectMap<GOlympicMainConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GOlympicMainConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GOlympicMainConfig> dic)
	{
		// Only the row map is swapped here; _subDic keeps its old contents until
		// afterReadConfigAll is called again.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GOlympicMainConfig> dic)
	{
		// Incoming rows are merged first and the removal keys are applied afterwards, so a key
		// that is both added and listed for removal ends up absent.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gOlympicMain");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Each removal key must be a decimal int string, because Convert.ToInt32 throws
			// FormatException on anything else and the loop stops there.
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static IntObjectMap<GOlympicMainConfig> getGDic()
	{
		return _dic;
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		// A fresh map is built on every call, so sub ids from rows that were since removed do not
		// linger.
		_subDic=new IntIntMap();

		_dic.forEachValue(v=>
		{
			_subDic.put(v.dailyLevelFuncId,v.id);
			// Both sub ids point to the same main id; if two rows share a sub id, the later put
			// overwrites the earlier one.
			_subDic.put(v.dailyGuessFuncId,v.id);
		});
	}

	/// <summary>
	/// 子功能id转主功能id(本身为主功能或没有时原样返回)
	/// </summary>
	public static int GetMainIdBySubId(int funcId)
	{
		// Unknown ids fall back to themselves. For example, if row 5 has dailyLevelFuncId 12, then
		// 12 gives 5, while 5 (or any unmapped id) comes back unchanged.
		return _subDic.getOrDefault(funcId,funcId);
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		coefficient=stream.readInt();

		currency=stream.readInt();

		dailyGuessFuncId=stream.readInt();

		{
			int len1=stream.readLen();
			// The existing array is reused when its length already matches, but every element is
			// still a newly created DIntData read from the stream.
			if(dailyLevelCost==null || dailyLevelCost.Length!=len1)
				dailyLevelCost=new DIntData[len1];
			DIntData[] arr1=dailyLevelCost;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		dailyLevelFuncId=stream.readInt();

		id=stream.readInt();

		loopScore=stream.readLong();

		{
			int len1=stream.readLen();
			if(dailyLevels==null || dailyLevels.Length!=len1)
				dailyLevels=new int[len1];
			int[] arr1=dailyLevels;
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

		stream.writeInt(coefficient);

		stream.writeInt(currency);

		stream.writeInt(dailyGuessFuncId);

		// A non-null array is written as its length followed by its elements. A null array, or a
		// null element, is passed to nullObjError instead of being written.
		if(dailyLevelCost!=null)
		{
			DIntData[] arr1=dailyLevelCost;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				DIntData val1=arr1[i1];
				if(val1!=null)
				{
					val1.writeBytesFull(stream);
				}
				else
				{
					nullObjError("dailyLevelCost");
				}
			}
		}
		else
		{
			nullObjError("dailyLevelCost");
		}

		stream.writeInt(dailyLevelFuncId);

		stream.writeInt(id);

		stream.writeLong(loopScore);

		if(dailyLevels!=null)
		{
			int[] arr1=dailyLevels;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("dailyLevels");
		}

		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 第几天(从0起)的每日关卡(超出取最后一天;没有为0)
	/// </summary>
	public int GetDailyLevelByDay(int day)
	{
		// An empty dailyLevels gives 0. Otherwise day is clamped into range: with {101,102,103},
		// day -2 gives 101, day 1 gives 102 and day 7 gives 103.
		if(dailyLevels.Length==0)
			return 0;

		if(day<0)
			day=0;

		return dailyLevels[day<dailyLevels.Length ? day : dailyLevels.Length-1];
	}
}
