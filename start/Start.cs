// The start: hosts the game client outside the Unity editor. It starts the game as the hot-update layer does
// (GameSetup with the HGameFactoryControl) and then runs the engine stand-in's frame loop until the game quits
// or the given number of frames has passed.
using System;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Start
{
	/// <summary>
	/// args[0]: frames to run (0 or none: until the game quits); args[1]: "fast" to run frames without waiting
	/// </summary>
	public static int Main(string[] args)
	{
		int frames=args.Length>0 ? int.Parse(args[0]) : 0;
		bool fast=args.Length>1 && args[1]=="fast";
		const float frameTime=1f/30f;

		GameSetup.start(new HGameFactoryControl());

		bool started=false;
		bool pressedPlay=false;
		bool inHall=false;

		for(int i=0;(frames<=0 || i<frames) && !Host.quitRequested;++i)
		{
			Host.runFrames(1,frameTime);

			//the player presses Play on the login screen once it is up
			if(!pressedPlay && pressPlay())
			{
				pressedPlay=true;
				Console.WriteLine("pressed Play on the login screen at frame "+Time.frameCount);
			}

			if(!started && GameC.main!=null && GameC.main.isGameStarted())
			{
				started=true;
				RolePartData role=GameC.player.role.getPartData();
				Console.WriteLine("game started"+(GameC.main.isOfflineMode() ? " (offline)" : "")+" at frame "+Time.frameCount+": player "+role.playerID+" \""+role.name+"\" uid "+role.uid);
			}

			if(!inHall && isInHall())
			{
				inHall=true;
				Console.WriteLine("in the hall at frame "+Time.frameCount);
			}

			if(!fast)
				Thread.Sleep((int)(frameTime*1000));
		}

		if(!started)
			Console.WriteLine("game not started after "+Time.frameCount+" frames");
		else if(!inHall)
			Console.WriteLine("not in the hall after "+Time.frameCount+" frames");

		return inHall ? 0 : 1;
	}

	/// <summary>
	/// Clicks the login screen's play button when the screen is shown and the button is up; false otherwise.
	/// </summary>
	private static bool pressPlay()
	{
		if(HGameUI.login==null || !HGameUI.login.isShow || HGameUI.login.gameObject==null)
			return false;

		Transform button=HGameUI.login.gameObject.transform.Find("bottom_Button");

		if(button==null || !button.gameObject.activeInHierarchy)
			return false;

		return ExecuteEvents.Execute(button.gameObject,new PointerEventData(EventSystem.current),ExecuteEvents.pointerClickHandler);
	}

	/// <summary>
	/// In the hall: the scene HALL entered (no switch pending), the home in its hall state (BuildNewControl), the hall's
	/// screens (HSceneControl.EnterNormalHallContinue) shown: the main screen and the currency column, and the hall made:
	/// the loading screen gone and with it the mask over the hall (HPlayerUtilControl.HideWin).
	/// </summary>
	private static bool isInHall()
	{
		return GameC.scene!=null && GameC.scene.isSceneID(SceneType.HALL,false)
			&& Singleton<GameStateMachine>.Instance.CurrentState==GameState.Hall
			&& HGameUI.gameOuter.isShow && HGameUI.commonColumn.isShow
			&& !HGameUI.loadScene.isShow && !HGameUI.windowMask.isShow;
	}
}
