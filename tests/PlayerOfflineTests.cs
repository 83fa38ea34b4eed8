using System;
using System.Collections.Generic;
using ShineEngine;
using UnityEngine;
using Xunit;

/// <summary>Job: offline mode: a request is not sent; the change is applied on the client, kept as offline work and saved.</summary>
public class PlayerOfflineTests
{
	[Fact]
	public void InOfflineModeRequestsAreNotSentAndChangesWaitAsSavedWorkUntilTheServerTakesThem()
	{
		HPlayer me=PlayerEnv.start();
		PlayerEnv.uiRow(HGameUI.error,HUIConstDefine.UIError,"errorUI");
		bool madeMain=GameC.main==null;

		if(madeMain)
			GameC.main=GameC.factory.createGameMainControl();

		RolePartData role=me.role.getPartData();
		GameC.offline.setPlayer("playerOfflineTests",role.platform);
		List<string> warnings=new List<string>();
		Application.LogCallback log=(text,stack,type)=>
		{
			if(type==UnityEngine.LogType.Warning)
				warnings.Add(text);
		};

		try
		{
			//the game server cannot be reached: the game goes on offline
			GameC.main.connectGameFailed();
			Assert.True(GameC.main.isOfflineMode());
			Assert.False(me.system.isOnline());

			//a request is dropped quietly; one that needs the server is not sent and the player is told
			Application.logMessageReceived+=log;
			SelectRoleSkinRequest.create(3,7).send();
			Application.logMessageReceived-=log;
			Assert.Empty(warnings);
			me.send(SelectRoleSkinRequest.create(3,7),true);
			Assert.True(HGameUI.error.isShow);
			HGameUI.error.hide();

			//a change is made on the client at once and kept as offline work, which is saved with the player
			int works=GameC.offline.getWaitNum();
			me.hsystem.saveKeepIntOffLine(990301,9);
			Assert.Equal(9,me.system.getKeepInt(990301));
			Assert.Equal(works+1,GameC.offline.getWaitNum());
			Host.runFrames(40,1f/30f);
			ClientOfflineSaveData save=new GameOfflineControl().loadSave("playerOfflineTests",role.platform);
			Assert.Equal(works+1,save.works.list.size());
			ClientOfflineWorkData work=save.works.list.get(works);
			Assert.Equal(990301,((SaveKeepIntIntCWData)work).key);
			Assert.Equal(9,((HPlayerListData)save.listData).hsystem.keepSave.intDic.get(990301));

			//the same value again makes no work
			me.hsystem.saveKeepIntOffLine(990301,9);
			Assert.Equal(works+1,GameC.offline.getWaitNum());

			//the server's answer of how far it has executed drops the works up to there, and no further
			ReceiveClientOfflineWorkResponse received=new ReceiveClientOfflineWorkResponse();
			received.index=work.workIndex-1;
			received.run();
			Assert.Equal(1,GameC.offline.getWaitNum());
			received.index=work.workIndex;
			received.run();
			Assert.Equal(0,GameC.offline.getWaitNum());
		}
		finally
		{
			Application.logMessageReceived-=log;
			GameC.offline.delete();
			GameC.offline.setPlayer(role.uid,role.platform);

			if(madeMain)
			{
				GameC.main=null;
				HGameC.main=null;
			}
		}
	}
}
