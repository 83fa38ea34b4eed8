/*
 * Holds one row of the mapLevel table, a long set of level tuning values made mostly of ints, int
 * lists and jagged int lists, plus a few bools and a name. Rows are keyed by the pair (abnType,
 * level) packed into one long in a static LongObjectMap. afterReadConfigAll derives a second
 * index, abnType to level to row, which getGDic serves. The byte-stream read and write walk every
 * field in one fixed order that both must share. The per-row getters pick one entry per A/B test
 * type from the lists read last, falling back to the first entry.
 */
using System;
using ShineEngine;

/// <summary>
/// mapLevel表配置
/// </summary>
public class GMapLevelConfig:BaseConfig
{
	/// <summary>
	/// abn type
	/// </summary>
	public int abnType;

	/// <summary>
	/// add5 algorithm
	/// </summary>
	public int add5Algorithm;

	/// <summary>
	/// add5 rate
	/// </summary>
	public int[] add5Rate;

	/// <summary>
	/// bg resource
	/// </summary>
	public int bgResource;

	/// <summary>
	/// bomb step
	/// </summary>
	public int bombStep;

	/// <summary>
	/// bomb step limit
	/// </summary>
	public int bombStepLimit;

	/// <summary>
	/// bomb time
	/// </summary>
	public int bombTime;

	/// <summary>
	/// bomb time limit
	/// </summary>
	public int bombTimeLimit;

	/// <summary>
	/// card fly type
	/// </summary>
	public int cardFlyType;

	/// <summary>
	/// card scene param
	/// </summary>
	public int cardSceneParam;

	/// <summary>
	/// card scene type
	/// </summary>
	public int cardSceneType;

	/// <summary>
	/// desk last percent
	/// </summary>
	public int deskLastPercent;

	/// <summary>
	/// desk last percent easy
	/// </summary>
	public int deskLastPercentEasy;

	/// <summary>
	/// desk last percent hard
	/// </summary>
	public int deskLastPercentHard;

	/// <summary>
	/// desk last percent hard2
	/// </summary>
	public int deskLastPercentHard2;

	/// <summary>
	/// desk last percent kite
	/// </summary>
	public int deskLastPercentKite;

	/// <summary>
	/// desk last percent near easy
	/// </summary>
	public int deskLastPercentNearEasy;

	/// <summary>
	/// desk last percent near hard
	/// </summary>
	public int deskLastPercentNearHard;

	/// <summary>
	/// difficulty change1
	/// </summary>
	public int[] difficultyChange1;

	/// <summary>
	/// difficulty change type
	/// </summary>
	public int difficultyChangeType;

	/// <summary>
	/// difficulty real
	/// </summary>
	public int difficultyReal;

	/// <summary>
	/// difficulty type
	/// </summary>
	public int difficultyType;

	/// <summary>
	/// double clover
	/// </summary>
	public int doubleClover;

	/// <summary>
	/// duplicate count
	/// </summary>
	public int duplicateCount;

	/// <summary>
	/// enter cost coin
	/// </summary>
	public int enterCostCoin;

	/// <summary>
	/// extra card count
	/// </summary>
	public int[] extraCardCount;

	/// <summary>
	/// extra card num
	/// </summary>
	public int extraCardNum;

	/// <summary>
	/// extra card random rate
	/// </summary>
	public int[] extraCardRandomRate;

	/// <summary>
	/// fake3 easy data
	/// </summary>
	public int[][] fake3EasyData;

	/// <summary>
	/// fake3 hard2 data
	/// </summary>
	public int[][] fake3Hard2Data;

	/// <summary>
	/// fake3 hard data
	/// </summary>
	public int[][] fake3HardData;

	/// <summary>
	/// fake3 kite data
	/// </summary>
	public int[][] fake3KiteData;

	/// <summary>
	/// fake3 near easy data
	/// </summary>
	public int[][] fake3NearEasyData;

	/// <summary>
	/// fake3 near hard data
	/// </summary>
	public int[][] fake3NearHardData;

	/// <summary>
	/// fake3 normal data
	/// </summary>
	public int[][] fake3NormalData;

	/// <summary>
	/// fake4 hand n
	/// </summary>
	public int fake4HandN;

	/// <summary>
	/// fake4 kite hand n
	/// </summary>
	public int fake4KiteHandN;

