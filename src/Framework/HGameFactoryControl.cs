/*
 * Factory for the hotfix layer: each create method returns a new H-prefixed implementation, and
 * several of them also store it in the matching HGameC field so later code can reach the concrete
 * type. createHotfixControls builds controls that exist only in the hotfix layer, copies
 * playerUtil and tutorial into GGameC as well, and calls Init/init on those that need it.
 */
using ShineEngine;
using hotfix;
using TriPeaks.Controller;

/// <summary>
/// 热更层工厂:创建H类并同时填好HGameC的各句柄
/// </summary>
public class HGameFactoryControl:GameFactoryControl
{
	public override GConfigControl createConfigControl()
	{
		return new HConfigControl();
	}

	public override ConfigReadData createConfigReadData()
	{
		return new HConfigReadData();
	}

	public override GameMainControl createGameMainControl()
	{
		// The assignment expression yields the new object, so HGameC.main and the returned
		// GameMainControl are the same instance.
		return HGameC.main=new HGameMainControl();
	}

	public override Player createPlayer()
	{
		return HGameC.player=new HPlayer();
	}

	public override GameUIControl createGameUIControl()
	{
		return HGameC.ui=new HGameUIControl();
	}

	public override SceneControl createSceneControl()
	{
		return HGameC.scene=new HSceneControl();
	}

	public override PlayerSaveControl createPlayerSaveControl()
	{
		return HGameC.playerSave=new HPlayerSaveControl();
	}

	public override ClientPlayerLocalCacheData createClientPlayerLocalCacheData()
	{
		return new HClientPlayerLocalCacheData();
	}

	public override RedPointControl createRedPointControl()
	{
		return HGameC.redPoint=new HRedPointControl();
	}

	public override GameResourceInfoControl createGameResourceInfoControl()
	{
		return HGameC.resourceInfo=new HGameResourceInfoControl();
	}

	public override KeyboardControl createKeyboardControl()
	{
		return new HKeyboardControl();
	}

	public override GameServer createGameServer()
	{
		return new HGameServer();
	}

	public override InfoControl createInfoControl()
	{
		return new HInfoControl();
	}

	public override ClientGMControl createClientGMControl()
	{
		return HGameC.clientGm=new HClientGMControl();
	}

	public override PlayerVersionControl createPlayerVersionControl()
	{
		return new HPlayerVersionControl();
	}

	public override GameDataRegister createGameDataRegister()
	{
		return new HGameDataRegister();
	}

	/// <summary>
	/// 热更层自己的控制(教学管理取的是启动场景里的物体,启动时已在;牌局记录与恢复在玩家上听事件)
	/// </summary>
	public override void createHotfixControls()
	{
		HGameC.building=new BuildingControl();
		HGameC.card=new CardControl();
		// cardRecord and cardRestore are initialised right after they are created, unlike
		// building, card and checkConfig, which get no init call here.
		HGameC.cardRecord=new CardRecordControl();
		HGameC.cardRecord.Init();
		HGameC.cardRestore=new CardRestoreControl();
		HGameC.cardRestore.Init();
		HGameC.checkConfig=new HCheckConfigControl();

		HGameC.playerUtil=new HPlayerUtilControl();
		GGameC.playerUtil=HGameC.playerUtil;

		HGameC.tutorial=new HTutorialManager();
		// tutorial is published to GGameC before Init runs, so GGameC.tutorial is already set
		// while Init executes.
		GGameC.tutorial=HGameC.tutorial;
		HGameC.tutorial.Init();

		HGameC.purchase=new HPurchaseControl();
		HGameC.purchase.init();

		HGameC.loginController=new LoginController();
		HGameC.loginController.Init();
	}
}
