using System;
using System.IO;
using ShineEngine;
using Xunit;

/// <summary>The life chip's achievement cards: each start in a context of its own, its saves in a folder of its own.</summary>
public class JobsLifeChipCardsTests
{
	/// <summary>
	/// The life chip's achievement cards: the server's player data keeps the cards of topic 1 collected in a past round
	/// of the life chip album; the personal overview's achievement tab then shows its life chip page, which lists the
	/// topic; the topic opens its achievement cards with the topic's name and page; their close goes back to the overview. The card faces are laid out in the
	/// prefab's holders (blank placeholder: none), so no card face shows.
	/// </summary>
	[Fact]
	public void ThePastRoundsTopicOpensItsAchievementCards()
	{
		string dir=Path.Combine(Path.GetTempPath(),"JobsLifeChipCardsTests-"+Guid.NewGuid().ToString("N"));
		string[] re=JobsBoardGamesTests.start(dir,"wait 10\nclick bottom_Button\nwait 150\nchips 1 1,2\nclick Button_open\nwait 30\nclick tabRoot/tab1\nwait 10\n"
			+"click HAchievementGroupUILogic/label_up/tab2\nwait 10\nlook functionGroup\nclick sScrollView/g0/Button\nwait 60\nscreens\nlook lifeChipAchievementCard\n"
			+"click lifeChipAchievementCardUI(Clone)/button_close\nwait 30\nscreens\n","JobsLifeChipCardsRun");

		Assert.Contains("sScrollView/g0/desc text=\"topic1\"",re[0]);
		Assert.Matches("screens: .*lifeChipAchievementCard",re[0]);
		Assert.Contains("lifeChipAchievementCardUI(Clone)/Text_theme text=\"topic1\"",re[0]);
		Assert.Contains("lifeChipAchievementCardUI(Clone)/Text_page text=\"1/1\"",re[0]);
		Assert.Matches("tapped UIRoot/lifeChipAchievementCardUI\\(Clone\\)/button_close\nscreens: gameOuter functionGroup (?!.*lifeChipAchievementCard)",re[0]);
		Assert.Equal("",re[1]);
	}
}

/// <summary>BoardGamesRun.commands with a line of the server's player data; loaded by JobsBoardGamesTests.start into a context of its own.</summary>
public static class JobsLifeChipCardsRun
{
	/// <summary>
	/// BoardGamesRun.commands(script) and beside its lines "chips T C1,C2,.." (the server's player data: the life chip
	/// cards C1,C2,.. of topic T kept from a past round for the achievements), read as the player's data is read.
	/// </summary>
	public static string[] commands(string script)
	{
		BoardGamesRun.own=(line,output)=>
		{
			if(!line.StartsWith("chips "))
				return false;

			string[] a=line.Substring(6).Split(' ');
			BytesWriteStream w=new BytesWriteStream();
			HGameC.player.cardCollect.getHPartData().writeBytesSimple(w);
			CardCollectPartData d=new CardCollectPartData();
			d.readBytesSimple(new BytesReadStream(w.getByteArray()));
			IntSet cards=new IntSet();

			foreach(string c in a[1].Split(','))
			{
				cards.add(int.Parse(c));
			}

			d.historyCardCollectMap.put(int.Parse(a[0]),cards);
			w=new BytesWriteStream();
			d.writeBytesSimple(w);
			HGameC.player.cardCollect.getHPartData().readBytesSimple(new BytesReadStream(w.getByteArray()));
			return true;
		};
		return BoardGamesRun.commands(script);
	}
}