	/// <summary>
	/// fake hard24 desk
	/// </summary>
	public int[] fakeHard24Desk;

	/// <summary>
	/// fake kite4 desk
	/// </summary>
	public int[] fakeKite4Desk;

	/// <summary>
	/// gold card count
	/// </summary>
	public int[] goldCardCount;

	/// <summary>
	/// gold card random rate
	/// </summary>
	public int[] goldCardRandomRate;

	/// <summary>
	/// gold discount
	/// </summary>
	public int goldDiscount;

	/// <summary>
	/// hand reward step
	/// </summary>
	public int[] handRewardStep;

	/// <summary>
	/// if dynamic streak
	/// </summary>
	public bool ifDynamicStreak;

	/// <summary>
	/// last card winner
	/// </summary>
	public int[] lastCardWinner;

	/// <summary>
	/// level
	/// </summary>
	public int level;

	/// <summary>
	/// level array
	/// </summary>
	public int[] levelArray;

	/// <summary>
	/// level items
	/// </summary>
	public int[] levelItems;

	/// <summary>
	/// mouse init step
	/// </summary>
	public int mouseInitStep;

	/// <summary>
	/// mouse reward num
	/// </summary>
	public int mouseRewardNum;

	/// <summary>
	/// mouse steal num
	/// </summary>
	public int mouseStealNum;

	/// <summary>
	/// name
	/// </summary>
	public string name;

	/// <summary>
	/// need day night
	/// </summary>
	public int needDayNight;

	/// <summary>
	/// no match at all open
	/// </summary>
	public int noMatchAtAllOpen;

	/// <summary>
	/// open new match desk
	/// </summary>
	public bool openNewMatchDesk;

	/// <summary>
	/// open new not match desk
	/// </summary>
	public bool openNewNotMatchDesk;

	/// <summary>
	/// open restore
	/// </summary>
	public bool openRestore;

	/// <summary>
	/// randome reward id
	/// </summary>
	public int[] randomeRewardID;

	/// <summary>
	/// spine guide
	/// </summary>
	public int spineGuide;

	/// <summary>
	/// static nums
	/// </summary>
	public int[][] staticNums;

	/// <summary>
	/// streak bonus
	/// </summary>
	public int[] streakBonus;

	/// <summary>
	/// streak bonus bet2
	/// </summary>
	public int[] streakBonusBet2;

	/// <summary>
	/// streak bonus bet3
	/// </summary>
	public int[] streakBonusBet3;

	/// <summary>
	/// streak bonus bet4
	/// </summary>
	public int[] streakBonusBet4;

	/// <summary>
	/// streak weight
	/// </summary>
	public int[] streakWeight;

	/// <summary>
	/// suc rate
	/// </summary>
	public int[] sucRate;

	/// <summary>
	/// success star
	/// </summary>
	public int successStar;

	/// <summary>
	/// target task
	/// </summary>
	public int[] targetTask;

	/// <summary>
	/// ticket pos
	/// </summary>
	public int[] ticketPos;

	/// <summary>
	/// use type
	/// </summary>
	public int useType;

	/// <summary>
	/// weather type
	/// </summary>
	public int weatherType;

	/// <summary>
	/// extra card cost ids
	/// </summary>
	public int[] extraCardCostIds;

	/// <summary>
	/// failed coins
	/// </summary>
	public int[] failedCoins;

	/// <summary>
	/// pre prop costs
	/// </summary>
	public int[][] prePropCosts;

	/// <summary>
	/// undo cost ids
	/// </summary>
	public int[] undoCostIds;

	/// <summary>
	/// wild cost ids
	/// </summary>
	public int[] wildCostIds;

	/// <summary>
	/// win coins
	/// </summary>
	public int[] winCoins;

	/// <summary>
	/// ab测试类型->(level->配置)
	/// </summary>
	private static IntObjectMap<IntObjectMap<GMapLevelConfig>> _abnDic=new IntObjectMap<IntObjectMap<GMapLevelConfig>>();

	/// <summary>
	/// 存储集合(未读表时为空)
	/// </summary>
	private static LongObjectMap<GMapLevelConfig> _dic=new LongObjectMap<GMapLevelConfig>();

