/*
 * Holds rows of a config table keyed by the pair of function id and level, stored in a static map
 * under a packed long key. Once the map has been filled through setGDic or addGDic,
 * afterReadConfigAll must run to rebuild scoreSectionTool from every row's level and section
 * rewards, grouped by function id. Reads and writes follow the same field order after the base
 * fields.
 */
using System;
using ShineEngine;

/// <summary>
/// pkLevel表配置
/// </summary>
public class GPkLevelConfig:BaseConfig
{
	/// <summary>
	/// level
	/// </summary>
	public int level;

	/// <summary>
	/// function id
	/// </summary>
	public int functionId;

	/// <summary>
	/// cost
	/// </summary>
	public DIntData cost;

	/// <summary>
	/// game time
	/// </summary>
	public int gameTime;

	/// <summary>
	/// section level rewards
	/// </summary>
	public int[] sectionLevelRewards;

	/// <summary>
	/// 分数段工具(功能id->level->等级段奖励)
	/// </summary>
	public static ScoreSectionTool scoreSectionTool=new ScoreSectionTool();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GPkLevelConfig> _dic=new LongObjectMap<GPkLevelConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GPkLevelConfig getG(int functionId,int level)
	{
		// Function id fills the high 32 bits and level the low 32, and the uint cast stops a
		// negative level from sign-extending over the high half; for example, functionId 3 and
		// level 5 give 3*2^32+5 = 12884901893.
		return _dic.get((long)functionId<<32 | (uint)level);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GPkLevelConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GPkLevelConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gPkLevel");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal keys are the packed long values, so they are parsed with ToInt64 rather than
			// ToInt32.
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		IntObjectMap<SList<int[]>> funcDic=new IntObjectMap<SList<int[]>>();

		_dic.forEachValue(v=>
		{
			// Each row is the level followed by that level's rewards, so level 2 with rewards
			// {10,20} becomes {2,10,20}. After a read, sectionLevelRewards is non-null because it
			// is allocated even for length 0.
			int[] row=new int[v.sectionLevelRewards.Length+1];
			row[0]=v.level;
			Array.Copy(v.sectionLevelRewards,0,row,1,v.sectionLevelRewards.Length);
			funcDic.computeIfAbsent(v.functionId,k=>new SList<int[]>()).add(row);
		});

		// A new tool is built, and the static field is replaced only after MakeSectionTool has run
		// on it, so it never holds a partly initialized tool.
		ScoreSectionTool tool=new ScoreSectionTool();

		funcDic.forEach((k,v)=>
		{
			tool.InitOneConfig(k,v.toArray());
		});

		tool.MakeSectionTool();
		scoreSectionTool=tool;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		level=stream.readInt();

		functionId=stream.readInt();

		cost=new DIntData();
		cost.readBytesFull(stream);

		gameTime=stream.readInt();

		{
			int len1=stream.readLen();
			if(sectionLevelRewards==null || sectionLevelRewards.Length!=len1)
				sectionLevelRewards=new int[len1];
			int[] arr1=sectionLevelRewards;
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

		stream.writeInt(level);

		stream.writeInt(functionId);

		if(cost!=null)
		{
			cost.writeBytesFull(stream);
		}
		else
		{
			nullObjError("cost");
		}

		stream.writeInt(gameTime);

		if(sectionLevelRewards!=null)
		{
			int[] arr1=sectionLevelRewards;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("sectionLevelRewards");
		}

		stream.endWriteObj(_off);
	}
}
