using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ShineEngine;
using TriPeaks.Card;
using TriPeaks.Card.Node;
using TriPeaks.EnumDeclare;
using UnityEngine;
using Xunit;

/// <summary>
/// The game: a TriPeaks level is played by the game's own level tester (CardTestCase), as CardTester starts it. The
/// scene (CardSceneBase) loads its layout as a Unity asset (cardData/*.asset, a NodeInfoCollection), which the
/// engine stand-in cannot hand back, so the layout is built here as that asset would hold it.
/// </summary>
public class CardTests
{
	/// <summary>The tester's settings object; kept inactive, as its Awake would load the configs again.</summary>
	static CardTester _tester;

	/// <summary>Card number 0..51: rank 1..13 (ace..king), suit 0..3 (hearts, diamonds, spades, clubs).</summary>
	static int card(int rank,int suit)
	{
		return suit*13+rank-1;
	}

	/// <summary>
	/// deskCount desk cards, then the hand card and stockCount stock cards; covers are pairs (upper, lower) of desk
	/// indexes. The node at index i gets instance id i+1.
	/// </summary>
	static NodeInfoCollection layout(int deskCount,int stockCount,params int[] covers)
	{
		NodeInfoCollection re=ScriptableObject.CreateInstance<NodeInfoCollection>();
		re.InfoArray=new NodeInfo[deskCount+1+stockCount];

		for(int i=0;i<re.InfoArray.Length;i++)
		{
			re.InfoArray[i]=new NodeInfo();
			re.InfoArray[i].Type=NodeType.NumNode;
			re.InfoArray[i].LocalPosition=new Vector3(i*100,0,0);
		}

		for(int i=0;i<covers.Length;i+=2)
		{
			re.InfoArray[covers[i+1]].UpNodes.Add(covers[i]);
			re.InfoArray[covers[i]].BottomNodes.Add(covers[i+1]);
		}

		re.DesktopNodeCount=deskCount;
		re.HandNodePointer=deskCount;
		re.SpareNodePointer=deskCount+1;
		re.SpareNodeCount=stockCount;
		return re;
	}

	/// <summary>
	/// A map level row with every list empty, the fake-random stage tables at three zero stages, the target "clear
	/// the desk" and the given fixed card numbers ({instance id, card number}).
	/// </summary>
	static GMapLevelConfig level(int[][] numbers)
	{
		Boot.start();
		GMapLevelConfig re=new GMapLevelConfig();

		foreach(FieldInfo f in typeof(GMapLevelConfig).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if(f.FieldType==typeof(int[]))
				f.SetValue(re,new int[0]);
			else if(f.FieldType==typeof(int[][]))
				f.SetValue(re,new int[][]{new int[3],new int[3],new int[3],new int[3]});
		}

		re.level=9001;
		re.name="cardTestLevel";
		re.staticNums=numbers;
		re.targetTask=new[]{9001};

		//the test level's own task and level item, when an earlier test has not added them
		if(GTaskConfig.getG(9001)==null)
		{
			GTaskConfig task=new GTaskConfig();
			task.id=9001;
			task.args=new[]{137};
			task.needNum=1;
			IntObjectMap<TaskConfig> dic=new IntObjectMap<TaskConfig>();
			dic.put(task.id,task);
			TaskConfig.addDic(dic);
			IntObjectMap<GTaskConfig> gDic=new IntObjectMap<GTaskConfig>();
			gDic.put(task.id,task);
			GTaskConfig.addGDic(gDic);
		}

		if(GGameLevelItemConfig.getIDByTypeParam(2,(int)NodeType.NumNode)==-1)
		{
			GGameLevelItemConfig item=new GGameLevelItemConfig();
			item.id=9001;
			item.type=2;
			item.param=(int)NodeType.NumNode;
			item.priorityAI=1;
			IntObjectMap<GGameLevelItemConfig> dic=new IntObjectMap<GGameLevelItemConfig>();
			dic.put(item.id,item);
			GGameLevelItemConfig.addGDic(dic);
			GGameLevelItemConfig.afterReadConfigAll();
		}

		return re;
	}

	/// <summary>Plays the level as CardTester.StartCase does: a fresh deck, then the game runs to its result.</summary>
	static ResultInfo play(CardTestCase game,GMapLevelConfig config,NodeInfoCollection data)
	{
		if(_tester==null)
		{
			GameObject go=new GameObject("cardTester");
			go.SetActive(false);
			_tester=go.AddComponent<CardTester>();
		}

		Shuffle.Reset();
		ResultInfo re=null;
		game.StartGame(_tester,config,data.Clone(),r=>re=r);
		FakeRandomController.Instance.dispose();
		return re;
	}

	/// <summary>The game's tester, noting each desk card as it is taken off and the stock left at that moment.</summary>
	class Played:CardTestCase
	{
		private int _deskCount;
		public List<int> taken=new List<int>();
		public List<int> stockLeft=new List<int>();

		public Played(int deskCount)
		{
			_deskCount=deskCount;
		}

		protected override void MoveDeskTable()
		{
			for(int id=1;id<=_deskCount;id++)
			{
				if(!_desktopSets.contains(id) && !taken.Contains(id))
				{
					taken.Add(id);
					stockLeft.Add(_spareList.length());
				}
			}
		}
	}