	/// <summary>
	/// 获取
	/// </summary>
	public static GMapLevelConfig getG(int abnType,int level)
	{
		// The key puts abnType in the high 32 bits and level in the low 32. For example, abnType 1
		// and level 5 give 4294967301. Casting level through uint keeps a negative level from
		// sign-extending over the abnType bits: level -1 fills only the low half with 0xFFFFFFFF.
		return _dic.get((long)abnType<<32 | (uint)level);
	}

	/// <summary>
	/// 设置字典
	/// </summary>
	public static void setGDic(LongObjectMap<GMapLevelConfig> dic)
	{
		// Only the row map is replaced here; _abnDic keeps its previous contents until
		// afterReadConfigAll runs again, so getGDic answers from the old rows in between.
		_dic=dic;
	}

	/// <summary>
	/// 添加字典(增量,之后移除删除键)
	/// </summary>
	public static void addGDic(LongObjectMap<GMapLevelConfig> dic)
	{
		// Merged rows land before the removal pass, so a packed key listed as removed is dropped
		// even if the incoming map carries it.
		_dic.putAll(dic);

		string[] keys=BaseC.config.getRemoveKeyArr("gMapLevel");

		if(keys==null)
			return;

		for(int i=0,len=keys.Length;i<len;++i)
		{
			// Removal keys are the packed long values, not bare level numbers. To drop abnType 1
			// level 5 the key string must be "4294967301". Convert.ToInt64 throws on a key that
			// does not parse.
			_dic.remove(Convert.ToInt64(keys[i]));
		}
	}

	/// <summary>
	/// 读完全部配置后(构造查询用的索引)
	/// </summary>
	public static void afterReadConfigAll()
	{
		// A brand-new outer map is assigned before filling, so maps handed out earlier by getGDic
		// keep their old rows instead of being cleared.
		_abnDic=new IntObjectMap<IntObjectMap<GMapLevelConfig>>();

		_dic.forEachValue(v=>
		{
			// Rows are grouped by their own abnType and level fields, not by their map key. Two
			// rows sharing both values leave only one of them in the inner map.
			_abnDic.computeIfAbsent(v.abnType,k=>new IntObjectMap<GMapLevelConfig>()).put(v.level,v);
		});
	}

	/// <summary>
	/// 获取ab测试类型的表(level->配置,没有为空)
	/// </summary>
	public static IntObjectMap<GMapLevelConfig> getGDic(int abnType)
	{
		IntObjectMap<GMapLevelConfig> re=_abnDic.get(abnType);

		// A missing abnType yields a new empty map on each call. Callers can iterate it without a
		// null check, but anything they put into it is not kept.
		if(re==null)
			return new IntObjectMap<GMapLevelConfig>();

		return re;
	}

