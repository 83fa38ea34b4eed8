using System;
using System.IO;
using Xunit;

/// <summary>
/// The monopoly played from its hall entry with the server's answers: the automatic roll, its
/// rewards shown, and the rank from the board.
/// </summary>
public class JobsMonopolyPlayTests
{
	/// <summary>
	/// With the server and tokens the board is laid; the automatic roll, confirmed, is sent and its answer lands the
	/// player on the square of reward 25611, which the automatic reward screen lists; received, the board shows the
	/// coins the server granted. The board's rank opens the rank screen.
	/// </summary>
	[Fact]
	public void MonopolyAutoRollShowsItsRewardsAndTheRankOpens()
	{
		string folder=Path.Combine(Path.GetTempPath(),"JobsMonopolyPlayTests-"+Guid.NewGuid().ToString("N"));
		string[] re=JobsBoardGamesTests.start(folder,"wait 10\nclick bottom_Button\nwait 1400\nonline\ncurrency 21 5\nentry activity_monopoly\nwait 60\n"
			+"answer 15468 n:3 O:MillionaireCubeData;x=0;y=0;modelType=1;funcType=1 O:MillionaireCubeData;x=1;y=0;modelType=1;funcType=1 O:MillionaireCubeData;x=2;y=0;modelType=23;funcType=1 i:1\n"
			+"wait 60\nclick Button_auto\nwait 10\nlook alert2\nclick alert2UI(Clone)/Button_yes_ex\nwait 10\nanswer 15467 i:2 L:2 O:MonoplyData;position=2;accPoints=10;currTaskId=1\n"
			+"currency 1 100\nwait 300\nscreens\nlook monopolyAutoReward\nclick Button_receive\nwait 100\nscreens\nlook monopoly\nclick vertacalRank/btn\nwait 30\nscreens\n");

		Assert.Contains("alert2UI(Clone)/Text_word1 text=\"Millionaire_allin\"",re[0]);
		Assert.Matches("screens: .*monopoly monopolyAutoReward",re[0]);
		Assert.Contains("sScrollView/g0/itemCommon2/downText text=\"x100\"",re[0]);
		Assert.Matches("tapped UIRoot/monopolyAutoRewardUI\\(Clone\\)/Button_receive\nscreens: (?!.*monopolyAutoReward).*monopoly",re[0]);
		Assert.Contains("monopolyUI(Clone)/Text_gold text=\"100\"",re[0]);
		Assert.Matches("screens: .*monopoly monopolyRank",re[0]);
		Assert.Equal("",re[1]);
	}
}
