using ShineEngine;

/// <summary>
/// The Boot player as the login leaves it: the controls GameSetup and GameMainControl.init create that Boot does not,
/// then, if Boot did not log in, the login of a new player in offline mode (GameMainControl.enterOfflineMode and
/// doPlayerLogin): its list data through bytes, read into the parts, the local cache loaded, afterReadData, beforeLogin,
/// the account of the offline save set.
/// </summary>
static class PlayerEnv
{
	public static HPlayer start()
	{
		HPlayer me=Boot.start();
		GameFactoryControl factory=GameC.factory;

		if(MainC.save==null)
		{
			MainC.save=factory.createLocalSaveControl();
			MainC.save.init();
		}

		if(GMainC.audio==null)
		{
			GMainC.audio=factory.createAudioControl();
			MainC.audio=GMainC.audio;
			MainC.audio.init();
		}

		if(GameC.offline==null)
			GameC.offline=factory.createGameOfflineControl();

		if(GameC.playerSave==null)
			GameC.playerSave=factory.createPlayerSaveControl();

		if(GameC.redPoint==null)
			GameC.redPoint=factory.createRedPointControl();

		if(GameC.resourceInfo==null)
			GameC.resourceInfo=factory.createGameResourceInfoControl();

		if(GameC.scene==null)
		{
			GameC.scene=factory.createSceneControl();
			GameC.scene.init();
		}

		if(GameC.ui==null)
		{
			GameC.ui=factory.createGameUIControl();
			GameC.ui.init();
		}

		if(!me.system.inited())
		{
			RolePartData role=me.role.getPartData();
			role.uid="playerTests";
			role.platform="visitor";

			BytesWriteStream w=new BytesWriteStream();
			w.writeDataFullNotNull(me.makeListData());
			me.readListData((PlayerListData)new BytesReadStream(w.getByteArray()).readDataFullNotNull());
			GameC.playerSave.load(me.role.playerID);
			me.afterReadData();
			me.beforeLogin();
			GameC.offline.setPlayer(role.uid,role.platform);
			me.system.setInited(true);
		}

		return me;
	}

	/// <summary>Adds an item row (to both the item and the game item table) when the shipped data has none.</summary>
	public static GItemConfig itemRow(int id,int[][] useActions)
	{
		GItemConfig row=GItemConfig.getG(id);

		if(row!=null)
			return row;

		row=new GItemConfig();
		row.id=id;
		row.name="item"+id;
		row.type=GItemConfig.TYPE_PROP;
		row.functionId=new int[0];
		row.useActions=useActions;
		row.useConditions=new int[0][];
		IntObjectMap<ItemConfig> dic=new IntObjectMap<ItemConfig>();
		dic.put(id,row);
		ItemConfig.addDic(dic);
		IntObjectMap<GItemConfig> gDic=new IntObjectMap<GItemConfig>();
		gDic.put(id,row);
		GItemConfig.addGDic(gDic);
		return row;
	}

	/// <summary>Adds a screen's row (to the UI, game UI and hotfix UI tables) when the shipped data has none, and gives it to the screen (which took its row when it was made).</summary>
	public static void uiRow(UIBase ui,HUIConstDefine id,string name)
	{
		int rowID=(int)id;

		//another test may have reloaded the shipped configs since this screen was built
		if(ui.getUIConfig()!=null && HUIConfig.getH(rowID)!=null)
			return;

		if(HUIConfig.getH(rowID)==null)
		{
			HUIConfig row=new HUIConfig();
			row.id=rowID;
			row.name=name;
			row.packageName="";
			row.functionIDs=new int[0];
			IntObjectMap<UIConfig> dic=new IntObjectMap<UIConfig>();
			dic.put(rowID,row);
			UIConfig.addDic(dic);
			IntObjectMap<GUIConfig> gDic=new IntObjectMap<GUIConfig>();
			gDic.put(rowID,row);
			GUIConfig.addGDic(gDic);
			IntObjectMap<HUIConfig> hDic=new IntObjectMap<HUIConfig>();
			hDic.put(rowID,row);
			HUIConfig.addHDic(hDic);
		}

		ui.construct(rowID);
	}
}
