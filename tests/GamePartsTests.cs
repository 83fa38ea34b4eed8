using System;
using System.Collections.Generic;
using System.Linq;
using GamePlus.Analysis;
using GamePlus.manager;
using ShineEngine;
using src.hotfix.logUtils;
using Xunit;

/// <summary>Jobs 9, 10 and 11: the game's own analytics and tools, and the merged pieces of the player's list data.</summary>
public class GamePartsTests
{
	[Fact]
	public void PlayerListDataPiecesWriteReadCopyCompareAndPrintEveryPart()
	{
		HPlayer me=Boot.start();

		//once through the stream as the server's copy comes (a new player's null texts come back empty)
		BytesWriteStream first=new BytesWriteStream();
		first.writeDataFullNotNull(me.makeListData());
		HPlayerListData a=(HPlayerListData)new BytesReadStream(first.getByteArray()).readDataFullNotNull();

		//one of the first parts and the last one
		a.hrole.changeNameTimes=3;
		a.multiCore.currFuncId=77;

		foreach(bool full in new[]{true,false})
		{
			BytesWriteStream w=new BytesWriteStream();

			if(full)
				w.writeDataFullNotNull(a);
			else
				w.writeDataSimpleNotNull(a);

			BytesReadStream r=new BytesReadStream(w.getByteArray());
			HPlayerListData back=(HPlayerListData)(full ? r.readDataFullNotNull() : r.readDataSimpleNotNull());
			Assert.Equal(r.length(),r.getPosition());
			Assert.True(a.dataEquals(back),full ? "full" : "simple");
			Assert.Equal(3,back.hrole.changeNameTimes);
			Assert.Equal(77,back.multiCore.currFuncId);
		}

		HPlayerListData copy=new HPlayerListData();
		copy.copy(a);
		Assert.True(a.dataEquals(copy));
		copy.multiCore.currFuncId=78;
		Assert.False(a.dataEquals(copy));
		Assert.Equal(77,a.multiCore.currFuncId);

		HPlayerListData shadow=new HPlayerListData();
		shadow.shadowCopy(a);
		Assert.Same(a.multiCore,shadow.multiCore);

		string text=a.toDataString();
		Assert.Contains("hsystem:",text);
		Assert.Contains("multiCore:",text);

		HPlayerListData fresh=new HPlayerListData();
		fresh.initListData();
		Assert.NotNull(fresh.hsystem);
		Assert.NotNull(fresh.multiCore);
	}

	[Fact]
	public void ExcavateDollarsShowInHundredthsAsTheRewardListShowsThem()
	{
		//HExcavateRewardShowUI shows a reward of this kind as $"${num/100f}" in its list and through
		//GGameUtils.FormatExcavateUSD as its big reward: both must read alike
		foreach(int num in new[]{250,1200,7})
		{
			Assert.Equal($"${num/100f}",GGameUtils.FormatExcavateUSD(num));
		}
	}
	[Fact]
	public void AcceptedBuildingTasksFromTheServerAreKeptByTheBuildingPartAndAnnounced()
	{
		HPlayer me=Boot.start();

		//the red points the part refreshes, as GameMainControl.init makes them
		if(GameC.redPoint==null)
			GameC.redPoint=GameC.factory.createRedPointControl();

		//the server's answer as BaseServer.onReceive takes it: message id, then the full object (a list of task ids)
		BytesWriteStream w=new BytesWriteStream();
		w.writeInt(AcceptBuildingTaskResponse.dataID);
		int pos=w.startWriteObj();
		w.writeLen(2);
		w.writeInt(90001);
		w.writeInt(90002);
		w.endWriteObj(pos);

		int announced=0;
		int index=me.addListener(GameEventType.BuildingTaskComplete,o=>++announced);

		try
		{
			BytesReadStream r=new BytesReadStream(w.getByteArray());
			BaseResponse response=(BaseResponse)BytesControl.createResponse(r.readInt());
			response.readFromStream(r);
			Assert.Equal(r.length(),r.getPosition());
			response.run();
		}
		finally
		{
			me.removeListener(index);
		}

		Assert.Equal(1,announced);
		IntIntMap accepted=me.building.getHPartData().acceptTasks;
		Assert.Equal(0,accepted.get(90001));
		Assert.Equal(0,accepted.get(90002));
		accepted.remove(90001);
		accepted.remove(90002);
	}
}
