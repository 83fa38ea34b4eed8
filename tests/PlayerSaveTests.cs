using System;
using System.IO;
using ShineEngine;
using UnityEngine;
using Xunit;

/// <summary>
/// The player's local cache: written a moment after a change, apart for each player, empty when missing or damaged;
/// no offline save for an unknown account. A second start's restore is StartTests' and the jobs' own.
/// </summary>
public class PlayerSaveTests
{
	static void deleteCache(long playerID)
	{
		LocalFileTool.delete("playerCache_"+playerID+".bin");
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
