/*
 * Holds rows of the fishingCollect table keyed by functionId and groupId packed into one long, and
 * builds from them a single ScoreSectionTool indexed by functionId. afterReadConfigAll must run
 * after the rows map is final. It gathers the rows of each function, registers them on a new tool,
 * and publishes that tool only once it is complete.
 */
using System;
using ShineEngine;

/// <summary>
/// fishingCollect表配置
/// </summary>
public class GFishingCollectConfig:BaseConfig
{
	/// <summary>
	/// group id
	/// </summary>
	public int groupId;

	/// <summary>
	/// function id
	/// </summary>
	public int functionId;

	/// <summary>
	/// spine
	/// </summary>
	public string spine;

	/// <summary>
	/// title
	/// </summary>
	public string title;

	/// <summary>
	/// section level rewards
	/// </summary>
	public int[] sectionLevelRewards;

	/// <summary>
	/// 分数段工具(功能id->groupId->等级段奖励)
	/// </summary>
	public static ScoreSectionTool scoreSectionTool=new ScoreSectionTool();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GFishingCollectConfig> _dic=new LongObjectMap<GFishingCollectConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GFishingCollectConfig getG(int functionId,int groupId)
	{
		// functionId takes the high 32 bits and groupId the low 32; for example, functionId 3 and
		// groupId 4 give 3<<32|4 = 12884901892. The uint cast keeps a negative groupId from
		// overwriting the high half.
		return _dic.get((long)functionId<<32 | (uint)groupId);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GFishingCollectConfig> dic)
	{
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GFishingCollectConfig> dic)
	{
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gFishingCollect");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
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
			// Each row becomes groupId followed by its rewards; for example, groupId 4 with
			// rewards [10, 20] gives [4, 10, 20]. Rows read by toReadBytesFull always carry a
			// non-null rewards array.
			int[] row=new int[v.sectionLevelRewards.Length+1];
			row[0]=v.groupId;
			Array.Copy(v.sectionLevelRewards,0,row,1,v.sectionLevelRewards.Length);
			funcDic.computeIfAbsent(v.functionId,k=>new SList<int[]>()).add(row);
		});

		ScoreSectionTool tool=new ScoreSectionTool();

		funcDic.forEach((k,v)=>
		{
			// The rows of each function are registered under its functionId, in the order they
			// were gathered from the map.
			tool.InitOneConfig(k,v.toArray());
		});

		tool.MakeSectionTool();
		// Assigning only after MakeSectionTool means the previous tool stays visible until the new
		// one is fully built.
		scoreSectionTool=tool;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		groupId=stream.readInt();

		functionId=stream.readInt();

		spine=stream.readUTF();

		title=stream.readUTF();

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

		stream.writeInt(groupId);

		stream.writeInt(functionId);

		stream.writeUTF(spine);

		stream.writeUTF(title);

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