	[Fact]
	public void PlainLevelIsPlayedToAWin()
	{
		//desk 2 covers desk 1; the hand king goes onto the ace (wrapping), then the two and the three; four sevens wait in the stock
		GMapLevelConfig config=level(new[]{new[]{4,card(13,0)},new[]{2,card(1,1)},new[]{1,card(2,1)},new[]{3,card(3,1)},
			new[]{5,card(7,0)},new[]{6,card(7,1)},new[]{7,card(7,2)},new[]{8,card(7,3)}});

		ResultInfo result=play(TesterFactory.GetFactory().GetTestCase(config.cardSceneType),config,layout(3,4,1,0));

		Assert.True(result.isSuccess);
		Assert.Equal(0,result.deskCard);
		Assert.Equal(4,result.handCard);
	}

	[Fact]
	public void OnlyUncoveredCardsOneRankAwayAreTakenElseTheStockIsDrawnUntilItRunsOut()
	{
		//hand 5; desk 1 (a 6) lies under desk 2 (a 9); desk 3 is a 7, desk 4 another 5; the stock holds 10, Q, Q
		GMapLevelConfig config=level(new[]{new[]{5,card(5,0)},new[]{1,card(6,0)},new[]{2,card(9,0)},new[]{3,card(7,0)},new[]{4,card(5,1)},
			new[]{6,card(10,0)},new[]{7,card(12,0)},new[]{8,card(12,1)}});
		Played game=new Played(4);

		ResultInfo result=play(game,config,layout(4,3,1,0));

		//the 10 drawn takes the 9; the 6 it uncovers, the 7 and the other 5 never match, and the empty stock ends the level
		Assert.Equal(new[]{2},game.taken);
		Assert.Equal(new[]{2},game.stockLeft);
		Assert.False(result.isSuccess);
		Assert.Equal(3,result.deskCard);
		Assert.Equal(0,result.handCard);
	}

	[Fact]
	public void StreaksOfClearsWinClovers()
	{
		Boot.start();

		//a streak of two clears wins a clover, two when both cards are of one colour
		if(GStreakBonusConfig.getG(9001)==null)
		{
			GStreakBonusConfig bonus=new GStreakBonusConfig();
			bonus.id=9001;
			bonus.streak=2;
			bonus.rewardType=7;
			bonus.rewardNum=1;
			IntObjectMap<GStreakBonusConfig> dic=new IntObjectMap<GStreakBonusConfig>();
			dic.put(bonus.id,bonus);
			GStreakBonusConfig.addGDic(dic);
		}

		//hand 2; desk 3h 4s (mixed colours: 1), 5s 6c (black: 2), 7h, then a drawn 9 takes the 10d: the draw breaks that streak
		GMapLevelConfig config=level(new[]{new[]{7,card(2,0)},new[]{1,card(3,0)},new[]{2,card(4,2)},new[]{3,card(5,2)},new[]{4,card(6,3)},
			new[]{5,card(7,0)},new[]{6,card(10,1)},new[]{8,card(9,0)}});
		config.streakBonus=new[]{9001};
		config.streakWeight=new[]{1};
		Played game=new Played(6);

		ResultInfo result=play(game,config,layout(6,1));

		Assert.Equal(new[]{1,2,3,4,5,6},game.taken);
		Assert.Equal(new[]{1,1,1,1,1,0},game.stockLeft);
		Assert.True(result.isSuccess);
		Assert.Equal(3,result.clover);

		//hand 2; desk 3h 4d (red, the level's first streak: 2), 5s 6c (black, after a red card: 2)
		config=level(new[]{new[]{5,card(2,0)},new[]{1,card(3,0)},new[]{2,card(4,1)},new[]{3,card(5,2)},new[]{4,card(6,3)},new[]{6,card(10,1)}});
		config.streakBonus=new[]{9001};
		config.streakWeight=new[]{1};

		Assert.Equal(4,play(new Played(4),config,layout(4,1)).clover);
	}

	[Fact]
	public void DeckDealtIsTheSameForTheSameSeed()
	{
		//the deck every card is dealt from; the fake-random picks on top of it draw from MathUtils, which takes no seed
		//the class deals once when first touched; touch it before the seeds are set
		Shuffle.Reset();
		int[] seeds={20261213,20261213,1};
		int[][] decks=new int[3][];

		for(int i=0;i<3;i++)
		{
			UnityEngine.Random.InitState(seeds[i]);
			Shuffle.Reset();
			decks[i]=new int[52];

			for(int j=0;j<52;j++)
			{
				decks[i][j]=Shuffle.GetCardNum();
			}
		}

		Assert.Equal(decks[0],decks[1]);
		Assert.NotEqual(decks[0],decks[2]);
		//any order of the deck can be dealt, also one that leaves a card where it was (seed 1 leaves one)
		Assert.Contains(Enumerable.Range(0,52),j=>decks[2][j]==j);
		Array.Sort(decks[0]);
		Assert.Equal(Enumerable.Range(0,52),decks[0]);

		//a drained deck is shuffled again
		Assert.InRange(Shuffle.GetCardNum(),0,51);
		Assert.Equal(1,Shuffle.getHead());
	}

	/// <summary>
	/// A level's moves counted for a task of type 179 (cards cleared), as the level's end (HRolePart) and the level
	/// tester count them: two clears, then the last one undone, count one.
	/// </summary>
	[Fact]
	public void AnUndoneClearIsTakenOnceFromTheClearsCounted()
	{
		HPlayer me=Boot.start();

		SList<GameLevelOperationData> moves=new SList<GameLevelOperationData>();
		foreach(int type in new[]{6,6,1})
		{
			GameLevelOperationData move=new GameLevelOperationData();
			move.type=type;
			moves.add(move);
		}

		Assert.Equal(1,me.hquest.checkGameLevelTask(new[]{179},moves).key);
	}
}
