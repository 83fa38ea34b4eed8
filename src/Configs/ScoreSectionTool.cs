/*
 * Builds reward lookups per feature id: InitOneConfig stores raw rows, MakeSectionTool turns them
 * into a sorted score list plus one SectionTool per score, and GetRewardIDByIndex queries those by
 * score index and level. MakeSectionTool must run after every InitOneConfig call, because lookups
 * only see what it last built.
 */
using ShineEngine;

/// <summary>
/// 分数段奖励工具:每个功能有一组分数档,每档按玩家等级分段给奖励
/// 配置每行为[分数,最低等级1,奖励id1,最低等级2,奖励id2,...]
/// </summary>
public class ScoreSectionTool
{
	/// <summary>
	/// 功能id->分数档(从小到大)
	/// </summary>
	public IntObjectMap<SList<int>> needScoreDic=new IntObjectMap<SList<int>>();

	/// <summary>
	/// 功能id->(分数->等级段奖励)
	/// </summary>
	public IntObjectMap<IntObjectMap<SectionTool<int>>> sectionToolDic=new IntObjectMap<IntObjectMap<SectionTool<int>>>();

	/// <summary>
	/// 功能id->配置行
	/// </summary>
	private IntObjectMap<int[][]> _configDic=new IntObjectMap<int[][]>();

	/// <summary>
	/// 加入一个功能的配置行
	/// </summary>
	public void InitOneConfig(int funcId,int[][] rows)
	{
		_configDic.put(funcId,rows);
	}

	/// <summary>
	/// 由已加入的配置行构造分数档与等级段
	/// </summary>
	public void MakeSectionTool()
	{
		needScoreDic=new IntObjectMap<SList<int>>();
		sectionToolDic=new IntObjectMap<IntObjectMap<SectionTool<int>>>();

		_configDic.forEach((funcId,rows)=>
		{
			SList<int> scores=new SList<int>();
			IntObjectMap<SectionTool<int>> toolDic=new IntObjectMap<SectionTool<int>>();

			if(rows!=null)
			{
				for(int i=0;i<rows.Length;++i)
				{
					int[] row=rows[i];

					if(row.Length==0)
						continue;

					SectionTool<int> tool=new SectionTool<int>();

					// Pairs start at index 1, and an unpaired trailing value is skipped. The row
					// [100,1,501,10,502] gives score 100 with the entries (1,501) and (10,502).
					for(int j=1;j+1<row.Length;j+=2)
					{
						tool.put(row[j],row[j+1]);
					}

					scores.add(row[0]);
					toolDic.put(row[0],tool);
				}
			}

			scores.sort();
			needScoreDic.put(funcId,scores);
			sectionToolDic.put(funcId,toolDic);
		});
	}

	/// <summary>
	/// 按分数档序号与玩家等级取奖励id(没有为-1)
	/// </summary>
	public int GetRewardIDByIndex(int funcId,int index,int level)
	{
		SList<int> scores=needScoreDic.get(funcId);

		// An unknown funcId or an index outside the sorted list returns -1 before any SectionTool
		// is queried.
		if(scores==null || index<0 || index>=scores.size())
			return -1;

		return sectionToolDic.get(funcId).get(scores.get(index)).get(level);
	}
}
