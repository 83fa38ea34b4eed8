using System;
using System.IO;
using ShineEngine;
using UnityEngine;
using Xunit;

/// <summary>Job: the player's data and its local cache saved as the game saves them and read back by a restarted client.</summary>
public class PlayerSaveTests
{
	static void deleteCache(long playerID)
	{
		LocalFileTool.delete("playerCache_"+playerID+".bin");
	}

	[Fact]
	public void ARestartedClientGetsThePlayerAndItsLocalCacheAsSaved()
	{
		HPlayer me=PlayerEnv.start();
		GItemConfig prop=PlayerEnv.itemRow(990201,new int[0][]);
		PlayerEnv.uiRow(HGameUI.awesomeItem,HUIConstDefine.UIAwesomeItem,"awesomeItemUI");
		RolePartData role=me.role.getPartData();
		long playerID=role.playerID;
		long testID=990202;
		string uid="playerSaveTests";

		role.playerID=testID;
		deleteCache(testID);
		GameC.playerSave.load(testID);
		GameC.offline.setPlayer(uid,role.platform);
		int works=GameC.offline.getWaitNum();

		try
		{
			//the game changes the player and its local cache, then saves as it does when paused (onApplicationPause)
			me.hbag.addItem(prop.id,2,0);
			HGameUI.awesomeItem.hide();
			me.luckSpin.getHPartData().freeTotalSpinNum=7;
			me.hsystem.saveKeepIntOffLine(990203,3);
			HGameC.playerSave.setStringNum("playerSaveTests",5);
			HGameC.playerSave.setStringLong("playerSaveTests",-8L);
			HGameC.playerSave.setLevelInfo(990204,false);
			GameC.offline.saveNow();

			//a restarted client: its own controls read the files, and a new player reads the saved list data
			GameOfflineControl offline=new GameOfflineControl();
			ClientOfflineSaveData save=offline.loadSave(uid,role.platform);
			Assert.NotNull(save);
			Assert.Equal(works+1,offline.getWaitNum());
			Assert.IsType<SaveKeepIntIntCWData>(save.works.list.get(save.works.list.size()-1));

			HPlayerSaveControl cache=new HPlayerSaveControl();
			cache.load(testID);
			Assert.Equal(5,cache.getStringNum("playerSaveTests"));
			Assert.Equal(-8L,cache.getStringLong("playerSaveTests"));
			Assert.Equal(1,cache.getLevelFailTimes(990204));

			HPlayer again=new HPlayer();
			again.construct();
			again.init();

			try
			{
				again.readListData(save.listData);
				again.afterReadData();
				Assert.Equal(testID,again.role.playerID);
				Assert.Equal(2,again.hbag.getItemNum(prop.id));
				Assert.Equal(7,again.luckSpin.getHPartData().freeTotalSpinNum);
				Assert.Equal(3,again.system.getKeepInt(990203));
			}
			finally
			{
				again.dispose();
			}
		}
		finally
		{
			me.hbag.removeItem(prop.id,2,0);
			GameC.offline.delete();
			role.playerID=playerID;
			GameC.playerSave.load(playerID);
			deleteCache(testID);
			GameC.offline.setPlayer(role.uid,role.platform);
		}
	}

	[Fact]
	public void LocalCacheIsWrittenAfterAChangeAndStartsEmptyWhenMissingOrDamaged()
	{
		HPlayer me=PlayerEnv.start();
		long a=990211;
		long b=990212;
		HPlayerSaveControl save=new HPlayerSaveControl();

		try
		{
			//nothing saved: empty, and a long reads as never set
			save.load(a);
			Assert.Equal("",save.getString("k"));
			Assert.Equal(-1L,save.getStringLong("k"));

			//a change is written a moment later, not at once
			save.setStringNum("k",4);
			Assert.False(File.Exists(LocalFileTool.getPath("playerCache_"+a+".bin")));
			Host.runFrames(20,1f/30f);
			Assert.True(File.Exists(LocalFileTool.getPath("playerCache_"+a+".bin")));

			//another player's cache is apart, and switching writes the first one's latest change
			save.setStringNum("k",6);
			save.load(b);
			Assert.Equal(0,save.getStringNum("k"));
			save.load(a);
			Assert.Equal(6,save.getStringNum("k"));

			//a damaged file reads as empty
			File.WriteAllBytes(LocalFileTool.getPath("playerCache_"+b+".bin"),new byte[]{0,0,0x17,0xD1,0,0,0,40,1});
			save.load(b);
			Assert.Equal("",save.getString("k"));

			//no offline save for an account: none, and no work waiting
			GameOfflineControl offline=new GameOfflineControl();
			Assert.Null(offline.loadSave("playerSaveTestsNone","visitor"));
			Assert.Equal(0,offline.getWaitNum());
		}
		finally
		{
			deleteCache(a);
			deleteCache(b);
		}
	}
}
