// The start: hosts the game client outside the Unity editor. It starts the game as the hot-update layer does
// (GameSetup with the HGameFactoryControl), then does the engine's part for a player: it reads the player's commands
// from standard input, one a line, runs the engine stand-in's frame loop for them, shows the screens and passes on
// taps. When the input ends it runs on until the game quits or the given number of frames has passed. Like Unity
// loading the level scene, it makes the level scene's root object (CardActive) while the game is in scene GAME.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Start
{
	private const float frameTime=1f/30f;

	/// <summary>
	/// The commands, one a line.
	/// </summary>
	public const string help="wait N: run N frames; click PATH: tap the active object whose path ends with PATH (one the event system's raycast reaches); type PATH TEXT: type TEXT into the input field whose path ends with PATH and end the edit; drag FROM TO: drag the active object whose path ends with FROM to where the one whose path ends with TO is shown; screens: the screens shown; look NAME: what a screen (or a scene root, cardScene) shows; quit";

	private static TextWriter _out;
	private static bool _fast;
	private static bool _started;
	private static bool _inHall;

	/// <summary>
	/// The level scene's root object, while the game is in scene GAME.
	/// </summary>
	private static GameObject _levelScene;

	/// <summary>
	/// The game's scene (SceneControl._scene) the level scene was loaded for: a level entered again from inside the level
	/// is a new scene GAME, and like Unity reloading a scene the old root goes and a new one comes.
	/// </summary>
	private static object _levelSceneOf;

	/// <summary>
	/// args[0]: frames to run in all (0 or none: until the game quits); args[1]: "fast" to run frames without waiting
	/// </summary>
	public static int Main(string[] args)
	{
		int frames=args.Length>0 ? int.Parse(args[0]) : 0;
		bool fast=args.Length>1 && args[1]=="fast";
		return run(Console.In,Console.Out,frames,fast);
	}

	/// <summary>
	/// Starts the game, carries out the commands of input, then runs on to frames (0: until the game quits). 0 when
	/// the game started.
	/// </summary>
	public static int run(TextReader input,TextWriter output,int frames,bool fast)
	{
		_out=output;
		_fast=fast;

		GameSetup.start(new HGameFactoryControl());

		string line;

		while(!Host.quitRequested && (line=input.ReadLine())!=null)
		{
			if(!command(line.Trim()))
				break;
		}

		while((frames<=0 || Time.frameCount<frames) && !Host.quitRequested)
		{
			frame();
		}

		if(!_started)
			_out.WriteLine("game not started after "+Time.frameCount+" frames");

		return _started ? 0 : 1;
	}

	/// <summary>
	/// One command; false for quit.
	/// </summary>
	public static bool command(string line)
	{
		if(line.Length==0)
			return true;

		string[] parts=line.Split(' ',2,StringSplitOptions.RemoveEmptyEntries);
		string arg=parts.Length>1 ? parts[1].Trim() : "";

		switch(parts[0])
		{
			case "wait":
			{
				int n;

				if(!int.TryParse(arg,out n))
					n=1;

				for(int i=0;i<n && !Host.quitRequested;++i)
				{
					frame();
				}
			}
				break;
			case "click":
			{
				click(arg);
			}
				break;
			case "type":
			{
				string[] pathText=arg.Split(' ',2);
				type(pathText[0],pathText.Length>1 ? pathText[1] : "");
			}
				break;
			case "drag":
			{
				string[] fromTo=arg.Split(' ',2);
				drag(fromTo[0],fromTo.Length>1 ? fromTo[1].Trim() : "");
			}
				break;
			case "screens":
			{
				_out.WriteLine("screens: "+string.Join(" ",shownScreens()));
			}
				break;
			case "look":
			{
				look(arg);
			}
				break;
			case "quit":
			{
				//as a player's quit: the game quits and the engine runs no more frames
				Application.Quit();
				return false;
			}
			default:
			{
				_out.WriteLine("unknown command \""+parts[0]+"\"; "+help);
			}
				break;
		}

		return true;
	}

	/// <summary>
	/// One frame of the engine, then what the engine does beside the game: the level scene loaded or unloaded.
	/// </summary>
	private static void frame()
	{
		Host.runFrames(1,frameTime);

		if(!_started && GameC.main!=null && GameC.main.isGameStarted())
		{
			_started=true;
			RolePartData role=GameC.player.role.getPartData();
			_out.WriteLine("game started"+(GameC.main.isOfflineMode() ? " (offline)" : "")+" at frame "+Time.frameCount+": player "+role.playerID+" \""+role.name+"\" uid "+role.uid);
		}

		if(!_inHall && isInHall())
		{
			_inHall=true;
			_out.WriteLine("in the hall at frame "+Time.frameCount);
		}

		bool inGame=GameC.scene!=null && GameC.scene.isSceneID(SceneType.GAME,false);
		object scene=inGame ? typeof(SceneControl).GetField("_scene",BindingFlags.NonPublic | BindingFlags.Instance).GetValue(GameC.scene) : null;

		if(inGame && _levelScene==null)
		{
			//the scene's art is not here: its root loads as a blank placeholder, its parts made as the code finds them
			_levelScene=UnityEngine.Object.Instantiate(Resources.Load<GameObject>("scene/cardScene"));
			_levelScene.name="cardScene";
			_levelScene.AddComponent<CardActive>();
			_levelSceneOf=scene;
			//the scene's camera for the cards (CardCamera), which the code finds by name
			new GameObject("CardCamera").AddComponent<Camera>().transform.SetParent(_levelScene.transform);
		}
		else if((!inGame || scene!=_levelSceneOf) && _levelScene!=null)
		{
			UnityEngine.Object.Destroy(_levelScene);
			_levelScene=null;
		}

		if(!_fast)
			Thread.Sleep((int)(frameTime*1000));
	}

	/// <summary>
	/// In the hall: the scene HALL entered (no switch pending), the home in its hall state (BuildNewControl), the hall's
	/// screens (HSceneControl.EnterNormalHallContinue) shown: the main screen and the currency column, and the hall made:
	/// the loading screen gone and with it the mask over the hall (HPlayerUtilControl.HideWin).
	/// </summary>
	public static bool isInHall()
	{
		return GameC.scene!=null && GameC.scene.isSceneID(SceneType.HALL,false)
			&& Singleton<GameStateMachine>.Instance.CurrentState==GameState.Hall
			&& HGameUI.gameOuter.isShow && HGameUI.commonColumn.isShow
			&& !HGameUI.loadScene.isShow && !HGameUI.windowMask.isShow;
	}

	/// <summary>
	/// The screens shown, by their names in HGameUI.
	/// </summary>
	public static List<string> shownScreens()
	{
		List<string> re=new List<string>();

		foreach(FieldInfo field in typeof(HGameUI).GetFields(BindingFlags.Public | BindingFlags.Static))
		{
			if(field.GetValue(null) is UILogicBase ui && ui.isShow)
				re.Add(field.Name);
		}

		return re;
	}

	/// <summary>
	/// The full hierarchy path of an object.
	/// </summary>
	private static string pathOf(Transform t)
	{
		string re=t.name;

		for(Transform p=t.parent;p!=null;p=p.parent)
		{
			//a blank export's holder (UIElementComponent.fillBlankExports) is left out of the path
			if(!p.name.EndsWith("_holder"))
				re=p.name+"/"+re;
		}

		return re;
	}

	/// <summary>
	/// The object that takes a tap on go: the first up its hierarchy with a pointer handler (null: none).
	/// </summary>
	private static GameObject tapHandler(GameObject go)
	{
		GameObject re=ExecuteEvents.GetEventHandler<IPointerClickHandler>(go);

		if(re==null)
			re=ExecuteEvents.GetEventHandler<IPointerDownHandler>(go);

		return re;
	}

	/// <summary>
	/// The active objects whose path ends with path and that pass match, in the order they are drawn: by the sorting
	/// order of their canvas (a screen's layer), then by the hierarchy. The last is on top.
	/// </summary>
	private static List<GameObject> find(string path,Func<GameObject,bool> match)
	{
		//the roots come in their sibling order
		List<Transform> roots=new List<Transform>();

		foreach(Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
		{
			if(t.parent==null)
				roots.Add(t);
		}

		List<GameObject> found=new List<GameObject>();

		foreach(Transform root in roots)
		{
			collect(root,path,match,found);
		}

		//a stable sort: the hierarchy order stays within one sorting order
		return found.Select((go,i)=>(go,i)).OrderBy(v=>sortingOrder(v.go.transform)).ThenBy(v=>v.i).Select(v=>v.go).ToList();
	}

	private static void collect(Transform t,string path,Func<GameObject,bool> match,List<GameObject> found)
	{
		if(!t.gameObject.activeInHierarchy)
			return;

		string full=pathOf(t);

		if((full==path || full.EndsWith("/"+path)) && match(t.gameObject))
			found.Add(t.gameObject);

		for(int i=0;i<t.childCount;++i)
		{
			collect(t.GetChild(i),path,match,found);
		}
	}

	/// <summary>
	/// The sorting order of the nearest canvas above t (0: none).
	/// </summary>
	private static int sortingOrder(Transform t)
	{
		Canvas canvas=canvasOf(t);
		return canvas!=null ? canvas.sortingOrder : 0;
	}

	/// <summary>
	/// The nearest enabled canvas at or above t (null: none), looked for without making one on a blank placeholder.
	/// </summary>
	private static Canvas canvasOf(Transform t)
	{
		for(;t!=null;t=t.parent)
		{
			foreach(Canvas canvas in t.GetComponents<Canvas>())
			{
				if(canvas.enabled)
					return canvas;
			}
		}

		return null;
	}

	/// <summary>
	/// The graphic a raycast hits on t: its Image, else its other graphic (a blank placeholder makes the label the code
	/// asks for on the object itself, where a prefab has it on a child); null: none.
	/// </summary>
	private static Graphic ownGraphic(Transform t)
	{
		Graphic[] graphics=t.GetComponents<Graphic>();
		return graphics.OfType<Image>().FirstOrDefault() ?? graphics.FirstOrDefault();
	}

	/// <summary>
	/// Whether a tap on go reaches it as the event system's raycast finds it. On a canvas the graphic raycaster hits an
	/// enabled graphic that is a raycast target, under no canvas group that blocks raycasts and let through by its
	/// raycast filters: go's own, or a child's that passes the tap on to the same handler. An object with no graphic
	/// is a blank placeholder whose art is missing: hit where no canvas group blocks. Off a canvas (the level's cards,
	/// the town) the physics raycaster's colliders are not modelled: hit.
	/// </summary>
	private static bool raycastHits(GameObject go)
	{
		if(canvasOf(go.transform)==null)
			return true;

		return ownGraphic(go.transform)==null ? passesFilters(go.transform) : hitsThrough(go.transform,tapHandler(go));
	}

	private static bool hitsThrough(Transform t,GameObject handler)
	{
		Graphic graphic=ownGraphic(t);

		if(graphic!=null && graphic.enabled && graphic.raycastTarget && passesFilters(t))
			return true;

		for(int i=0;i<t.childCount;++i)
		{
			Transform child=t.GetChild(i);

			if(child.gameObject.activeInHierarchy && tapHandler(child.gameObject)==handler && hitsThrough(child,handler))
				return true;
		}

		return false;
	}

	/// <summary>
	/// The raycast filters from t up, as Graphic.Raycast walks them: a canvas group that blocks no raycasts stops the hit
	/// (the groups above one that ignores its parents are not asked), a filter (an Image's alpha test) must let the
	/// point through; a canvas that overrides sorting ends the walk.
	/// </summary>
	private static bool passesFilters(Transform t)
	{
		Vector2 point=screenPosition(t);
		Canvas root=canvasOf(t);
		Camera camera=root!=null ? root.rootCanvas.worldCamera : null;
		bool groupsIgnored=false;

		for(;t!=null;t=t.parent)
		{
			bool overrides=false;

			foreach(Component c in t.GetComponents<Component>())
			{
				if(c is Canvas canvas && canvas.overrideSorting)
					overrides=true;

				if(c is CanvasGroup group)
				{
					if(!group.enabled || groupsIgnored)
						continue;

					groupsIgnored=group.ignoreParentGroups;

					if(!group.blocksRaycasts)
						return false;
				}
				else if(c is ICanvasRaycastFilter filter && !(c is Behaviour b && !b.enabled) && !filter.IsRaycastLocationValid(point,camera))
					return false;
			}

			if(overrides)
				break;
		}

		return true;
	}

	/// <summary>
	/// Taps the active object whose path ends with path and that the event system's raycast reaches: pointer down, up and
	/// click, sent as the event system sends them. Of several, the one drawn on top is tapped.
	/// </summary>
	private static void click(string path)
	{
		List<GameObject> found=find(path,go=>tapHandler(go)!=null && raycastHits(go));

		if(found.Count==0)
		{
			_out.WriteLine("nothing to tap at "+path);
			return;
		}

		GameObject go=found[found.Count-1];
		string tapped=pathOf(go.transform);
		PointerEventData data=new PointerEventData(EventSystem.current);
		data.position=go.transform.position;
		data.pressPosition=data.position;
		data.pointerCurrentRaycast=new RaycastResult{gameObject=go,screenPosition=data.position};
		data.pointerPressRaycast=data.pointerCurrentRaycast;
		data.rawPointerPress=go;
		data.eligibleForClick=true;
		data.clickCount=1;
		data.clickTime=Time.unscaledTime;

		GameObject pressed=ExecuteEvents.ExecuteHierarchy(go,data,ExecuteEvents.pointerDownHandler);

		if(pressed==null)
			pressed=ExecuteEvents.GetEventHandler<IPointerClickHandler>(go);

		data.pointerPress=pressed;
		ExecuteEvents.Execute(pressed,data,ExecuteEvents.pointerUpHandler);

		if(pressed!=null && ExecuteEvents.GetEventHandler<IPointerClickHandler>(go)==pressed)
			ExecuteEvents.Execute(pressed,data,ExecuteEvents.pointerClickHandler);

		_out.WriteLine("tapped "+tapped+(found.Count>1 ? " (the top one of "+found.Count+" that end so)" : ""));
	}

	/// <summary>
	/// Where t is shown on the screen: through the camera of its canvas (a canvas on the screen without one: where it is).
	/// </summary>
	private static Vector2 screenPosition(Transform t)
	{
		Canvas canvas=t.GetComponentInParent<Canvas>();
		Camera camera=canvas!=null ? canvas.rootCanvas.worldCamera : null;
		return camera!=null ? (Vector2)camera.WorldToScreenPoint(t.position) : (Vector2)t.position;
	}

	/// <summary>
	/// Drags the active object whose path ends with from (of several, the one on top) to where the one whose path ends
	/// with to is shown, as the event system and the pointer do it: the button pressed at from, the drag begun there,
	/// moved to to over a frame, the button released and the drag ended there.
	/// </summary>
	private static void drag(string from,string to)
	{
		List<GameObject> found=find(from,go=>ExecuteEvents.GetEventHandler<IBeginDragHandler>(go)!=null);
		List<GameObject> target=find(to,go=>true);

		if(found.Count==0 || target.Count==0)
		{
			_out.WriteLine("nothing to drag at "+from+" or no "+to);
			return;
		}

		GameObject go=found[found.Count-1];
		GameObject dragged=ExecuteEvents.GetEventHandler<IBeginDragHandler>(go);
		PointerEventData data=new PointerEventData(EventSystem.current);
		data.position=screenPosition(go.transform);
		data.pressPosition=data.position;
		data.pointerCurrentRaycast=new RaycastResult{gameObject=go,screenPosition=data.position};
		data.pointerPressRaycast=data.pointerCurrentRaycast;
		//the camera of the canvas pressed, as its raycaster gives it to the handlers
		data.pressEventCamera=go.GetComponentInParent<Canvas>()?.rootCanvas.worldCamera;
		Input.mousePosition=data.position;
		Host.setKey(KeyCode.Mouse0,true);
		frame();
		data.pointerDrag=dragged;
		data.dragging=true;
		ExecuteEvents.Execute(dragged,data,ExecuteEvents.beginDragHandler);
		Vector2 end=screenPosition(target[target.Count-1].transform);
		data.delta=end-data.position;
		data.position=end;
		Input.mousePosition=end;
		ExecuteEvents.Execute(dragged,data,ExecuteEvents.dragHandler);
		frame();
		Host.setKey(KeyCode.Mouse0,false);
		frame();
		data.dragging=false;
		ExecuteEvents.Execute(dragged,data,ExecuteEvents.endDragHandler);
		_out.WriteLine("dragged "+pathOf(dragged.transform)+" to "+pathOf(target[target.Count-1].transform));
	}

	/// <summary>
	/// Types text into the active input field whose path ends with path, as a player would: the field tapped (focused),
	/// the text entered (each character through its validation), the edit ended.
	/// </summary>
	private static void type(string path,string text)
	{
		List<GameObject> found=find(path,go=>go.GetComponent<InputField>()!=null);
		InputField field=found.Count>0 ? found[found.Count-1].GetComponent<InputField>() : null;

		if(field==null)
		{
			_out.WriteLine("no input field at "+path);
			return;
		}

		click(pathOf(field.transform));
		field.text=text;
		field.DeactivateInputField();
		_out.WriteLine("typed \""+field.text+"\" into "+pathOf(field.transform));
	}

	/// <summary>
	/// Prints the active objects of a screen (its name in HGameUI) or of a root object that can be tapped (that the
	/// event system's raycast reaches; "off" where a button is not interactable), hold a text or show an image, with
	/// the text and the sprite's name.
	/// </summary>
	private static void look(string name)
	{
		GameObject root=null;
		FieldInfo field=typeof(HGameUI).GetField(name,BindingFlags.Public | BindingFlags.Static);

		if(field!=null && field.GetValue(null) is UILogicBase ui)
		{
			if(!ui.isShow)
			{
				_out.WriteLine(name+" is not shown");
				return;
			}

			root=ui.gameObject;
		}
		else
		{
			foreach(Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
			{
				if(t.parent==null && t.name==name)
					root=t.gameObject;
			}
		}

		if(root==null)
		{
			_out.WriteLine("no screen or scene named "+name+"; screens: "+string.Join(" ",shownScreens()));
			return;
		}

		_out.WriteLine(pathOf(root.transform)+":");
		lookAt(root.transform);
	}

	private static void lookAt(Transform t)
	{
		if(!t.gameObject.activeInHierarchy)
			return;

		StringBuilder sb=new StringBuilder();
		bool hit=tapHandler(t.gameObject)==t.gameObject && raycastHits(t.gameObject);

		foreach(Component c in t.GetComponents<Component>())
		{
			if(c is Behaviour b && !b.enabled)
				continue;

			if(c is Selectable s && hit)
				sb.Append(s.IsInteractable() ? " [tap]" : " [tap, off]");
			else if((c is IPointerClickHandler || c is IPointerDownHandler) && hit && !(c is Selectable))
				sb.Append(" [tap]");

			if(c is Text text)
				sb.Append(" text=\""+text.text+"\"");
			else if(c is TMPro.TextMeshProUGUI tmp)
				sb.Append(" text=\""+tmp.text+"\"");
			else if(c is Image image && image.sprite!=null)
				sb.Append(" image="+image.sprite.name);
			else if(c is SpriteRenderer sprite && sprite.sprite!=null)
				sb.Append(" image="+sprite.sprite.name);
			else if(c is RawImage raw && raw.texture!=null)
				sb.Append(" image="+raw.texture.name);
		}

		if(sb.Length>0)
			_out.WriteLine("  "+pathOf(t)+sb);

		for(int i=0;i<t.childCount;++i)
		{
			lookAt(t.GetChild(i));
		}
	}
}
