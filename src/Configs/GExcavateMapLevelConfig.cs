/*
 * Holds one excavateMapLevel row, keyed in a static map by functionID in the high 32 bits and
 * round in the low 32. After the map is loaded, afterReadConfigAll regroups the rows by functionID
 * into [round, rewards...] rows and builds a ScoreSectionTool from them, published through the
 * static scoreSectionTool field. That index is derived from the map and is only refreshed when
 * afterReadConfigAll runs again after setGDic or addGDic. Reading and writing keep one fixed field
 * order, with round before functionID in the stream.
 */
using System;
using ShineEngine;

/// <summary>
/// excavateMapLevel表配置
/// </summary>
public class GExcavateMapLevelConfig:BaseConfig
{
	/// <summary>
	/// round
	/// </summary>
	public int round;

	/// <summary>
	/// function id
	/// </summary>
	public int functionID;

	/// <summary>
	/// energy cost
	/// </summary>
	public int energyCost;

	/// <summary>
	/// item position
	/// </summary>
	public int[][] itemPosition;

	/// <summary>
	/// open icon
	/// </summary>
	public string[] openIcon;

	/// <summary>
	/// section level rewards
	/// </summary>
	public int[] sectionLevelRewards;

	/// <summary>
	/// 分数段工具(功能id->round->等级段奖励)
	/// </summary>
	public static ScoreSectionTool scoreSectionTool=new ScoreSectionTool();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GExcavateMapLevelConfig> _dic=new LongObjectMap<GExcavateMapLevelConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GExcavateMapLevelConfig getG(int functionID,int round)
	{
		// The argument order is (functionID, round) even though round is read first from the
		// stream; functionID 2 and round 7 give 2·2^32+7 = 8589934599.
		return _dic.get((long)functionID<<32 | (uint)round);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GExcavateMapLevelConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GExcavateMapLevelConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gExcavateMapLevel");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Each removal string is parsed as the combined 64-bit key.
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 获取字典
	/// </summary>
	public static LongObjectMap<GExcavateMapLevelConfig> getGDic()
	{
		return _dic;
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		IntObjectMap<SList<int[]>> funcDic=new IntObjectMap<SList<int[]>>();

		_dic.forEachValue(v=>
		{
			// Each row puts round first and the section rewards after it, so round 2 with rewards
			// {10,20} becomes {2,10,20}; every row needs a non-null sectionLevelRewards, because
			// its Length is read here.
			int[] row=new int[v.sectionLevelRewards.Length+1];
			row[0]=v.round;
			Array.Copy(v.sectionLevelRewards,0,row,1,v.sectionLevelRewards.Length);
			// Rows are grouped per functionID, and each group's list is created through
			// computeIfAbsent the first time that functionID is seen.
			funcDic.computeIfAbsent(v.functionID,k=>new SList<int[]>()).add(row);
		});

		ScoreSectionTool tool=new ScoreSectionTool();

		funcDic.forEach((k,v)=>
		{
			// Each functionID's rows are handed over as one array, in the order forEachValue
			// visited them.
			tool.InitOneConfig(k,v.toArray());
		});

		// The new tool is fully built before it is assigned, so code reading scoreSectionTool in
		// the meantime keeps the previous tool rather than a half-built one.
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

		round=stream.readInt();

		functionID=stream.readInt();

		energyCost=stream.readInt();

		{
			int len1=stream.readLen();
			if(itemPosition==null || itemPosition.Length!=len1)
				itemPosition=new int[len1][];
			int[][] arr1=itemPosition;
			for(int i1=0;i1<len1;++i1)
			{
				int[] val1;
				int len2=stream.readLen();
				int[] arr2=new int[len2];
				for(int i2=0;i2<len2;++i2)
				{
					int val2;
					val2=stream.readInt();
					arr2[i2]=val2;
				}
				val1=arr2;
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(openIcon==null || openIcon.Length!=len1)
				openIcon=new string[len1];
			string[] arr1=openIcon;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			// sectionLevelRewards is what afterReadConfigAll copies after round into each index
			// row.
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

		stream.writeInt(round);

		stream.writeInt(functionID);

		stream.writeInt(energyCost);

		if(itemPosition!=null)
		{
			int[][] arr1=itemPosition;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[] val1=arr1[i1];
				if(val1!=null)
				{
					int[] arr2=val1;
					stream.writeLen(arr2.Length);
					for(int i2=0,len2=arr2.Length;i2<len2;++i2)
					{
						int val2=arr2[i2];
						stream.writeInt(val2);
					}
				}
				else
				{
					nullObjError("itemPosition");
				}
			}
		}
		else
		{
			nullObjError("itemPosition");
		}

		if(openIcon!=null)
		{
			string[] arr1=openIcon;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("openIcon");
		}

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