	/// <summary>
	/// 读取字节流(完整版)
	/// </summary>
	protected override void toReadBytesFull(BytesReadStream stream)
	{
		base.toReadBytesFull(stream);

		int _off=stream.startReadObj();

		// abnType is the first field of the row and level comes much later; both feed the packed
		// key and the secondary index, so their stream positions must stay identical in
		// toWriteBytesFull.
		abnType=stream.readInt();

		add5Algorithm=stream.readInt();

		{
			int len1=stream.readLen();
			// Each single-level list below follows one rule: a length prefix, then that many ints.
			// The current array is reused only when its length equals that prefix.
			if(add5Rate==null || add5Rate.Length!=len1)
				add5Rate=new int[len1];
			int[] arr1=add5Rate;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		// bgResource is an int here, read as the fourth value of the row right after the add5Rate
		// list.
		bgResource=stream.readInt();

		bombStep=stream.readInt();

		bombStepLimit=stream.readInt();

		bombTime=stream.readInt();

		bombTimeLimit=stream.readInt();

		cardFlyType=stream.readInt();

		cardSceneParam=stream.readInt();

		cardSceneType=stream.readInt();

		// The seven deskLastPercent ints are read back to back in this exact order: plain, Easy,
		// Hard, Hard2, Kite, NearEasy, NearHard. The write side repeats it.
		deskLastPercent=stream.readInt();

		deskLastPercentEasy=stream.readInt();

		deskLastPercentHard=stream.readInt();

		deskLastPercentHard2=stream.readInt();

		deskLastPercentKite=stream.readInt();

		deskLastPercentNearEasy=stream.readInt();

		deskLastPercentNearHard=stream.readInt();

		{
			int len1=stream.readLen();
			// difficultyChange1 is a length-prefixed list placed between the deskLastPercent ints
			// and the three difficulty ints.
			if(difficultyChange1==null || difficultyChange1.Length!=len1)
				difficultyChange1=new int[len1];
			int[] arr1=difficultyChange1;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		// Six plain ints follow in sequence, from difficultyChangeType to enterCostCoin, with no
		// length prefixes between them.
		difficultyChangeType=stream.readInt();

		difficultyReal=stream.readInt();

		difficultyType=stream.readInt();

		doubleClover=stream.readInt();

		duplicateCount=stream.readInt();

		enterCostCoin=stream.readInt();

		{
			// extraCardCount and extraCardRandomRate are lists that sit on either side of the
			// single int extraCardNum, so the three must keep this interleaving.
			int len1=stream.readLen();
			if(extraCardCount==null || extraCardCount.Length!=len1)
				extraCardCount=new int[len1];
			int[] arr1=extraCardCount;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		extraCardNum=stream.readInt();

		{
			int len1=stream.readLen();
			if(extraCardRandomRate==null || extraCardRandomRate.Length!=len1)
				extraCardRandomRate=new int[len1];
			int[] arr1=extraCardRandomRate;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			// The seven fake3 jagged lists start here. Each outer array may be reused on a length
			// match, but every inner array is newly allocated from its own length prefix.
			if(fake3EasyData==null || fake3EasyData.Length!=len1)
				fake3EasyData=new int[len1][];
			int[][] arr1=fake3EasyData;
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
			// Jagged lists are read in the declared field order Easy, Hard2, Hard, Kite, NearEasy,
			// NearHard, Normal, not by difficulty; reordering either side desynchronises every
			// later field.
			if(fake3Hard2Data==null || fake3Hard2Data.Length!=len1)
				fake3Hard2Data=new int[len1][];
			int[][] arr1=fake3Hard2Data;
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
			if(fake3HardData==null || fake3HardData.Length!=len1)
				fake3HardData=new int[len1][];
			int[][] arr1=fake3HardData;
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
			if(fake3KiteData==null || fake3KiteData.Length!=len1)
				fake3KiteData=new int[len1][];
			int[][] arr1=fake3KiteData;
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
			if(fake3NearEasyData==null || fake3NearEasyData.Length!=len1)
				fake3NearEasyData=new int[len1][];
			int[][] arr1=fake3NearEasyData;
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
			if(fake3NearHardData==null || fake3NearHardData.Length!=len1)
				fake3NearHardData=new int[len1][];
			int[][] arr1=fake3NearHardData;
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
			if(fake3NormalData==null || fake3NormalData.Length!=len1)
				fake3NormalData=new int[len1][];
			int[][] arr1=fake3NormalData;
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

		// Two plain ints separate the jagged fake3 block from the fakeHard24Desk and fakeKite4Desk
		// lists.
		fake4HandN=stream.readInt();

		fake4KiteHandN=stream.readInt();

		{
			int len1=stream.readLen();
			// fakeHard24Desk and fakeKite4Desk are single-level int lists read one after the
			// other.
			if(fakeHard24Desk==null || fakeHard24Desk.Length!=len1)
				fakeHard24Desk=new int[len1];
			int[] arr1=fakeHard24Desk;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(fakeKite4Desk==null || fakeKite4Desk.Length!=len1)
				fakeKite4Desk=new int[len1];
			int[] arr1=fakeKite4Desk;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			// goldCardCount and goldCardRandomRate are consecutive lists followed by the single
			// int goldDiscount.
			int len1=stream.readLen();
			if(goldCardCount==null || goldCardCount.Length!=len1)
				goldCardCount=new int[len1];
			int[] arr1=goldCardCount;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(goldCardRandomRate==null || goldCardRandomRate.Length!=len1)
				goldCardRandomRate=new int[len1];
			int[] arr1=goldCardRandomRate;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		goldDiscount=stream.readInt();

		{
			int len1=stream.readLen();
			if(handRewardStep==null || handRewardStep.Length!=len1)
				handRewardStep=new int[len1];
			int[] arr1=handRewardStep;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		// ifDynamicStreak uses readBoolean, so the write side must use writeBoolean at the same
		// position.
		ifDynamicStreak=stream.readBoolean();

		{
			int len1=stream.readLen();
			if(lastCardWinner==null || lastCardWinner.Length!=len1)
				lastCardWinner=new int[len1];
			int[] arr1=lastCardWinner;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		// level, the second half of the packed lookup key, is read here between lastCardWinner and
		// levelArray.
		level=stream.readInt();

		{
			int len1=stream.readLen();
			if(levelArray==null || levelArray.Length!=len1)
				levelArray=new int[len1];
			int[] arr1=levelArray;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(levelItems==null || levelItems.Length!=len1)
				levelItems=new int[len1];
			int[] arr1=levelItems;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		mouseInitStep=stream.readInt();

		mouseRewardNum=stream.readInt();

		mouseStealNum=stream.readInt();

		// name is the only string in the row and is read with readUTF between the mouse ints and
		// needDayNight.
		name=stream.readUTF();

		needDayNight=stream.readInt();

		noMatchAtAllOpen=stream.readInt();

		// Three booleans are read consecutively; their order openNewMatchDesk,
		// openNewNotMatchDesk, openRestore must match the writes.
		openNewMatchDesk=stream.readBoolean();

		openNewNotMatchDesk=stream.readBoolean();

		openRestore=stream.readBoolean();

		{
			int len1=stream.readLen();
			if(randomeRewardID==null || randomeRewardID.Length!=len1)
				randomeRewardID=new int[len1];
			int[] arr1=randomeRewardID;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		spineGuide=stream.readInt();

		{
			int len1=stream.readLen();
			// staticNums is another jagged list: rows of independent length, each allocated anew
			// on every read.
			if(staticNums==null || staticNums.Length!=len1)
				staticNums=new int[len1][];
			int[][] arr1=staticNums;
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
			// The four streak bonus lists, plain then Bet2, Bet3 and Bet4, are followed by
			// streakWeight and sucRate, all single-level int lists.
			int len1=stream.readLen();
			if(streakBonus==null || streakBonus.Length!=len1)
				streakBonus=new int[len1];
			int[] arr1=streakBonus;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(streakBonusBet2==null || streakBonusBet2.Length!=len1)
				streakBonusBet2=new int[len1];
			int[] arr1=streakBonusBet2;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(streakBonusBet3==null || streakBonusBet3.Length!=len1)
				streakBonusBet3=new int[len1];
			int[] arr1=streakBonusBet3;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(streakBonusBet4==null || streakBonusBet4.Length!=len1)
				streakBonusBet4=new int[len1];
			int[] arr1=streakBonusBet4;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(streakWeight==null || streakWeight.Length!=len1)
				streakWeight=new int[len1];
			int[] arr1=streakWeight;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(sucRate==null || sucRate.Length!=len1)
				sucRate=new int[len1];
			int[] arr1=sucRate;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		successStar=stream.readInt();

		{
			int len1=stream.readLen();
			if(targetTask==null || targetTask.Length!=len1)
				targetTask=new int[len1];
			int[] arr1=targetTask;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(ticketPos==null || ticketPos.Length!=len1)
				ticketPos=new int[len1];
			int[] arr1=ticketPos;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		// useType and weatherType are the last plain ints; everything after them is the
		// per-A/B-type cost and coin data.
		useType=stream.readInt();

		weatherType=stream.readInt();

		{
			// The final six fields are lists indexed by A/B test type and read by the Get methods
			// at the end of the class: extraCardCostIds, failedCoins, prePropCosts, undoCostIds,
			// wildCostIds, winCoins.
			int len1=stream.readLen();
			if(extraCardCostIds==null || extraCardCostIds.Length!=len1)
				extraCardCostIds=new int[len1];
			int[] arr1=extraCardCostIds;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(failedCoins==null || failedCoins.Length!=len1)
				failedCoins=new int[len1];
			int[] arr1=failedCoins;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			// prePropCosts holds one inner int array per A/B test type, and GetPrePropCosts
			// returns one of these inner arrays whole.
			if(prePropCosts==null || prePropCosts.Length!=len1)
				prePropCosts=new int[len1][];
			int[][] arr1=prePropCosts;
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
			if(undoCostIds==null || undoCostIds.Length!=len1)
				undoCostIds=new int[len1];
			int[] arr1=undoCostIds;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(wildCostIds==null || wildCostIds.Length!=len1)
				wildCostIds=new int[len1];
			int[] arr1=wildCostIds;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		{
			int len1=stream.readLen();
			if(winCoins==null || winCoins.Length!=len1)
				winCoins=new int[len1];
			int[] arr1=winCoins;
			for(int i1=0;i1<len1;++i1)
			{
				int val1;
				val1=stream.readInt();
				arr1[i1]=val1;
			}
		}

		// The offset from startReadObj is handed back here, so every field read must sit between
		// this call and startReadObj.
		stream.endReadObj(_off);
	}

	/// <summary>
	/// 写入字节流(完整版)
	/// </summary>
	protected override void toWriteBytesFull(BytesWriteStream stream)
	{
		// The base class fields are written before this class's object block opens, mirroring the
		// order in toReadBytesFull.
		base.toWriteBytesFull(stream);

		int _off=stream.startWriteObj();

		// abnType is written first, matching its read position at the head of the row.
		stream.writeInt(abnType);

		stream.writeInt(add5Algorithm);

		// For every list below, a non-null array writes its length and then its elements. A null
		// one writes nothing for the field and is reported through nullObjError with the field
		// name.
		if(add5Rate!=null)
		{
			int[] arr1=add5Rate;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("add5Rate");
		}

		stream.writeInt(bgResource);

		stream.writeInt(bombStep);

		stream.writeInt(bombStepLimit);

		stream.writeInt(bombTime);

		stream.writeInt(bombTimeLimit);

		stream.writeInt(cardFlyType);

		stream.writeInt(cardSceneParam);

		stream.writeInt(cardSceneType);

		// The seven deskLastPercent ints are written in the same order they are read.
		stream.writeInt(deskLastPercent);

		stream.writeInt(deskLastPercentEasy);

		stream.writeInt(deskLastPercentHard);

		stream.writeInt(deskLastPercentHard2);

		stream.writeInt(deskLastPercentKite);

		stream.writeInt(deskLastPercentNearEasy);

		stream.writeInt(deskLastPercentNearHard);

		// difficultyChange1 is written between the deskLastPercent ints and the three difficulty
		// ints, as on the read side.
		if(difficultyChange1!=null)
		{
			int[] arr1=difficultyChange1;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("difficultyChange1");
		}

		stream.writeInt(difficultyChangeType);

		stream.writeInt(difficultyReal);

		stream.writeInt(difficultyType);

		stream.writeInt(doubleClover);

		stream.writeInt(duplicateCount);

		stream.writeInt(enterCostCoin);

		if(extraCardCount!=null)
		{
			int[] arr1=extraCardCount;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("extraCardCount");
		}

		// extraCardNum is written between the extraCardCount and extraCardRandomRate lists,
		// keeping the read-side interleaving.
		stream.writeInt(extraCardNum);

		if(extraCardRandomRate!=null)
		{
			int[] arr1=extraCardRandomRate;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("extraCardRandomRate");
		}

		// Jagged lists are checked at two levels. A null outer array skips the whole field. A null
		// inner array skips only its own length and values, and both cases call nullObjError with
		// the same field name.
		if(fake3EasyData!=null)
		{
			int[][] arr1=fake3EasyData;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int[] val1=arr1[i1];
				// Each non-null inner array gets its own length prefix before its values, matching
				// the per-row readLen on the read side.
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
					nullObjError("fake3EasyData");
				}
			}
		}
		else
		{
			nullObjError("fake3EasyData");
		}

		// fake3Hard2Data is written before fake3HardData, the same order toReadBytesFull expects.
		if(fake3Hard2Data!=null)
		{
			int[][] arr1=fake3Hard2Data;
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
					nullObjError("fake3Hard2Data");
				}
			}
		}
		else
		{
			nullObjError("fake3Hard2Data");
		}

		if(fake3HardData!=null)
		{
			int[][] arr1=fake3HardData;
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
					nullObjError("fake3HardData");
				}
			}
		}
		else
		{
			nullObjError("fake3HardData");
		}

		if(fake3KiteData!=null)
		{
			int[][] arr1=fake3KiteData;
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
					nullObjError("fake3KiteData");
				}
			}
		}
		else
		{
			nullObjError("fake3KiteData");
		}

		if(fake3NearEasyData!=null)
		{
			int[][] arr1=fake3NearEasyData;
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
					nullObjError("fake3NearEasyData");
				}
			}
		}
		else
		{
			nullObjError("fake3NearEasyData");
		}

		if(fake3NearHardData!=null)
		{
			int[][] arr1=fake3NearHardData;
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
					nullObjError("fake3NearHardData");
				}
			}
		}
		else
		{
			nullObjError("fake3NearHardData");
		}

		if(fake3NormalData!=null)
		{
			int[][] arr1=fake3NormalData;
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
					nullObjError("fake3NormalData");
				}
			}
		}
		else
		{
			nullObjError("fake3NormalData");
		}

		// The two fake4 ints are written after the seven jagged fake3 lists, keeping their place
		// in the read order.
		stream.writeInt(fake4HandN);

		stream.writeInt(fake4KiteHandN);

		if(fakeHard24Desk!=null)
		{
			int[] arr1=fakeHard24Desk;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("fakeHard24Desk");
		}

		if(fakeKite4Desk!=null)
		{
			int[] arr1=fakeKite4Desk;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("fakeKite4Desk");
		}

		if(goldCardCount!=null)
		{
			int[] arr1=goldCardCount;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("goldCardCount");
		}

		if(goldCardRandomRate!=null)
		{
			int[] arr1=goldCardRandomRate;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("goldCardRandomRate");
		}

		// goldDiscount follows the two gold card lists, as on the read side.
		stream.writeInt(goldDiscount);

		if(handRewardStep!=null)
		{
			int[] arr1=handRewardStep;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("handRewardStep");
		}

		// ifDynamicStreak goes out as a boolean, matching readBoolean at the same position.
		stream.writeBoolean(ifDynamicStreak);

		if(lastCardWinner!=null)
		{
			int[] arr1=lastCardWinner;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("lastCardWinner");
		}

		// level is written between lastCardWinner and levelArray, the position toReadBytesFull
		// reads it from.
		stream.writeInt(level);

		if(levelArray!=null)
		{
			int[] arr1=levelArray;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("levelArray");
		}

		if(levelItems!=null)
		{
			int[] arr1=levelItems;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("levelItems");
		}

		stream.writeInt(mouseInitStep);

		stream.writeInt(mouseRewardNum);

		stream.writeInt(mouseStealNum);

		// name is the row's only string and is written with writeUTF to match readUTF.
		stream.writeUTF(name);

		stream.writeInt(needDayNight);

		stream.writeInt(noMatchAtAllOpen);

		// The three booleans are written in the same order they are read.
		stream.writeBoolean(openNewMatchDesk);

		stream.writeBoolean(openNewNotMatchDesk);

		stream.writeBoolean(openRestore);

		if(randomeRewardID!=null)
		{
			int[] arr1=randomeRewardID;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("randomeRewardID");
		}

		stream.writeInt(spineGuide);

		// staticNums uses the same two-level null handling as the fake3 jagged lists.
		if(staticNums!=null)
		{
			int[][] arr1=staticNums;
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
					nullObjError("staticNums");
				}
			}
		}
		else
		{
			nullObjError("staticNums");
		}

		// The four streak bonus lists are written in the order plain, Bet2, Bet3, Bet4, followed
		// by streakWeight and sucRate.
		if(streakBonus!=null)
		{
			int[] arr1=streakBonus;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("streakBonus");
		}

		if(streakBonusBet2!=null)
		{
			int[] arr1=streakBonusBet2;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("streakBonusBet2");
		}

		if(streakBonusBet3!=null)
		{
			int[] arr1=streakBonusBet3;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("streakBonusBet3");
		}

		if(streakBonusBet4!=null)
		{
			int[] arr1=streakBonusBet4;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("streakBonusBet4");
		}

		if(streakWeight!=null)
		{
			int[] arr1=streakWeight;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("streakWeight");
		}

		if(sucRate!=null)
		{
			int[] arr1=sucRate;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("sucRate");
		}

		// successStar sits between sucRate and targetTask on both sides.
		stream.writeInt(successStar);

		if(targetTask!=null)
		{
			int[] arr1=targetTask;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("targetTask");
		}

		if(ticketPos!=null)
		{
			int[] arr1=ticketPos;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("ticketPos");
		}

		// useType and weatherType precede the six per-A/B-type lists that close the row.
		stream.writeInt(useType);

		stream.writeInt(weatherType);

		if(extraCardCostIds!=null)
		{
			int[] arr1=extraCardCostIds;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("extraCardCostIds");
		}

		if(failedCoins!=null)
		{
			int[] arr1=failedCoins;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("failedCoins");
		}

		// prePropCosts is the only jagged list among the trailing six and reports null rows under
		// its own name.
		if(prePropCosts!=null)
		{
			int[][] arr1=prePropCosts;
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
					nullObjError("prePropCosts");
				}
			}
		}
		else
		{
			nullObjError("prePropCosts");
		}

		if(undoCostIds!=null)
		{
			int[] arr1=undoCostIds;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("undoCostIds");
		}

		if(wildCostIds!=null)
		{
			int[] arr1=wildCostIds;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("wildCostIds");
		}

		if(winCoins!=null)
		{
			int[] arr1=winCoins;
			stream.writeLen(arr1.Length);
			for(int i1=0,len1=arr1.Length;i1<len1;++i1)
			{
				int val1=arr1[i1];
				stream.writeInt(val1);
			}
		}
		else
		{
			nullObjError("winCoins");
		}

		// Closing the object block with the offset from startWriteObj ends the row; nothing may be
		// written for this row after it.
		stream.endWriteObj(_off);
	}

	/// <summary>
	/// 按ab测试类型取加牌消耗id(超出取第一个)
	/// </summary>
	public int GetExtraCardCostId(int abnTestType)
	{
		// A null or empty list returns 0, the same value as a real 0 entry, so callers cannot tell
		// the two apart.
		if(extraCardCostIds==null || extraCardCostIds.Length==0)
			return 0;

		// An in-range type picks its own slot and anything else falls back to slot 0. For example,
		// with [7,9], type 1 gives 9, while types 5 and -1 both give 7.
		return extraCardCostIds[abnTestType>=0 && abnTestType<extraCardCostIds.Length ? abnTestType : 0];
	}

	/// <summary>
	/// 按ab测试类型取失败金币(超出取第一个)
	/// </summary>
	public int GetFailedCoin(int abnTestType)
	{
		if(failedCoins==null || failedCoins.Length==0)
			return 0;

		// Same fallback as the other getters: with failedCoins [20,30,40], type 2 gives 40 and
		// type 3 gives 20.
		return failedCoins[abnTestType>=0 && abnTestType<failedCoins.Length ? abnTestType : 0];
	}

	/// <summary>
	/// 按ab测试类型取前置道具消耗(超出取第一组)
	/// </summary>
	public int[] GetPrePropCosts(int abnTestType)
	{
		// With no data, a new empty array is returned on each call, so callers never receive null.
		if(prePropCosts==null || prePropCosts.Length==0)
			return new int[0];

		// The stored inner array is returned by reference, not copied, so changing its elements
		// changes this row's configuration for every later caller.
		return prePropCosts[abnTestType>=0 && abnTestType<prePropCosts.Length ? abnTestType : 0];
	}

	/// <summary>
	/// 按ab测试类型取撤销消耗id(超出取第一个)
	/// </summary>
	public int GetUndoCostId(int abnTestType)
	{
		if(undoCostIds==null || undoCostIds.Length==0)
			return 0;

		// A negative or too-large type falls back to the first undo cost id rather than throwing.
		return undoCostIds[abnTestType>=0 && abnTestType<undoCostIds.Length ? abnTestType : 0];
	}

	/// <summary>
	/// 按ab测试类型取万能牌消耗id(超出取第一个)
	/// </summary>
	public int GetWildCostId(int abnTestType)
	{
		if(wildCostIds==null || wildCostIds.Length==0)
			return 0;

		// The wild cost id follows the same fallback: an in-range index picks its own slot,
		// otherwise slot 0.
		return wildCostIds[abnTestType>=0 && abnTestType<wildCostIds.Length ? abnTestType : 0];
	}

	/// <summary>
	/// 按ab测试类型取胜利金币(超出取第一个)
	/// </summary>
	public int GetWinCoin(int abnTestType)
	{
		if(winCoins==null || winCoins.Length==0)
			return 0;

		// With winCoins [100,150], type 1 gives 150, while type 2 or -1 gives 100. A null or empty
		// list gives 0.
		return winCoins[abnTestType>=0 && abnTestType<winCoins.Length ? abnTestType : 0];
	}
}
