/*
 * Holds one bingoMain row per instance, with icon and spine name arrays, nested cost and reward
 * tables, and DIntData entries, all kept in a static map keyed by id. setGDic or addGDic loads
 * that map. afterReadConfigAll then turns each row's stageRewards into a per-stage section index,
 * which getCardStageDic returns by row id. getStageCost scans a row's stageCost pairs directly and
 * needs no index. Serialization writes scalars, flat arrays and arrays of arrays in one fixed
 * order on both sides, each array carrying a length prefix.
 */
using System;
using ShineEngine;

/// <summary>
/// bingoMain表配置
/// </summary>
public class GBingoMainConfig:BaseConfig
{
	/// <summary>
	/// id
	/// </summary>
	public int id;

	/// <summary>
	/// ball icons
	/// </summary>
	public string[] ballIcons;

	/// <summary>
	/// card cost
	/// </summary>
	public int[][] cardCost;

	/// <summary>
	/// card number random
	/// </summary>
	public DIntData[] cardNumberRandom;

	/// <summary>
	/// score card cover icons
	/// </summary>
	public string[] scoreCardCoverIcons;

	/// <summary>
	/// score currency
	/// </summary>
	public int scoreCurrency;

	/// <summary>
	/// score icons
	/// </summary>
	public string[] scoreIcons;

	/// <summary>
	/// score spine
	/// </summary>
	public string[] scoreSpine;

	/// <summary>
	/// score spine idle
	/// </summary>
	public string[] scoreSpineIdle;

	/// <summary>
	/// score spine open
	/// </summary>
	public string[] scoreSpineOpen;

	/// <summary>
	/// start dialog id
	/// </summary>
	public int startDialogId;

	/// <summary>
	/// stage cost
	/// </summary>
	public int[][] stageCost;

	/// <summary>
	/// stage rewards
	/// </summary>
	public int[][] stageRewards;

	/// <summary>
	/// 功能id->(阶段->等级段奖励)
	/// </summary>
	private static IntObjectMap<IntObjectMap<SectionTool<int>>> _cardStageDic=new IntObjectMap<IntObjectMap<SectionTool<int>>>();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static IntObjectMap<GBingoMainConfig> _dic=new IntObjectMap<GBingoMainConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GBingoMainConfig getG(int id)
	{
		return _dic.get(id);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(IntObjectMap<GBingoMainConfig> dic)
	{
		// The given map becomes the shared store itself, so a later addGDic changes that same
		// instance.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(IntObjectMap<GBingoMainConfig> dic)
	{
		// Entries in dic overwrite rows with the same id before the listed removal keys are
		// applied.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gBingoMain");

		// No removal list for this table means the merge is the whole update.
		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			_dic.remove(Convert.ToInt32(keys[i]));
		}
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		// The index is rebuilt from scratch, so rows dropped by addGDic lose their stage data.
		// This has to run after the main map is final.
		_cardStageDic=new IntObjectMap<IntObjectMap<SectionTool<int>>>();

		_dic.forEachValue(v=>
		{
			// Each row gets its own tool fed only that row's id and stageRewards, so rows cannot
			// affect one another's sections.
			ScoreSectionTool tool=new ScoreSectionTool();
			tool.InitOneConfig(v.id,v.stageRewards);
			tool.MakeSectionTool();
			// Only the entry the tool built under this row's id is kept, stored under the same id.
			// getCardStageDic is therefore looked up by row id.
			_cardStageDic.put(v.id,tool.sectionToolDic.get(v.id));
		});
	}

	/// <summary>
	/// 获取功能的阶段奖励(阶段->等级段奖励,没有为null)
	/// </summary>
	public static IntObjectMap<SectionTool<int>> getCardStageDic(int funcId)
	{
		return _cardStageDic.get(funcId);
	}

	/// <summary>
	/// 获取阶段消耗(stageCost为[阶段,消耗];没有为-1)
	/// </summary>
	public static int getStageCost(int funcId,int stage)
	{
		// The funcId argument is used as the row id of this table.
		GBingoMainConfig config=getG(funcId);

		if(config==null)
			return -1;

		// The scan is linear and returns on the first row whose first entry equals stage, so with
		// duplicate stages the earlier row wins. Each row needs at least two entries.
		for(int i=0;i<config.stageCost.Length;++i)
		{
			// For stageCost [[1,100],[2,250]], stage 2 matches the second row and returns 250.
			if(config.stageCost[i][0]==stage)
				return config.stageCost[i][1];
		}

		// Both a missing row and an unmatched stage end here; with the table above, stage 3 gives
		// -1.
		return -1;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		id=stream.readInt();

		{
			int len1=stream.readLen();
			// The outer array is reused when its length matches the incoming count, and each
			// element is then overwritten.
			if(ballIcons==null || ballIcons.Length!=len1)
				ballIcons=new string[len1];
			string[] arr1=ballIcons;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(cardCost==null || cardCost.Length!=len1)
				cardCost=new int[len1][];
			int[][] arr1=cardCost;
			for(int i1=0;i1<len1;++i1)
			{
				int[] val1;
				int len2=stream.readLen();
				// Inner arrays are always newly allocated, because only the outer array is
				// considered for reuse.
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
			// Each element is a new DIntData that reads its own bytes from the same stream, so its
			// format sits inside this object's span.
			if(cardNumberRandom==null || cardNumberRandom.Length!=len1)
				cardNumberRandom=new DIntData[len1];
			DIntData[] arr1=cardNumberRandom;
			for(int i1=0;i1<len1;++i1)
			{
				DIntData val1;
				val1=new DIntData();
				val1.readBytesFull(stream);
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(scoreCardCoverIcons==null || scoreCardCoverIcons.Length!=len1)
				scoreCardCoverIcons=new string[len1];
			string[] arr1=scoreCardCoverIcons;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		// The order of scalars between arrays matters: scoreCurrency sits after
		// scoreCardCoverIcons and before scoreIcons in both directions.
		scoreCurrency=stream.readInt();

		{
			int len1=stream.readLen();
			if(scoreIcons==null || scoreIcons.Length!=len1)
				scoreIcons=new string[len1];
			string[] arr1=scoreIcons;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(scoreSpine==null || scoreSpine.Length!=len1)
				scoreSpine=new string[len1];
			string[] arr1=scoreSpine;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(scoreSpineIdle==null || scoreSpineIdle.Length!=len1)
				scoreSpineIdle=new string[len1];
			string[] arr1=scoreSpineIdle;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(scoreSpineOpen==null || scoreSpineOpen.Length!=len1)
				scoreSpineOpen=new string[len1];
			string[] arr1=scoreSpineOpen;
			for(int i1=0;i1<len1;++i1)
			{
				string val1;
				val1=stream.readUTF();
				arr1[i1]=val1;
			}
		}

		startDialogId=stream.readInt();

		{
			int len1=stream.readLen();
			// Each stageCost row is read as its own length then its ints; [[1,100],[2,250]]
			// arrives as 2, then 2,1,100, then 2,2,250.
			if(stageCost==null || stageCost.Length!=len1)
				stageCost=new int[len1][];
			int[][] arr1=stageCost;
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
			// stageRewards uses the same nested layout and is the input afterReadConfigAll hands
			// to the section tool.
			if(stageRewards==null || stageRewards.Length!=len1)
				stageRewards=new int[len1][];
			int[][] arr1=stageRewards;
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

		// The span opened by startReadObj closes only after the last field, so fields must be read
		// in exactly the written order.
		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		// The write order mirrors the read order field for field: id, the four icon-related string
		// arrays around scoreCurrency, startDialogId, then the two cost and reward tables.
		stream.writeInt(id);

		// A present string array writes its length and then each element as UTF. Elements are
		// passed to writeUTF without a null check.
		if(ballIcons!=null)
		{
			string[] arr1=ballIcons;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			// In this branch the field name goes to nullObjError, and no length or elements are
			// written for the array here.
			nullObjError("ballIcons");
		}

		if(cardCost!=null)
		{
			int[][] arr1=cardCost;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[] val1=arr1[i1];
				// Inner rows are checked one by one. A null row reports the outer field name,
				// after the outer length has already been written.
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
					nullObjError("cardCost");
				}
			}
		}
		else
		{
			nullObjError("cardCost");
		}

		// Each present DIntData writes itself through writeBytesFull into the same stream.
		if(cardNumberRandom!=null)
		{
			DIntData[] arr1=cardNumberRandom;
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
					nullObjError("cardNumberRandom");
				}
			}
		}
		else
		{
			nullObjError("cardNumberRandom");
		}

		if(scoreCardCoverIcons!=null)
		{
			string[] arr1=scoreCardCoverIcons;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("scoreCardCoverIcons");
		}

		stream.writeInt(scoreCurrency);

		if(scoreIcons!=null)
		{
			string[] arr1=scoreIcons;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("scoreIcons");
		}

		if(scoreSpine!=null)
		{
			string[] arr1=scoreSpine;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("scoreSpine");
		}

		if(scoreSpineIdle!=null)
		{
			string[] arr1=scoreSpineIdle;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("scoreSpineIdle");
		}

		if(scoreSpineOpen!=null)
		{
			string[] arr1=scoreSpineOpen;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				string val1=arr1[i1];
				stream.writeUTF(val1);
			}
		}
		else
		{
			nullObjError("scoreSpineOpen");
		}

		// startDialogId goes between scoreSpineOpen and stageCost, as it is read.
		stream.writeInt(startDialogId);

		// Nested tables write the outer count, then for each row its own count and ints. This
		// matches the layout the reader expects.
		if(stageCost!=null)
		{
			int[][] arr1=stageCost;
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
					nullObjError("stageCost");
				}
			}
		}
		else
		{
			nullObjError("stageCost");
		}

		if(stageRewards!=null)
		{
			int[][] arr1=stageRewards;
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
					nullObjError("stageRewards");
				}
			}
		}
		else
		{
			nullObjError("stageRewards");
		}

		// Closes the span opened by startWriteObj after the last field, pairing with endReadObj on
		// the reading side.
		stream.endWriteObj(_off);
	}
}
