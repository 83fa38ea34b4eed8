/*
 * Runs a story-dialogue overlay that plays a sequence of dialogue nodes, looked up by dialog ID
 * and a 1-based node index. NPC portraits, either Spine skeletons or plain images, slide in from
 * the left and right, and each line's text is typed out; screen clicks advance the story.
 * showDialog queues an ID with its end action and opens the UI. onEnter takes the head of the
 * queue, plays the black-bar intro and then calls EntryDialog, which preloads every NPC of the
 * dialog and shows node 1. Each later click runs showNextDialog, then RunDialog, then
 * RushShowText, then RushText. When no node is left, CloseAniPlay leads to NoviceEnd and Close,
 * which may fly tip icons away before CloseTips hides the UI, pops the queue and runs the end
 * action.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Framework.Tools;
using Hotfix;
using ShineEngine;
using Spine.Unity;
using Tripeaks.Utils;
using UnityEngine;
using UnityEngine.UI;

public class HNoviceUI:HGameUIBase
{
	/// <summary>
	/// Read once, when this UI instance is built; PlayTipsAnim uses it to check whether a tip's
	/// prerequisite tasks are complete.
	/// </summary>
	public HPlayer hme=HGameC.player;
	
	/// <summary>
	/// Works as a queue alongside _endActionList: index 0 is the dialog being shown, onEnter reads
	/// it and CloseTips removes it from both lists.
	/// </summary>
	private List<int> _dialogIDList=new List<int>();
	/// <summary>
	/// Dialog currently playing; together with _dialogIndex it is the key passed to
	/// GDialogConfig.getG.
	/// </summary>
	private int _dialogID=-1;
	private List<Action> _endActionList=new List<Action>();
	/// <summary>
	/// Index of the node on screen. onEnter resets it to 0 and EntryDialog increments it before the
	/// first lookup, so node numbering starts at 1.
	/// </summary>
	private int _dialogIndex;
	private Action _endAction;
	/// <summary>
	/// When false, onEnter lowers the alpha of the modelDialogBackground image to 0.1 instead of
	/// leaving it as authored.
	/// </summary>
	private bool _isShowBg;

	//屏幕外,第一个出来
	private int leftOutPosX=-500;
	//屏幕内
	private int leftInPosX=380;
	/// <summary>
	/// In-position of the left group on ordinary screens; init picks leftInPosX instead when
	/// MatchUtil.IsIphoneX() is true.
	/// </summary>
	private int leftInPos=260;

	/// <summary>
	/// Out-position of the right group; Fly also uses it as the X target for a flying tip's
	/// background.
	/// </summary>
	private int rightOutPosX=500;

	/// <summary>
	/// In-position of the right group on IphoneX screens; rightInPos below is used on all other
	/// screens.
	/// </summary>
	private int rightInPosX=-330;
	private int rightInPos=-260;

	/// <summary>
	/// Applied to the skip button in onEnter and again 300 ms after each line starts in
	/// RushShowText.
	/// </summary>
	private bool _isShowSkip=true;

	
	private UIModel_noviceUI _model;
	
	/// <summary>
	/// Spacing between tip roots: ShowAllTips places each new tip at offestPos times the number
	/// already created, so the third tip sits at (880, 0).
	/// </summary>
	private Vector3 offestPos=new Vector3(440,0);
	/// <summary>
	/// Animator on the bottom bar; BorderAniPlay plays novice_left or novice_right on it.
	/// </summary>
	private Animator bottomAnim;
	protected override UIModel createModel()
	{
		return _model=new UIModel_noviceUI();
	}
	
	
	/// <summary>
	/// Node whose text is currently shown. The click handler advances only while it is non-null,
	/// and RunDialog compares the next node against it before replacing it.
	/// </summary>
	private GDialogConfig dialogConfig;
	
	/// <summary>
	/// True from RushShowText until the typewriter tween in RushText completes; clicks are ignored
	/// meanwhile so a line cannot be skipped halfway.
	/// </summary>
	private bool isTextPlaying=false;

	private Color configColor=new Color(0,0,0,0.3f); 

	private float midWith=1750;
	private float otherWith=1750;

	/// <summary>
	/// IDs of tip flights still running: task tips add their _animators index and arc tips add
	/// their frame ID. When the set becomes empty, every tip object is destroyed and CloseTips
	/// runs.
	/// </summary>
	private List<int> timeId=new List<int>();

	/// <summary>
	/// Resource IDs of image portraits collected by EntryDialog; PlayPic loads this same set again
	/// before it swaps images.
	/// </summary>
	private IntSet picSet=new IntSet();

	/// <summary>
	/// Set when a clicked node has a mailPath and cleared in PlayCallBack; while it is set, clicks
	/// are ignored.
	/// </summary>
	private bool isMailShowing=false;

	/// <summary>
	/// NPCs on the left that have an image path, in order of first appearance; entry i pairs with
	/// dConfigLeftList[i], and only the first two get a slot.
	/// </summary>
	private List<int> leftNpcList=new List<int>();
	private List<int> rightNpcList=new List<int>();
	
	/// <summary>
	/// The first node met for each NPC in leftNpcList, kept so its image path and rotation can be
	/// read after loading.
	/// </summary>
	private List<GDialogConfig> dConfigLeftList= new List<GDialogConfig>();
	private List<GDialogConfig> dConfigRightList= new List<GDialogConfig>();

	/// <summary>
	/// Set by RunDialog while a group slides in and cleared when it arrives, so a click cannot
	/// start the next line mid-move.
	/// </summary>
	public bool isWaitLoad=false;

	/// <summary>
	/// Timeout IDs scheduled by ShowAllTips; each timeout removes one entry when it fires, and
	/// onExit cancels whatever is left.
	/// </summary>
	private Queue<int> showTipsIndexArray=new Queue<int>();

	/// <summary>
	/// True while ShowAllTips is still creating tip objects; the click handler ignores clicks until
	/// the last one exists.
	/// </summary>
	public bool isWaitTips=false;

	/// <summary>
	/// Interval ID from Close that launches one tip every 100 ms; -1 or 0 means no interval is set.
	/// </summary>
	private int timeTag=-1;
	private int timeOutTag=-1;


	/// <summary>
	/// Opening and closing markers of the rich-text tags that RushText searches for, so each tagged
	/// run is revealed as a whole.
	/// </summary>
	private string color_prefix="<color";
	private string color_endfix="</color>";

	private string size_prefix="<size";
	private string size_endfix="</size>";
	
	/// <summary>
	/// The enter animation starts the top bar at _openStartTopY and the bottom bar at
	/// _openStartBottomY, moving both to 0. The exit animation sends the top bar back to
	/// _openStartTopY and the bottom bar to _closeEndBottomY.
	/// </summary>
	private float _borderOutY=-400;
	private float _borderInnerY=-400;
	
	private float _openStartTopY=132;
	private float _openStartBottomY=-234;
	/// <summary>
	/// Makes NoviceEnd run Close only once per dialog; showDialog and onEnter reset it.
	/// </summary>
	private bool isClickClose=false;
	
	private float _closeEndBottomY=-420;
	
	/// <summary>
	/// Wires the click and skip handlers, builds the left, right and middle NpcGroups from model
	/// parts, and stores the canvases' base sort orders.
	/// </summary>
	protected override void init()
	{
		base.init();
		
		bottomAnim = _model.bottom.gameObject.GetComponent<Animator>();
		// Checks run in order: each busy flag (typing, mail, loading, NPC action, tips) swallows
		// the click; only then is the tip interval cleared and the story advanced.
		_model.getPointer().onClick=(()=>
		{
			if(isTextPlaying)
			{
				return;
			}

			if(isMailShowing)
			{
				return;
			}

			if (isWaitLoad)
			{
				return;
			}

			if (npcActionNumber > 0)
			{
				return;
			}

			if (isWaitTips)
			{
				return;
			}
			clearTimeTag();
			if(dialogConfig!=null)
			{
				// A node with a mail animation hides the bar and both portraits first.
				// PlayMailAnimation starts only when the right group has finished moving out, and
				// PlayCallBack resumes the dialog afterwards.
				if(!dialogConfig.mailPath.IsEmpty())
				{
					isMailShowing = true;
					//先播放邮箱动画
					_model.bottom_border.setActive(false);
					_model.ButtonSkipRoot.setActive(false);
					npcAnimLeft.MoveOut();
					npcAnimRight.MoveOut(PlayMailAnimation);
				}
				else
				{
					showNextDialog();
				}
			}
		});
		
		_model.bottom_border_Button_skip.click=OnClickSkip;

		npcAnimLeft = new NpcGroup();
		npcAnimRight = new NpcGroup();
		npcAnimMiddle = new NpcGroup();
		
		npcAnimLeft.moveTrans = _model.bottom_npcl.transform;
		npcAnimLeft.skel1 = _model.bottom_npcl1.gameObject.GetComponent<SkeletonAnimation>();
		npcAnimLeft.skel2 = _model.bottom_npcl2.gameObject.GetComponent<SkeletonAnimation>();
		npcAnimLeft.npcTrans = _model.npcl_object.transform;
		npcAnimLeft.image1 = _model.npcl_image1.imageLoader;
		npcAnimLeft.image2 = _model.npcl_image2.imageLoader;

		// The in-position depends on the screen type, using leftInPosX or leftInPos.
		npcAnimLeft.inPos = MatchUtil.IsIphoneX()?leftInPosX:leftInPos;
		npcAnimLeft.outPos = leftOutPosX;

		npcAnimLeft.bgTrans = _model.leftBg.transform;
		npcAnimLeft.bgLoader = _model.leftBgImage.imageLoader;
		npcAnimLeft.bgSpine = _model.leftBgSpine.skeletonGraphicLoader;
		// The background slides horizontally against the Image width: with a 600-wide background
		// and a 1920-wide Image, in = (600-1920)/2 = -660 and out = (-600-1920)/2 = -1260, so out
		// is exactly one background width further left.
		npcAnimLeft.bgInPos = (_model.leftBg.transform.rect.width - _model.Image.image.rectTransform.rect.width ) * 0.5f;
		npcAnimLeft.bgOutPos = (-_model.leftBg.transform.rect.width - _model.Image.image.rectTransform.rect.width ) * 0.5f;
		npcAnimLeft.RootCanvasGroup = _model.leftBg.gameObject.GetComponent<CanvasGroup>();

		npcAnimRight.moveTrans = _model.bottom_npcr.transform;
		npcAnimRight.skel1 = _model.bottom_npcr1.gameObject.GetComponent<SkeletonAnimation>();
		npcAnimRight.skel2 = _model.bottom_npcr2.gameObject.GetComponent<SkeletonAnimation>();
		npcAnimRight.npcTrans = _model.npcr_object.transform;
		npcAnimRight.image1 = _model.npcr_image1.imageLoader;
		npcAnimRight.image2 = _model.npcr_image2.imageLoader;

		npcAnimRight.inPos = MatchUtil.IsIphoneX()?rightInPosX:rightInPos;
		npcAnimRight.outPos = rightOutPosX;

		npcAnimRight.bgTrans = _model.rightBg.transform;
		npcAnimRight.bgLoader = _model.rightBgImage.imageLoader;
		npcAnimRight.bgSpine = _model.rightBgSpine.skeletonGraphicLoader;
		// Mirror of the left side: with the same 600 and 1920, out = (600+1920)/2 = 1260 and in =
		// (-600+1920)/2 = 660.
		npcAnimRight.bgOutPos = (_model.rightBg.transform.rect.width + _model.Image.image.rectTransform.rect.width ) * 0.5f;
		npcAnimRight.bgInPos = (-_model.rightBg.transform.rect.width + _model.Image.image.rectTransform.rect.width ) * 0.5f;
		npcAnimRight.RootCanvasGroup = _model.rightBg.gameObject.GetComponent<CanvasGroup>();
		
		// The middle group only has background fields; it is used for SetBG, BgMoveOut and fades,
		// never for portraits.
		npcAnimMiddle.bgTrans = _model.middleBg.transform;
		npcAnimMiddle.bgLoader = _model.middleBgImage.imageLoader;
		npcAnimMiddle.bgSpine = _model.middleBgSpine.skeletonGraphicLoader;
		npcAnimMiddle.RootCanvasGroup = _model.middleBg.gameObject.GetComponent<CanvasGroup>();

		// Base sort orders are stored once so that onEnter can set them to base + 5 on every open
		// without adding up.
		_borderCanvas = _model.bottom_border.parent.gameObject.GetComponent<Canvas>();
		_mainCanvas = _model.transform.gameObject.GetComponent<Canvas>();
		_borderOrderSort = _borderCanvas.sortingOrder;
		_mainOrderSort = _mainCanvas.sortingOrder;
	}

	/// <summary>
	/// Looks ahead up to 10 nodes: if any is a stop node, skip does nothing. Otherwise it advances
	/// _dialogIndex up to 10 nodes, stopping at the end or at a node carrying tips (which sets
	/// hadTips and gives Close its longer delay), then closes. From node 3 of a 7-node dialog, both
	/// loops stop at the missing node 8.
	/// </summary>
	private void OnClickSkip()
	{
		//根据下一个节点是不是卡点，如果是卡点，则回退
		if (isWaitSelect) return;
		int dialogIndex = _dialogIndex;
		for(int i=0;i<10;i++)
		{
			dialogIndex+=1;
			GDialogConfig stopConfig = GDialogConfig.getG(_dialogID,dialogIndex);
			if (stopConfig == null) break;
			if (stopConfig.isCloseStop)
			{
				return;
			}
		}
		
		
		for (int i = 0; i < 10; i++)
		{
			_dialogIndex += 1;
			dialogConfig = GDialogConfig.getG(_dialogID, _dialogIndex);
			if (dialogConfig == null) break;
			// HasForceNpcAction returns false, so this branch does not run with the shown code.
			if (HasForceNpcAction(_dialogIndex))
			{
				_dialogIndex-=1;
				 showNextDialog();
				 return;
			}
			if (dialogConfig.tipsType.Length != 0)
			{
				hadTips = true;
				 break;
			}
		}

		// Touch stays off during the close. CloseAniPlay turns it back on once the right group is
		// out, and NoviceEnd then calls Close, which switches it off again until CloseTips.
		GGameC.touch.SetBuildingAndUITouchEnable(false);
		GamePlus.Analysis.EventTracker.Instance().Add("step", _dialogID+"").LogEvent("StoryDialogue_skip");
		GamePlus.Analysis.EventTracker.Instance().Add("step_id", _dialogID).LogEventThinkData("story_dialogue_skip");
		// Close reads this flag to let PlayTipsAnim run for a skipped dialog and to replay the
		// skipped dialog actions.
		isSkip = true;
		CloseAniPlay();
	}
	
	/// <summary>
	/// Interval tick set up in Close, every 100 ms: it plays sound 77 and launches tip number
	/// index, then stops the interval after the last tip.
	/// </summary>
	private void TimeCallBack(int delay)
	{
		GMainC.audio.playSoundByID(77,true);
		Fly(index);
		index++;
		if (index == _animators.Count)
		{
			clearTimeTag();
		}
	}

	/// <summary>
	/// Task tips rise 800 units in 0.5 s; every other tip follows a per-frame quadratic curve
	/// toward the outer UI's open button. The last flight to finish destroys all tip objects, turns
	/// touch back on and calls CloseTips.
	/// </summary>
	public void Fly(int indexid)
	{
		int id = indexid;
		if (_animators[id].isTaskTips)
		{
			timeId.Add(id);
			_animators[id].obj.transform.DOLocalMoveY(800, 0.5f).OnComplete(() =>
			{
				// Returns if dispose has replaced the list with null while the tween ran.
				if (_animators == null || _animators.Count  < id)
				{
					return;
				}
				_animators[id].obj.SetActive(false);
				timeId.Remove(id);
				if (timeId.Count == 0)
				{
					for (int j = 0; j < _animators.Count;j++)
					{
						UnityEngine.Object.DestroyImmediate(_animators[j].obj);
					}
					_animators.Clear();
					GGameC.touch.SetBuildingAndUITouchEnable(true);
					CloseTips();
				}
			});
			return;
		}

		
		float time = 0;
		int frameId = -1;
		// time grows by the frame's deltaTime; past 0.6 it is also multiplied by 1.01 on each
		// frame, so the icon speeds up as it nears the end.
		frameId = setFrame((x) =>
		{
			time+=Time.deltaTime;
			if (time > 0.6f)
			{
				//越靠近最终位置移动速度越快
				time*=1.01f;
			}

			if (time <=  1)
			{
				var child1 = _animators[id].obj.transform.Find("MidTip/root/Image_item");
				if (child1 != null)
				{
					// Quadratic Bezier from initPos through midPos to endPos: at time 0.5 the
					// position is 0.25·initPos + 0.5·midPos + 0.25·endPos, and at time 1 it equals
					// endPos.
					child1.localPosition = (1 -  time) * (1 - time) * initPos+ 2 * time * (1 - time) * midPos + time * time * endPos;
				}

				var child2 = _animators[id].obj.transform.Find("MidTip/root/bg");
				if (child2 != null)
				{
					// A new 1 s move toward rightOutPosX is started for the background on each
					// frame while time is at most 1.
					child2.transform.DOLocalMoveX(rightOutPosX, 1);
				}
			}
			else
			{
				if (_animators == null || _animators.Count  < id)
				{
					return;
				}
				// After time passes 1 the icon is hidden, its frame callback is removed and the
				// outer UI plays its open animation for the group.
				_animators[id].obj.SetActive(false);
				clearFrame(frameId);
				timeId.Remove(frameId);
				HGameUI.gameOuter.PlayOpenAnim(Tripeaks.Utils.bean.DayliFlyType.Group);
				if (timeId.Count == 0)
				{
					for (int j = 0; j < _animators.Count;j++)
					{
						UnityEngine.Object.DestroyImmediate(_animators[j].obj);
					}
					_animators.Clear();
					HGameUI.gameOuter.ShowFunctionGroupOpen();
					GGameC.touch.SetBuildingAndUITouchEnable(true);
					CloseTips();
				}
			}
		});
		// The frame ID is recorded so the last flight to finish can tell that none remain.
		timeId.Add(frameId);
	}
	
	/// <summary>
	/// Dispatches the tip animation, fades the Image out, and then waits 1200 ms if tips exist or
	/// 100 ms otherwise. It then either plans the flight path and starts the 100 ms launch
	/// interval, or closes at once when there are no tip objects.
	/// </summary>
	public void Close()
	{
		PlayTipsAnim();
		GGameC.touch.SetBuildingAndUITouchEnable(false);
		_model.Image.image.DOFade(0, 0.5f);
		// The delay is fixed when setTimeOut is called, after PlayTipsAnim has set hadTips.
		setTimeOut(()=>
		{
			if(_animators!=null && _animators.Count > 0)
			{
				// Flight points come from the first tip and are shared by all tips. endPos is the
				// open button converted into the icon's local space plus (100, 650). midPos lies
				// 500 to the left and 600 above the middle height: with initPos.y = 0 and endPos.y
				// = 800, midPos.y = 400 + 600 = 1000.
				initPos = _animators[0].obj.transform.Find("MidTip/root/Image_item").localPosition;
				Vector3 endOpen = HGameUI.gameOuter.GetOpenBtnWorldPos();
				Vector3 v1 = _animators[0].obj.transform.Find("MidTip/root/Image_item").InverseTransformPoint(endOpen);
				endPos = v1 + new Vector3(100, 650);
				midPos = new Vector3(_animators[0].obj.transform.localPosition.x - 500, (initPos.y + endPos.y) * 0.5f + 600 );
				index = 0;
				timeId.Clear();
				clearTimeTag();
				timeTag = setInterval(TimeCallBack,100);
			}
			else
			{
				CloseTips();
			}
			hadTips = false;
			if (isSkip)
			{
				isSkip = false;
				//需要检查跳过的剧情里面有没有设置剧情行为，如果有要执行一遍
				Singleton<BuildingTaskActionController>.Instance.SkinDialogAction();
			}
		},hadTips?1200:100);
	}

	//当小图标飞完后，再把大图标关闭
	private void CloseTips()
	{
		// Hides the UI, drops the head entry of both queues and calls the stored end action once,
		// clearing it so it cannot run twice.
		GGameC.touch.SetBuildingAndUITouchEnable(true);
		base.hide();
		if (_endActionList != null && _endActionList.Count > 0)
		{
			
			_endActionList.RemoveAt(0);
		}

		if (_dialogIDList != null && _dialogIDList.Count > 0)
		{

			
			_dialogIDList.RemoveAt(0);
		}
		
		if(_endAction!=null)
		{
			_endAction();
			
			_endAction=null;
		}
	}

	/** 显示指引 等待时触发wait */
	public void showDialog(int id,Action endAction=null,Action<int> wait=null,bool showbg = true,bool showSkip = true,bool isInStack = true)
	{
		// When the UI is already waiting at a stop node, the pending end action is called and the
		// new dialog takes its place with index 0, so the next click shows node 1 of the new
		// dialog.
		if(isWaitSelect && base.isShow)
		{
			if(_endAction!=null)
			{
				_endAction();
			}

			_dialogIndex = 0;
			_dialogID = id;
			waitAction = wait;
			_endAction = endAction;
			isClickClose = false;
		}


		isWaitSelect = false;
		
		// Any other call made while the UI is shown is dropped rather than queued.
		if(base.isShow)
			return;
		
		_dialogIDList.Add(id);

		_endActionList.Add(endAction);

		_isShowBg = showbg;
		_isShowSkip = showSkip;
		
		waitAction = wait;

		isClickClose = false;
		// Open is used when isInStack is true and show otherwise; both lead to onEnter.
		if (isInStack)
		{
			Open();
		}
		else
		{
			show();
		}

		GamePlus.Analysis.EventTracker.Instance().Add("step", _dialogID+"").LogEvent("StoryDialogue");
		GamePlus.Analysis.EventTracker.Instance().Add("step_id", id).LogEventThinkData("story_dialogue");
	}
	/// <summary>
	/// Same as showDialog, except that the UI is opened through OpenWithPriority with the given
	/// priority.
	/// </summary>
	public void showDialogWithPriority(int id, int Priority,Action endAction, Action<int> wait = null,bool showbg = true, bool showSkip = true)
	{
		if (isWaitSelect && base.isShow)
		{
			if (_endAction != null)
			{
				_endAction();
			}

			_dialogIndex = 0;
			_dialogID = id;
			waitAction = wait;
			_endAction = endAction;
			isClickClose = false;
		}
		
		isWaitSelect = false;
		
		if (base.isShow)
			return;
		
		_dialogIDList.Add(id);
		
		_endActionList.Add(endAction);

		_isShowBg = showbg;
		_isShowSkip = showSkip;
		
		waitAction = wait;
		
		isClickClose = false;
	
		OpenWithPriority(false,Priority);
		GamePlus.Analysis.EventTracker.Instance().Add("step", _dialogID+"").LogEvent("StoryDialogue");
		GamePlus.Analysis.EventTracker.Instance().Add("step_id", id).LogEventThinkData("story_dialogue");
	}
	
	/// <summary>
	/// Takes the head of the queue, resets the text and animation state, and plays the black-bar
	/// intro, whose completion shows the bar and calls EntryDialog. With an empty queue it hides at
	/// once.
	/// </summary>
	protected override void onEnter()
	{
		base.onEnter();
		_dialogIndex=0;
		
		_model.bottom_border_Button_skip.setActive(_isShowSkip);

		if (_dialogIDList.Count == 0)
		{
			base.hide();
			return;
		}

		_dialogID = _dialogIDList[0];
		_endAction=_endActionList[0];
		isClickClose = false;
		Ctrl.localLog(StringUtils.format("剧情 dialogID is {0}",_dialogID));

		showTipsIndexArray.Clear();
		
		_model.bottom_border_Text_blue.setString("");
		// Line spacing is 1 when languageType is 1 and 0.95 otherwise.
		if(CommonSetting.languageType == 1)
		{
			_model.bottom_border_Text_blue.text.lineSpacing = 1;
		}
		else
		{
			_model.bottom_border_Text_blue.text.lineSpacing = 0.95f;
		}

		ResetAniState();
		BlackAniPlay(true,()=>
		{
			_model.bottom_border.gameObject.SetActive(true);
			_model.ButtonSkipRoot.setActive(true);
			EntryDialog();
		});

		if(!_isShowBg)
		{
			var modelBg = _model.transform.Find("modelDialogBackground");
			if(modelBg)
			{
				var modelBgImage = modelBg.GetComponent<Image>();
				modelBgImage.color=new Color(modelBgImage.color.r,modelBgImage.color.g,modelBgImage.color.b,0.1f);
			}
		}
		
		// Auto mode advances one line per second, and showNextDialog schedules the following step
		// itself.
		if (BaseSetting.useAutoMainTask)
		{
			setTimeOut(()=>
			{
				showNextDialog();
			},1000);
		}

		// Both canvases are raised above their stored base order by 5 while the dialog is open.
		_borderCanvas.sortingOrder = _borderOrderSort + 5;
		_mainCanvas.sortingOrder = _mainOrderSort + 5;
		// Image starts fully transparent and fades to alpha 0.2 over one second; Close fades it
		// back to 0.
		Color color = _model.Image.image.color;
		color.a = 0;
		_model.Image.image.color = color;
		_model.Image.image.DOFade(0.2f, 1);
		
	}

	/// <summary>
	/// Shows node 1. It runs that node's task action, then scans every following node to collect
	/// each side's distinct NPCs, split into image portraits and skeletons. It loads both sets,
	/// dims whoever is not speaking, slides the speaker's side in first and starts the text once
	/// the skeletons are ready.
	/// </summary>
	private void EntryDialog()
	{
		
		_dialogIndex+=1;
		dialogConfig=GDialogConfig.getG(_dialogID,_dialogIndex);

		//进来就结束了
		if(dialogConfig==null)
		{
			Close();
			Ctrl.log("刚进来就结束");
			return;
		}
		//进来就执行
		if(dialogConfig.taskActionId>0)
		{
			Singleton<BuildingTaskActionController>.Instance.Excute(dialogConfig.taskActionId);
		}
		//记录剧情内的剧情ID
		tempDialogIds =  Singleton<BuildingTaskActionController>.Instance.GetDialogIds();
		
		int diaRealNpc = GetRealNpc(dialogConfig.npcID);
		
		GGameNPCConfig gameNPCConfig = GGameNPCConfig.getG(diaRealNpc);
		if(gameNPCConfig != null && gameNPCConfig.charaterId > 0)
		{
			CharaterEntity characterEntity = Singleton<CharaterControl>.Instance.GetNpcEntityById(gameNPCConfig.charaterId);
			if (dialogConfig.rotateNpcId > 0 && characterEntity != null)
			{
				characterEntity.HeadRotateNpc(dialogConfig.rotateNpcId);
			}
			if (characterEntity != null)
			{
				HBuildSpeakUI.Open(gameNPCConfig.charaterId, 0);
			}
		}
		
		_model.bottom_border.setActive(false);
		_model.ButtonSkipRoot.setActive(false);
		_model.bottom_border_Button_skip.setTextString(GTextEnum.Click_skip);
		//第一个剧情是什么
		int dialogIndex = _dialogIndex;
		bool isDia = false;
		GDialogConfig tDialogConfig = null;

		// The middle background is hidden up front when node 1 has none.
		if (dialogConfig.bgSpriteBg.Length <= 0 && npcAnimMiddle.bgTrans.gameObject.activeSelf)
		{
			npcAnimMiddle.bgTrans.gameObject.SetActive(false);
		}
		
		/*指向同一npc的需要在NpcGroup中保证名次唯一
		 *NpcId指向一个人的修改npcId参数即可
		 */
		
		List<int> left = new List<int>();
		List<int> right = new List<int>();
		
		List<int> leftR = new List<int>();
		List<int> rightR = new List<int>();
		leftNpcList.Clear();
		rightNpcList.Clear();
		dConfigLeftList.Clear();
		dConfigRightList.Clear();
		// The scan stops at the first missing index, so nodes must be numbered without gaps for
		// later speakers to be preloaded.
		for (;  GDialogConfig.getG(_dialogID,dialogIndex) != null;dialogIndex++)
		{
			tDialogConfig = GDialogConfig.getG(_dialogID,dialogIndex);
			int tRealNpcID = GetRealNpc(tDialogConfig.npcID);
			if (tRealNpcID != 0)
			{
				// A node with its own image path makes that NPC an image portrait; otherwise the
				// NPC is a skeleton whose facing angle comes from GetRotition.
				if (!string.IsNullOrEmpty(tDialogConfig.path))
				{
					if (tDialogConfig.isLeft && !leftNpcList.Contains(tRealNpcID))
					{
						leftNpcList.Add(tRealNpcID);
						dConfigLeftList.Add(tDialogConfig);
					}
					else if(!tDialogConfig.isLeft && !rightNpcList.Contains(tRealNpcID))
					{
						rightNpcList.Add(tRealNpcID);
						dConfigRightList.Add(tDialogConfig);
					}
				} 
				else
				{
					if (tDialogConfig.isLeft && !left.Contains(tRealNpcID))
					{
						left.Add(tRealNpcID);
						leftR.Add(GetRotition(tRealNpcID,tDialogConfig.rotation,true));
					}

					if (!tDialogConfig.isLeft && !right.Contains(tRealNpcID))
					{
						right.Add(tRealNpcID);
						rightR.Add(GetRotition(tRealNpcID,tDialogConfig.rotation,false));
					}
				}

				// isDia becomes true once any node is spoken by someone other than node 1's
				// speaker, meaning both sides need to enter.
				if (tRealNpcID != diaRealNpc)
				{
					isDia = true;
				}
			}
		}

		// Only the first two NPCs per side get a slot (image1/image2), although every one is added
		// to the load set.
		if (leftNpcList.Count > 0)
		{
			npcAnimLeft.npcIdList = leftNpcList;
			npcAnimLeft.SetNpCImage();
			for (int i = 0;i < leftNpcList.Count; i++)
			{
				if (!string.IsNullOrEmpty(dConfigLeftList[i].path))
				{
					picSet.add(LoadControl.getResourceIDByName(dConfigLeftList[i].path));
				}
				else
				{
					picSet.add(LoadControl.getResourceIDByName(GGameNPCConfig.getG(leftNpcList[i]).path));
				}
			}
		}
		if (rightNpcList.Count > 0)
		{
			npcAnimRight.npcIdList = rightNpcList;
			npcAnimRight.SetNpCImage();
			for (int i = 0;i < rightNpcList.Count; i++)
			{
				if (!string.IsNullOrEmpty(dConfigRightList[i].path))
				{
					picSet.add(LoadControl.getResourceIDByName(dConfigRightList[i].path));
				}
				else
				{
					picSet.add(LoadControl.getResourceIDByName(GGameNPCConfig.getG(rightNpcList[i]).path));
				}
			}
		}
		if (leftNpcList.Count > 0 || rightNpcList.Count > 0)
		{
			// Sets the images or skeletons once loading completes, then slides the speaker's side
			// in and the other side after it.
			LoadControl.loadSet(picSet,()=>
			{
				if (leftNpcList.Count >= 1)
				{
					if (!string.IsNullOrEmpty(dConfigLeftList[0].path))
					{
						npcAnimLeft.image1.load(dConfigLeftList[0].path);
						npcAnimLeft.image1.GetComponent<Image>().SetNativeSize();
					}
					else if (!string.IsNullOrEmpty(GGameNPCConfig.getG(leftNpcList[0]).path))
					{
						npcAnimLeft.LoadComplete(npcAnimLeft.skel1,LoadControl.getResource(GGameNPCConfig.getG(leftNpcList[0]).path) as SkeletonDataAsset,leftNpcList[0]);
						npcAnimLeft.skel1.transform.localRotation = Quaternion.Euler(0,GetRotition(leftNpcList[0],dConfigLeftList[0].rotation,true),0);

						npcAnimLeft.SetTransActive(true);
					}
				}
				if (leftNpcList.Count >= 2)
				{
					if (!string.IsNullOrEmpty(dConfigLeftList[1].path))
					{
						npcAnimLeft.image2.load(dConfigLeftList[1].path);
						npcAnimLeft.image2.GetComponent<Image>().SetNativeSize();
					}
					else if (!string.IsNullOrEmpty(GGameNPCConfig.getG(leftNpcList[1]).path))
					{
						npcAnimLeft.LoadComplete(npcAnimLeft.skel2,LoadControl.getResource(GGameNPCConfig.getG(leftNpcList[1]).path) as SkeletonDataAsset,leftNpcList[1]);
						npcAnimLeft.skel2.transform.localRotation = Quaternion.Euler(0,GetRotition(leftNpcList[1],dConfigLeftList[1].rotation,true),0);
						npcAnimLeft.SetTransActive(true);
					}
				}
				if (rightNpcList.Count >= 1)
				{
					if (!string.IsNullOrEmpty(dConfigRightList[0].path))
					{
						npcAnimRight.image1.load(dConfigRightList[0].path);
						npcAnimRight.image1.GetComponent<Image>().SetNativeSize();
					}
					else if (!string.IsNullOrEmpty(GGameNPCConfig.getG(rightNpcList[0]).path))
					{
						npcAnimRight.LoadComplete(npcAnimRight.skel1,LoadControl.getResource(GGameNPCConfig.getG(rightNpcList[0]).path) as SkeletonDataAsset,rightNpcList[0]);
						npcAnimRight.skel1.transform.localRotation = Quaternion.Euler(0,GetRotition(rightNpcList[0],dConfigRightList[0].rotation,false),0);
						npcAnimRight.SetTransActive(true);
					}
				}
				if (rightNpcList.Count >= 2)
				{

					if (!string.IsNullOrEmpty(dConfigRightList[1].path))
					{
						npcAnimRight.image2.load(dConfigRightList[1].path);
						npcAnimRight.image2.GetComponent<Image>().SetNativeSize();
					}
					else if (!string.IsNullOrEmpty(GGameNPCConfig.getG(rightNpcList[1]).path))
					{
						npcAnimRight.LoadComplete(npcAnimRight.skel2,LoadControl.getResource(GGameNPCConfig.getG(rightNpcList[1]).path) as SkeletonDataAsset,rightNpcList[1]);
						npcAnimRight.skel2.transform.localRotation = Quaternion.Euler(0,GetRotition(rightNpcList[1],dConfigRightList[1].rotation,false),0);
						npcAnimRight.SetTransActive(true);
					}
				}

				if (isDia && dialogConfig.isLeft)
				{
					npcAnimLeft.MoveIn(()=>
					{
						npcAnimRight.MoveIn(null);
					});
				}
				else if(isDia)
				{
					npcAnimRight.MoveIn(()=>
					{
						npcAnimLeft.MoveIn(null);
					});
				}
				else if (dialogConfig.isLeft)
				{
					npcAnimLeft.MoveIn();
				}
				else
				{
					npcAnimRight.MoveIn();
				}
			});
		}
		
		// Skeleton assets go into a separate set so their completion callback can start the text.
		IntSet picSet1 = new IntSet();
		
		if(left.Count > 0)
		{
			npcAnimLeft.npcIdList = left;
			npcAnimLeft.npcRostList = leftR;
			npcAnimLeft.isOut = true;
			npcAnimLeft.SetNpCPos();
			for (int i = 0;i < left.Count; i++)
			{
				if (!string.IsNullOrEmpty(GGameNPCConfig.getG(left[i]).path))
				{
					picSet1.add(LoadControl.getResourceIDByName(GGameNPCConfig.getG(left[i]).path));
				}
			}
		}
		if(right.Count > 0)
		{
			npcAnimRight.npcIdList = right;
			npcAnimRight.npcRostList = rightR;
			npcAnimRight.isOut = true;
			npcAnimRight.SetNpCPos();
			for (int i = 0;i < right.Count; i++)
			{
				if (!string.IsNullOrEmpty(GGameNPCConfig.getG(right[i]).path))
				{
					picSet1.add(LoadControl.getResourceIDByName(GGameNPCConfig.getG(right[i]).path));
				}
			}
		}
		
		if(left.Count > 0 || right.Count > 0)
		{
			LoadControl.loadSet(picSet1,()=>
			{
				if (left.Count >= 1 && !string.IsNullOrEmpty(GGameNPCConfig.getG(left[0]).path))
				{
					npcAnimLeft.LoadComplete(npcAnimLeft.skel1,LoadControl.getResource(GGameNPCConfig.getG(left[0]).path) as SkeletonDataAsset,left[0]);
					npcAnimLeft.skel1.transform.localRotation = Quaternion.Euler(0,leftR[0],0);
				}
				if (left.Count >= 2 && !string.IsNullOrEmpty(GGameNPCConfig.getG(left[1]).path))
				{
					npcAnimLeft.LoadComplete(npcAnimLeft.skel2,LoadControl.getResource(GGameNPCConfig.getG(left[1]).path) as SkeletonDataAsset,left[1]);
					npcAnimLeft.skel2.transform.localRotation = Quaternion.Euler(0,leftR[1],0);
				}
				if (right.Count >= 1 && !string.IsNullOrEmpty(GGameNPCConfig.getG(right[0]).path))
				{
					npcAnimRight.LoadComplete(npcAnimRight.skel1,LoadControl.getResource(GGameNPCConfig.getG(right[0]).path) as SkeletonDataAsset,right[0]);
					npcAnimRight.skel1.transform.localRotation = Quaternion.Euler(0,rightR[0],0);
				}
				if (right.Count >= 2 && !string.IsNullOrEmpty(GGameNPCConfig.getG(right[1]).path))
				{
					npcAnimRight.LoadComplete(npcAnimRight.skel2,LoadControl.getResource(GGameNPCConfig.getG(right[1]).path) as SkeletonDataAsset,right[1]);
					npcAnimRight.skel2.transform.localRotation = Quaternion.Euler(0,rightR[1],0);
				}
				if (isDia)
				{
					if (dialogConfig.isLeft)
					{
						// The listening side is dimmed as a whole. On the speaker's side, the
						// other of two NPCs is dimmed; if neither matches the speaker, id stays 0,
						// GetAnim finds no skeleton and nothing is dimmed.
						npcAnimRight.ToDownAll();
						
						if (npcAnimLeft.npcIdList != null &&  npcAnimLeft.npcIdList.Count >= 2)
						{
							int id = 0;
							if (npcAnimLeft.npcIdList[0] == diaRealNpc)
							{
								id = npcAnimLeft.npcIdList[1];
							}
							else if (npcAnimLeft.npcIdList[1] == diaRealNpc)
							{
								id = npcAnimLeft.npcIdList[0];
							}
							npcAnimLeft.ToDownById(id,isLowLayer: true);
						}
						npcAnimLeft.MoveIn(()=>
						{
							npcAnimRight.MoveIn(null);
						});
					}
					else
					{
						npcAnimLeft.ToDownAll();
						if (npcAnimRight.npcIdList != null && npcAnimRight.npcIdList.Count >= 2)
						{
							int id = 0;
							if (npcAnimRight.npcIdList[0] == diaRealNpc)
							{
								id = npcAnimRight.npcIdList[1];
							}
							else if (npcAnimRight.npcIdList[1] == diaRealNpc)
							{
								id = npcAnimRight.npcIdList[0];
							}
							npcAnimRight.ToDownById(id,isLowLayer: true);
						}
						npcAnimRight.MoveIn(()=>
						{
							npcAnimLeft.MoveIn(null);
						});
					}
				}
				else if (dialogConfig.isLeft)
				{
					npcAnimLeft.MoveIn();
				}
				else
				{
					npcAnimRight.MoveIn();
				}
				// The text starts only after the skeletons have loaded and been placed.
				RushShowText();
				RushBG(dialogConfig);
			});
		}
		
		// Narration with no NPCs anywhere has nothing to load, so the text starts right away.
		if (left.Count == 0 && right.Count == 0 && diaRealNpc == 0)
		{
			RushShowText();
			RushBG(dialogConfig);
		}
	}

	/// <summary>
	/// Places the middle background 40 units in for a left speaker or -50 for a right one, then
	/// applies the node's background.
	/// </summary>
	void RushBG(GDialogConfig config)
	{
		if (config.isLeft)
		{
			npcAnimMiddle.bgInPos = 40;
		}
		else
		{
			npcAnimMiddle.bgInPos = -50;
		}
		npcAnimMiddle.SetBG(config.bgSpriteBg,config.isBgSpriteBgContinue);
	}
	
	/// <summary>
	/// Returns false for every index.
	/// </summary>
	bool HasForceNpcAction(int index)
	{
		return false;
	}
	
	/// <summary>
	/// Moves from the node at _dialogIndex (nodeD) to the next one (old). When the speaker changes
	/// or the dialog ends, the previous speaker's in-world bubble is interrupted. With no next node
	/// it closes; otherwise it applies the node's background, stop, clear-screen and task-action
	/// flags and hands the node to RunDialog.
	/// </summary>
	private void showNextDialog(bool skipNpcAction = false)
	{
		if (isWaitSelect)
		{
			return;
		}

		if (waitOption)
		{
			return;
		}
		
		VibrationControl.play( VibrationType.VibratePeek);
		var nodeD = GDialogConfig.getG(_dialogID,_dialogIndex);
		
		_dialogIndex+=1;
		
		var old = GDialogConfig.getG(_dialogID,_dialogIndex);
		
		if (BaseSetting.useAutoMainTask && old != null && dialogConfig != null && nodeD != null)
		{
			setTimeOut(()=>
			{
				showNextDialog();
			},1000);
		}

		if (nodeD != null)
		{
			// Grouped as (next exists and speaker changes) or (no next node).
			if (old != null && GetRealNpc(nodeD.npcID) != GetRealNpc(old.npcID) || old == null)
			{
				var gameConfigNpc = GGameNPCConfig.getG(GetRealNpc(nodeD.npcID));
				
				
				
				// dialogConfig still holds the outgoing node here; RunDialog replaces it later.
				if (gameConfigNpc != null && dialogConfig.rotateNpcId > 0)
				{
					var npc = Singleton<CharaterControl>.Instance.GetNpcEntityById(gameConfigNpc.charaterId);
					if (npc != null)
					{
						npc.HeadRotateNpc(dialogConfig.rotateNpcId);
					}
				}
				
				
				if (gameConfigNpc != null && gameConfigNpc.charaterId > 0)
				{
					HGameUI.buildSpeak.Interrput(gameConfigNpc.charaterId);
					
				}
			}
		}

		if(old==null)
		{
			CloseAniPlay();
			return;
		}
		else
		{
			RushBG(old);
		}

		npcActionNumber = 0;
		// A stop node pauses advancing and reports the new index to waitAction; with no waitAction
		// set, the pause is cancelled at once.
		if (old.isCloseStop)
		{
			isWaitSelect = true;
			if(waitAction!=null)
			{
				waitAction(_dialogIndex);
			}
			else
			{
				isWaitSelect = false;
			}
		}

		if (old.isClearScreen == 1)
		{
			npcAnimLeft.MoveOut();
			npcAnimRight.MoveOut();
			_model.bottom_border.setActive(false);
			_model.ButtonSkipRoot.setActive(false);
		}
		
		if(old.taskActionId>0)
		{
			Singleton<BuildingTaskActionController>.Instance.Excute(old.taskActionId);
		}


		var gameConfig = GGameNPCConfig.getG(GetRealNpc(old.npcID));
		if(gameConfig!=null && gameConfig.charaterId > 0 )
		{
			CharaterEntity characterEntity = Singleton<CharaterControl>.Instance.GetNpcEntityById(gameConfig.charaterId);
			if (characterEntity != null)
			{
				HBuildSpeakUI.Open(gameConfig.charaterId,0);
			}
		}

		RunDialog(old);
	}

	/// <summary>
	/// Chooses the portrait transition. Narration slides both sides out. A speaker after narration
	/// slides their side in and starts the text on arrival. A new speaker dims the previous one and
	/// either slides a side that is out back in, or just highlights the next speaker when it is
	/// already in. The same speaker on the same side only has the text retyped.
	/// </summary>
	void RunDialog(GDialogConfig nextDia)
	{
		if (nextDia.npcID == 0)
		{
			dialogConfig = nextDia;
			npcAnimRight.MoveOut();
			npcAnimLeft.MoveOut();
			RushText();
			RushShowText();
			return;
		}
		else if (dialogConfig.npcID == 0)
		{
			if (nextDia.isLeft)
			{
				dialogConfig = nextDia;
				npcAnimLeft.MoveIn(nextDia,()=>
				{
					RushShowText();
					isWaitLoad = false;
				});
				npcAnimLeft.ToUp(nextDia);
			}
			else
			{
				dialogConfig = nextDia;
				npcAnimRight.MoveIn(nextDia,()=>
				{
					RushShowText();
					isWaitLoad = false;
				});
				npcAnimRight.ToUp(nextDia);
			}
			return;
		}
		else
		{
			NpcGroup fromObj = dialogConfig.isLeft ?npcAnimLeft : npcAnimRight;

			NpcGroup toObj = nextDia.isLeft ?npcAnimLeft : npcAnimRight;

			if (nextDia.isAnotherOut)
			{
				if (nextDia.isLeft)
				{
					npcAnimRight.MoveOut();
				}
				else
				{
					npcAnimLeft.MoveOut();
				}
			}
			
			// GetRealNpc returns the ID unchanged, so this compares raw npcIDs.
			if (nextDia.isLeft == dialogConfig.isLeft && GetRealNpc(nextDia.npcID) == GetRealNpc(dialogConfig.npcID))
			{
				dialogConfig = nextDia;
				RushText();
			}
			else
			{
				fromObj.ToDownById(GetRealNpc(dialogConfig.npcID));

				// A side that is out must finish moving in before the text appears, so the method
				// returns early and the completion callback shows the text.
				if(toObj.isOut)
				{
					dialogConfig = nextDia;
					isWaitLoad = true;
					toObj.MoveIn(nextDia,()=>
					{
						RushShowText();
						isWaitLoad = false;
					});
					toObj.ToUp(nextDia);
					return;
				}
				else
				{
					toObj.ToUp(nextDia);
				}
			}
		}
		
		// Common tail for the highlight-only case and the same-speaker case.
		dialogConfig=nextDia;
		RushShowText();
	}

	/// <summary>
	/// Plays sound 71 and blocks clicks. Narration hides both name labels; for a speaker it starts
	/// the node's action, or the image swap, and shows the name on the speaker's side. It then
	/// animates the bar toward that side and starts typing once the text has scaled to full width.
	/// </summary>
	private void RushShowText()
	{
		GMainC.audio.playSoundByID(71,true);
		isTextPlaying=true;
		//没有npc说话就不用执行下面两句
		if(dialogConfig.npcID == 0)
		{
			_model.bottom_border_Text_namer.setActive(false);
			_model.bottom_border_Text_namel.setActive(false);
			_model.bottom_border_Image_titlel.setActive(false);
			_model.bottom_border_Image_titler.setActive(false);
			npcAnimLeft.MoveOut();
		}
		else
		{
			// If either skeleton container is active the node's Spine action plays; otherwise
			// PlayPic swaps the image portraits.
			if (_model.bottom_npcl.gameObject.activeSelf || _model.bottom_npcr.gameObject.activeSelf)
			{
				PlayOrRePlayAction();
			}
			else
			{
				PlayPic();
			}
			
			GGameNPCConfig _gameConfig = GGameNPCConfig.getG(GetRealNpc(dialogConfig.npcID));
			if (!_model.bottom_border_Text_namel.text.text.IsEmpty()) 
			{
				_model.bottom_border_Text_namel.setString("");
			}
			
			_model.bottom_border_Text_namel.setActive(dialogConfig.isLeft);
			_model.bottom_border_Text_namel.setString(_gameConfig.name);
			_model.bottom_border_Image_titlel.setActive(dialogConfig.isLeft);
			_model.bottom_border_Text_namer.setActive(!dialogConfig.isLeft);
			_model.bottom_border_Text_namer.setString(_gameConfig.name);
			_model.bottom_border_Image_titler.setActive(!dialogConfig.isLeft);
		}
		
		_model.bottom_border_Text_blue.setActive(false);
		
		_model.bottom_border.gameObject.SetActive(true);
		_model.ButtonSkipRoot.setActive(true);
		BorderAniPlay(dialogConfig.isLeft ? BorderAniState.Left : BorderAniState.Right); 
		// The skip button is hidden for 300 ms at the start of every line, then shown again if
		// _isShowSkip allows it.
		_model.bottom_border_Button_skip.gameObject.SetActive(false);
		setTimeOut(() =>
		{
			_model.bottom_border_Button_skip.gameObject.SetActive(_isShowSkip);
		}, 300);
		if (dialogConfig.isLeft)
		{
			_model.bottom_border_Text_blue.transform.DOScaleX(1, 0.3f).OnComplete(() =>
			{
				RushText();
			});
		}
		else
		{
			_model.bottom_border_Text_blue.transform.DOScaleX(1, 0.3f).OnComplete(() =>
			{
				RushText();
			});
		}
	}


	/// <summary>
	/// Slides a tip down 200 units in 0.5 s, then destroys it and removes it from _animators.
	/// </summary>
	private void BackTaskTips(TipsObj tips)
	{
		tips.obj.transform.DOLocalMoveY(-200, 0.5f).OnComplete(() =>
		{
			if(_animators == null)
			{
				return;
			}
			tips.obj.SetActive(false);
			UnityEngine.Object.DestroyImmediate(tips.obj);
			_animators.Remove(tips);
		});
		
	}

	/// <summary>
	/// True when the dialog being closed carries tips; Close then waits 1200 ms instead of 100 ms.
	/// </summary>
	bool hadTips = false;
	GDialogConfig tipConfig = null;
	
	/// <summary>
	/// Runs only for the last recorded dialog or a skipped one. It searches nodes 1 to 10 of every
	/// recorded dialog for tips, and a later dialog's match replaces an earlier one. If all
	/// prerequisite tasks are complete, it clears the recorded IDs and loads the tip prefab, which
	/// then calls ShowAllTips.
	/// </summary>
	void PlayTipsAnim()
	{
		hadTips = false;
		tipConfig = null;
		if(tempDialogIds==null || tempDialogIds.length() == 0)
		{
			return;
		}

		if (_dialogID != tempDialogIds.getLast() && !isSkip)
		{
			return;
		}
		//从记录的剧情数目中查找
		for(int j=0;j<tempDialogIds.Count;j++)
		{
			//查找一个剧情中所有的剧情节点
			for(int i=1;i<=10;i++)
			{
				GDialogConfig temp = GDialogConfig.getG(tempDialogIds[j],i);
				if(temp == null)
					break;
				if(temp.tipsType != null && temp.tipsType.Length > 0)
				{
					tipConfig = temp;
					break;
				}
			}
		}

		if(tipConfig == null)
			return;

		// hadTips is set before the prerequisite check, so a blocked tip still gives Close its
		// longer delay, while _animators stays empty and Close goes straight to CloseTips.
		hadTips = true;
		
		for (int i = 0; i < tipConfig.iconPreTaskIDs.Length; i++)
		{
			if (!hme.building.taskIsComplete(tipConfig.iconPreTaskIDs[i]))
			{
				return;
			}
		}

		if (_animators == null)
		{
			_animators = new List<TipsObj>();
		}
		//数据中包含tips数据
		Singleton<BuildingTaskActionController>.Instance.ClearDialogIds();
		LoadControl.loadOne(GGlobal.dailogTips,ShowAllTips);
		
	}

	/// <summary>
	/// Schedules one tip per tipsType entry at 50, 150, 250 ms and so on. Each one creates a root
	/// named Tips with a MidTip child, which are the paths Fly and Close look up, fills in the
	/// icon, title and name, and records it in _animators. The last one clears isWaitTips.
	/// </summary>
	private void ShowAllTips()
	{
		isWaitTips = true;
		for (int i = 0; i < tipConfig.tipsType.Length; i++)
		{
			int index = i;
			int id = setTimeOut(()=>
			{
				if (showTipsIndexArray.Count > 0)
				{
					showTipsIndexArray.Dequeue();
				}
				
				GameObject obj = LoadControl.getAsset(GGlobal.dailogTips);
				GameObject root = new GameObject("Tips",typeof(RectTransform));
				if(obj != null && root != null && _model.tips != null)
				{
					// The root is offset by the count of tips created so far, so tips line up side
					// by side.
					Utility.SetCusParent(root.transform,_model.tips.transform,offestPos * _animators.Count);
					obj.name = "MidTip";
					Utility.SetCusParent(obj.transform,root.transform);
					var image = obj.transform.Find("root/Image_item").GetComponent<ImageLoader>();
					image.init();
					if(tipConfig.icon.Length > index)
					{
						image.load(tipConfig.icon[index]);
					}
					obj.transform.Find("root/Text_title").GetComponent<Text>().text = tipConfig.tipsType[index] == (int)TipsType.Task ? GTextEnum.DialogTips : GTextEnum.DialogTipsMan;
					if(tipConfig.iconName.Length > index)
					{
						obj.transform.Find("root/Text_name").GetComponent<Text>().text = LanguageConfig.getText(tipConfig.iconName[index]);
					}
					
					
					obj.SetActive(true);
					_animators.Add(new TipsObj(){type = tipConfig.tipsType[index],obj = root,isTaskTips = tipConfig.tipsType[index] == (int)TipsType.Task});

					if (tipConfig.tipsType.Length - 1 == index)
					{
						isWaitTips = false;
					}
				}
				
				
				
			},100*index+50);
			showTipsIndexArray.Enqueue(id);
		}
	}
	
	
	/// <summary>
	/// Removes every tip of type Man: it sets the tonext trigger value 2, slides the tip down 200,
	/// and destroys it after the slide. i is decremented so the element that shifts into the
	/// removed slot is still checked.
	/// </summary>
	void DeleteManTips()
	{
		
		if(_animators==null)
		{
			return;
		}
		for(int i=0;i<_animators.Count;i++)
		{
			if(_animators[i].type == (int)TipsType.Man)
			{
				GameObject obj = _animators[i].obj;
				obj.transform.Find("MidTip").GetComponent<Animator>().SetInteger("tonext",2);
				
				
				_animators[i].obj.transform.DOLocalMoveY(-200, 0.5f).OnComplete(() =>
				{
					UnityEngine.Object.DestroyImmediate(obj);
				});

				_animators[i].obj=null;
				_animators[i] = null;
				_animators.RemoveAt(i);
				
				i--;
			}
		}
	}
	
	/// <summary>
	/// 刷新文本
	/// 一个字一个字冒出来
	/// </summary>
	private void RushText()
	{
		// Clears any pending timeout, then localizes the talk text and passes it through
		// replaceText with the value 20.
		clearTimeOutTag();
		_model.bottom_border_Text_blue.setActive(true);
		_model.bottom_border_Text_blue.text.text="";
		var text = BaseC.logic.replaceText(20,LanguageConfig.getText(dialogConfig.talk));
		
		List<int> wordIndexArray = new List<int>(text.Length);
		
		List<int> wordIndexArrayTemp = new List<int>(text.Length);
		
		List<int> color_indexArray = new List<int>(text.Length);
		List<int> size_indexArray = new List<int>(text.Length);
	
		int begin = 0;
		int end = 0;
		string str1 = text.Trim();
		int colorTotal = 0;
		int sizeTotal = 0;
		// Each size tag found adds two absolute indices, the tag's start and the start of its
		// closing tag. The color loop below does the same for color tags.
		while ((end = str1.IndexOf(size_prefix, StringComparison.Ordinal)) >= 0)
		{
			str1 = str1.Substring(end);
		
			int end1 = str1.IndexOf(size_endfix, StringComparison.Ordinal);
			sizeTotal += end;
		
			size_indexArray.Add(sizeTotal);
			sizeTotal += end1;
			size_indexArray.Add(sizeTotal);
			sizeTotal += size_endfix.Length;
			str1 = str1.Substring(end1+size_endfix.Length);
		}
		
		str1 = text.Trim();
		// Worked example for "ab<color=#ff0000>cd</color>e": begin = 2 and end2 = 17 inside the
		// remainder, so the pair recorded is [2, 19], and colorTotal then moves past the closing
		// tag to 27.
		while ((begin = str1.IndexOf(color_prefix, StringComparison.Ordinal)) >= 0)
		{
			str1 = str1.Substring(begin);
		
			int end2 = str1.IndexOf(color_endfix, StringComparison.Ordinal);
			colorTotal += begin;
			color_indexArray.Add(colorTotal);
			colorTotal += end2;
			color_indexArray.Add(colorTotal);
			colorTotal += color_endfix.Length;
			str1 = str1.Substring(end2+color_endfix.Length);
		}
		
		// wordIndexArray collects one reveal step per loop pass. At a tag start, i jumps past the
		// closing tag, so the whole tagged run appears in one step. In the example the steps are
		// 0, 1 and 27, giving "a", "ab" and then the full 28 characters, so no partial string ever
		// cuts a tag in half.
		for(int i=0;i<text.Length;i++)
		{
			if(color_indexArray.Count > 1 && color_indexArray[0] == i)
			{
				i = color_indexArray[1] + color_endfix.Length;
				// The tagged inner text is taken to start a fixed 18 characters after a color tag
				// start, or 9 after a size tag start.
				int tempEnd = color_indexArray[1] - (color_indexArray[0] + 18);
				if(tempEnd > 0)
				{
					var char1 = text[tempEnd];
					for (int j = color_indexArray[0] + 18; j <= color_indexArray[1]; j++)
					{
						var char2 = text[j];
						wordIndexArrayTemp.Add(j);
					}
				}
				color_indexArray.RemoveAt(0);
				color_indexArray.RemoveAt(0);
			}
		
			else if(size_indexArray.Count > 1 && size_indexArray[0] == i)
			{
				i = size_indexArray[1] + size_endfix.Length;
				int tempEnd = size_indexArray[1] - (size_indexArray[0] + 9);
				if(tempEnd > 0)
				{
					var char1 = text[tempEnd];
					for (int j = size_indexArray[0] + 9; j <= size_indexArray[1]; j++)
					{
						var char2 = text[j];
						wordIndexArrayTemp.Add(j);
					}
				}
				size_indexArray.RemoveAt(0);
				size_indexArray.RemoveAt(0);
			}
		
			else 
			{
				wordIndexArrayTemp.Add(i);
			}
			wordIndexArray.Add(i);
		}
		
		string tempTalk = "";
		for (int i = 0; i < wordIndexArrayTemp.Count; i++)
		{
			if (text.Length > wordIndexArrayTemp[i])
			{
				tempTalk += text[wordIndexArrayTemp[i]].ToString();
			}
		}
			
		// A voice ID above 0 plays that character voice; otherwise any voice still playing is
		// stopped.
		if(dialogConfig.characterVoiceId >0)
		{
			GMainC.audio.PlayCharacterVoice(dialogConfig.characterVoiceId);
		}
		else
		{
			GMainC.audio.StopCharacterVoice();
		}

		var curIndex = 0;


		// Tweens the step number from 0 to the step count over 0.8 s whatever the text length,
		// showing the text up to each step. A step equal to the text length is used as the length
		// itself, and on completion the full text is set and clicks are allowed again.
		DOTween.To(() => curIndex, (x) =>
			{
				curIndex = x;
				if(wordIndexArray.Count > x)
				{
					if(text.Length > wordIndexArray[x])
					{
						_model.bottom_border_Text_blue.setString(text.Substring(0,wordIndexArray[x]+1));
					}
					else if(text.Length == wordIndexArray[x])
					{
						_model.bottom_border_Text_blue.setString(text.Substring(0,wordIndexArray[x]));
					}
				}
			}, wordIndexArray.Count, 0.8f)
			.onComplete = () =>
		{
			_model.bottom_border_Text_blue.setString(text);
			isTextPlaying=false;
		};
	}

	/// <summary>
	/// Plays the node's action on the speaker's skeleton. With time 0 the action loops and action1
	/// is stored as the next animation; otherwise it plays once and the next animation and
	/// transition flag are stored. It does nothing when there is no action, no skeleton, or no
	/// matching animation.
	/// </summary>
	private void PlayOrRePlayAction()
	{
		if (dialogConfig.action.IsEmpty())
		{
			return;
		}
		NpcGroup npcObj;
		if (dialogConfig.isLeft)
		{
			npcObj = npcAnimLeft;
		}
		else
		{
			npcObj = npcAnimRight;
		}
		
		SkeletonAnimation anim = npcObj.GetAnim(GetRealNpc(dialogConfig.npcID));

		if (anim == null)
		{
			return;
		}
		string realAct =  GetRealAnim(dialogConfig.npcID, dialogConfig.action);
		if (!CheckContainAnim(anim, realAct))
		{
			Ctrl.log("id"+ dialogConfig.id+"---index"+dialogConfig.index+"人物不包含动作该动作 "  + realAct);
			return;
		}
		npcObj.nowAnimName = realAct;
		if (dialogConfig.time == 0)
		{
			npcObj.nextAnim = dialogConfig.action1;
			HGameUtils.Play(anim, realAct,true);
		}
		else
		{
			anim.state.SetAnimation(0, realAct, false);
			npcObj.nextAnim = GetRealAnim(dialogConfig.npcID, dialogConfig.action1);
			npcObj.isTransChange = dialogConfig.isTrans;
		}
	}

	/// <summary>
	/// After picSet loads, the node's image is loaded into the speaker side's image slots. The
	/// speaker's image1 loses its material and is placed at y -80, while the other side's image1 is
	/// grayed and placed at y -180.
	/// </summary>
	private void PlayPic()
	{
		if (!string.IsNullOrEmpty(dialogConfig.path))
		{
			LoadControl.loadSet(picSet,()=>
			{
				if (dialogConfig.isLeft)
				{
					if (leftNpcList.Count >= 1)
					{
						npcAnimLeft.image1.load(dialogConfig.path);
						npcAnimLeft.image1.GetComponent<Image>().SetNativeSize();
					}

					if (leftNpcList.Count >= 2)
					{
						npcAnimLeft.image2.load(dialogConfig.path);
						npcAnimLeft.image2.GetComponent<Image>().SetNativeSize();
					}
					// Gray marks the listener; removing the material restores the speaker's normal
					// look.
					npcAnimLeft.image1.image.removeMaterial();
					npcAnimRight.image1.gameObject.turnGrayFunction();
					
					npcAnimLeft.image1.transform.localPosition=new Vector3(0f,-80f,0f);
				
					npcAnimLeft.image1.transform.localRotation=new Quaternion(0f,0,0,0f);
					npcAnimRight.image1.transform.localPosition=new Vector3(0f,-180f,0f);
					npcAnimRight.image1.transform.localRotation=new Quaternion(0f,180,0,0f);
				}
				else
				{
					
					
					if (rightNpcList.Count >= 1)
					{

						npcAnimRight.image1.load(dialogConfig.path);
						npcAnimRight.image1.GetComponent<Image>().SetNativeSize();
					}

					if (rightNpcList.Count >= 2)
					{
						npcAnimRight.image2.load(dialogConfig.path);
						npcAnimRight.image2.GetComponent<Image>().SetNativeSize();
					}
				
					
					
					npcAnimLeft.image1.gameObject.turnGrayFunction();
					npcAnimRight.image1.image.removeMaterial();
					
					npcAnimLeft.image1.transform.localPosition=new Vector3(0f,-180f,0f);
					npcAnimLeft.image1.transform.localRotation=new Quaternion(0f,0,0,0f);
					
					npcAnimRight.image1.transform.localPosition=new Vector3(0f,-80f,0f);
					npcAnimRight.image1.transform.localRotation=new Quaternion(0f,180,0,0f);
				}
			});
		}
		else
		{
			Debug.LogWarning("PlayPic dialogConfig.path is null!");
		}
	}

	/// <summary>
	/// Matching uses Contains, so "idle" also matches "idle_2"; the first animation that matches
	/// counts. Without skeleton data the result is false.
	/// </summary>
	public bool CheckContainAnim(SkeletonAnimation anima, string animName)
	{
		if (anima.skeletonDataAsset == null)
		{
			return false;
		}
		var animations = anima.skeletonDataAsset.GetSkeletonData(false).Animations.ToArray();
		for (int i = 0; i < animations.Length; i++)
		{
			if (animations[i] != null && animations[i].Name.Contains(animName))
			{
				return true;
			}
		}
		Debug.LogWarning(anima.name+"don't have "+animName);
		return false;
	}
	
	/// <summary>
	/// Uses the same Contains match as CheckContainAnim and returns the first match's duration, or
	/// 0 when nothing matches.
	/// </summary>
	private float GetAnimTime(SkeletonAnimation anima, string animName)
	{
		if (anima.skeletonDataAsset == null)
		{
			return 0;
		}
		var animations = anima.skeletonDataAsset.GetSkeletonData(false).Animations.ToArray();
		for (int i = 0; i < animations.Length; i++)
		{
			if (animations[i] != null && animations[i].Name.Contains(animName))
			{
				return animations[i].Duration;
			}
		}
		return 0;
	}

	/// <summary>
	/// Loads the node's mail prefab, puts it under the model's animator and plays it with the
	/// localized mail text. PlayCallBack is the only place that clears isMailShowing.
	/// </summary>
	private void PlayMailAnimation()
	{
		LoadControl.loadOne(dialogConfig.mailPath,()=>
		{
			
			
			GameObject _mailObj = LoadControl.getAsset(dialogConfig.mailPath);
			
			Utility.SetCusParent(_mailObj.transform,_model.animator.transform);
			_mailObj.gameObject.SetActive(true);
			
			var _play = _mailObj.GetComponent<NovicePlay>();
			if(_play != null)
			{
				_play.Play(LanguageConfig.getText(dialogConfig.mailText),PlayCallBack);
			}
		});
	}

	/// <summary>
	/// Brings both groups back and advances past the mail node.
	/// </summary>
	private void PlayCallBack()
	{
		isMailShowing = false;
		npcAnimLeft.MoveIn();
		npcAnimRight.MoveIn();
		showNextDialog();
	}
	
	/// <summary>
	/// Empties the queues; the end action already held in _endAction is kept.
	/// </summary>
	public void ClearAlldialog()
	{
		_dialogIDList.Clear();
		_endActionList.Clear();
	}

	/// <summary>
	/// Restores every NPC's head rotation, cancels tip timeouts not yet fired, clears speech
	/// bubbles, stops the tip interval and any timeout, and kills a running black-bar sequence.
	/// </summary>
	protected override void onExit()
	{
		base.onExit();

		foreach (var pair in Singleton<CharaterControl>.Instance.npcDic)
		{
			pair.Value.ResetRotateHead();
		}
		
		foreach (var id in showTipsIndexArray)
		{
			if (id > 0)
			{
				TimeDriver.instance.clearTimeOut(id);
			}
		}
		
		showTipsIndexArray.Clear();
		
		HGameUI.buildSpeak.ClearSpeak();
		
		

		clearTimeTag();
		clearTimeOutTag();
		ClearBlackAniState();
	}
	
	/// <summary>
	/// Clears the interval when the tag is positive; the tag itself is left unchanged.
	/// </summary>
	private void clearTimeTag()
	{
		if(timeTag > 0)
		{
			clearInterval(timeTag);
		}
	}

	/// <summary>
	/// Lets other code read or override the typing flag that blocks clicks.
	/// </summary>
	public bool IsTextPlaying
	{
		get { return isTextPlaying; }
		set { isTextPlaying = value; }
	}

	/// <summary>
	/// Cancels the timeout when the tag is positive and sets it back to -1, so a second call does
	/// nothing.
	/// </summary>
	private void clearTimeOutTag()
	{
		if (timeOutTag > 0)
		{
			clearTimeOut(timeOutTag);
			timeOutTag = -1;
		}
	}

	protected override void onResize()
	{
		base.onResize();
	}

	/// <summary>
	/// Empties and drops the tip list; tween callbacks test for null so they stop after this.
	/// </summary>
	protected override void dispose()
	{
		base.dispose();

		if (_animators != null)
		{
			for (int i = 0; i < _animators.Count ; i++)
			{
				_animators[i] = null;
			}
		}
		_animators = null;
	}
	
	/// <summary>
	/// A spawned tip. obj is the outer Tips root, not the MidTip prefab inside it, and isTaskTips
	/// selects the straight flight in Fly instead of the arc.
	/// </summary>
	private class TipsObj
	{
		public int type;
		
		public GameObject obj;
		
		public bool isTaskTips;
	}

	/// <summary>
	/// Also stores the value so the 300 ms re-show in RushShowText follows it.
	/// </summary>
	public void ShowSkip(bool show)
	{
		_isShowSkip = show;
		_model.bottom_border_Button_skip.setActive(show);
	}

	/// <summary>
	/// Runs at most once per dialog. It switches both groups to their image containers, hiding the
	/// skeletons, and starts Close.
	/// </summary>
	private void NoviceEnd()
	{
		if (isClickClose) return;
		isClickClose = true;
		
		npcAnimLeft.SetTransActive(false);
		
		npcAnimRight.SetTransActive(false);
		
		Close();
	}

	/// <summary>
	/// 用于设置剧情某个时间段的回调
	/// </summary>
	public void setHideOverCallByType(Action func)
	{
		for(int i = 0;i < GGlobal.newDiaAb.Length;i++)
		{
			var type = GGlobal.newDiaAb[i];
			var group = HGameC.player.hrole.getNewAbnTestType();
		}

		// Only func is passed on, to HGameUI.novice.setHideOverCall.
		HGameUI.novice.setHideOverCall(func);
	}

	
	
	
	/// <summary>
	/// Undoes the state left by the previous close: fades back to alpha 1, hides the middle
	/// background and the bar, and resets the bar state so the next BorderAniPlay always plays.
	/// </summary>
	private void ResetAniState()
	{
		npcAnimLeft.RootCanvasGroup.alpha = 1;
		npcAnimRight.RootCanvasGroup.alpha = 1;
		npcAnimMiddle.RootCanvasGroup.alpha = 1;
		
		npcAnimMiddle.bgTrans.gameObject.SetActive(false);
		
		
		
		_model.bottom_border.gameObject.SetActive(false);
		_model.ButtonSkipRoot.setActive(false);
		_borderAniState = BorderAniState.None;
	}

	/// <summary>
	/// Slides the black bars out along with both portrait groups. When the right group is done, or
	/// at once if it has no active container, touch returns and NoviceEnd closes.
	/// </summary>
	private void CloseAniPlay()
	{
		BlackAniPlay(false);
		npcAnimLeft.MoveOut();

		npcAnimRight.MoveOut(() =>
		{
			GGameC.touch.SetBuildingAndUITouchEnable(true);
			NoviceEnd();
		});
	}

	/// <summary>
	/// The bar animation plays only when the side changes, so several lines in a row from one side
	/// do not replay it.
	/// </summary>
	private void BorderAniPlay(BorderAniState state)
	{
		if (_borderAniState == state) return;
		if (state == BorderAniState.Left)
		{
			bottomAnim.Play("novice_left");
		}else if (state == BorderAniState.Right)
		{
			bottomAnim.Play("novice_right");
		}
		_borderAniState = state;
	}

	private void ClearBlackAniState()
	{
		if (_blackSequence != null && _blackSequence.IsPlaying())
		{
			_blackSequence.Kill();
		}
	}

	/// <summary>
	/// Enter moves the top bar from 132 and the bottom bar from -234 to 0 over 0.3 s. Exit moves
	/// them to 132 and -420 and fades any active backgrounds. Touch is off while the sequence runs
	/// and comes back here only after the enter animation; callback runs last.
	/// </summary>
	private void BlackAniPlay(bool isEnter, Action callback = null)
	{
		float duration = 0.3f;
		// Any earlier sequence still playing is killed, so two cannot move the bars at once.
		ClearBlackAniState();

		float topStarstY = isEnter ? _openStartTopY : 0;
		float bottomStartY = isEnter ? _openStartBottomY : 0;
		float topEndY = isEnter ? 0 : _openStartTopY;
		float bottomEndY = isEnter ? 0 :_closeEndBottomY;
		_model.top.transform.anchoredPosition = new Vector2(0,topStarstY);
		_model.bottom.transform.anchoredPosition = new Vector2(0,bottomStartY);
		
		_blackSequence = DOTween.Sequence();

		_blackSequence
			.Join(_model.top.transform.DOAnchorPosY(topEndY, duration))
			.Join(_model.bottom.transform.DOAnchorPosY(bottomEndY, duration));


		if (!isEnter)
		{
			if (npcAnimMiddle.bgTrans.gameObject.activeSelf)
			{
				_blackSequence.Join(npcAnimMiddle.RootCanvasGroup.DOFade(0, duration));
			}

			if (npcAnimLeft.bgTrans.gameObject.activeSelf)
			{
				_blackSequence.Join(npcAnimLeft.RootCanvasGroup.DOFade(0, duration));
			}

			if (npcAnimRight.bgTrans.gameObject.activeSelf)
			{
				_blackSequence.Join(npcAnimRight.RootCanvasGroup.DOFade(0, duration));
			}
		}
		GGameC.touch.SetBuildingAndUITouchEnable(false);
		
		_blackSequence.OnComplete(() =>
		{
			if (isEnter)
			{
				GGameC.touch.SetBuildingAndUITouchEnable(true);
			}
			
			_blackSequence = null;
			callback?.Invoke();
		});
	}

	/// <summary>
	/// Returns npcID unchanged; every NPC comparison in this UI goes through it.
	/// </summary>
	public int GetRealNpc(int npcID)
	{
		return npcID;
	}

	public string GetRealAnim(int npcID, String anim)
	{
		return anim;
	}

	/// <summary>
	/// Gives the skeleton's Y angle: 180 flips it. An NPC marked isToLeft gets 180 on the left side
	/// and 0 on the right; any other NPC gets 0 on the left and 180 on the right. The config for
	/// npcID must exist.
	/// </summary>
	public int GetRotition(int npcID,int rotetion,bool isleft)
	{
		if (GGameNPCConfig.getG(npcID).isToLeft)
		{
			if (isleft)
			{
				return 180;
			}
			else
			{
				return 0;
			}
		}
		else
		{
			if (isleft)
			{
				return 0;
			}
			else
			{
				return 180;
			}
		}
	}
	
	
	
	
	/// <summary>
	/// One side's portrait slot. moveTrans holds two Spine skeletons and npcTrans holds two images,
	/// and GetTransform picks whichever is active to slide. The group also has its own background,
	/// which slides between bgOutPos and bgInPos.
	/// </summary>
	public class NpcGroup
	{
		/// <summary>
		/// Timeout ID that ChanelTime cancels; -1 means none.
		/// </summary>
		public int timeID = -1;
		public float blackCount = 0.7f;
		public Transform moveTrans;//移动的父节点
		public List<int> npcIdList;//根据剧情里的npcID进行初始化
		/// <summary>
		/// Y angles that run in parallel with npcIdList; GetAnim returns null while this list is
		/// null.
		/// </summary>
		public List<int> npcRostList;
		
		public SkeletonAnimation skel1;
		public SkeletonAnimation skel2;
		
		public Transform npcTrans;
		public ImageLoader image1;
		public ImageLoader image2;

		public string nowAnimName;
		public string nextAnim;
		public bool isTransChange;
		public bool isOut;
		public float outPos;
		public float inPos;
		public Transform bgTrans;
		public RawImageLoader bgLoader;
		public SkeletonGraphicLoader bgSpine;
		public float bgInPos;
		public float bgOutPos;
		public CanvasGroup RootCanvasGroup;

		/// <summary>
		/// Switches to the skeleton container at the out-position and shows one or both skeletons
		/// by count; an empty list hides the container.
		/// </summary>
		public void SetNpCPos()
		{
			if(npcTrans.gameObject.activeSelf)
			{
				npcTrans.gameObject.SetActive(false);
			}
			moveTrans.GetComponent<RectTransform>().anchoredPosition=new Vector3(outPos,0,0);
			if (npcIdList.Count == 0)
			{
				moveTrans.gameObject.SetActive(false);
			}
			else if (npcIdList.Count == 1)
			{
				moveTrans.gameObject.SetActive(true);
				skel1.gameObject.SetActive(true);
				skel2.gameObject.SetActive(false);
			}
			else if (npcIdList.Count >= 2)
			{
				moveTrans.gameObject.SetActive(true);
				skel1.gameObject.SetActive(true);
				skel2.gameObject.SetActive(true);
			}
		}

		/// <summary>
		/// Switches to the image container at the out-position, keeping its Y, and shows one or
		/// both images by count.
		/// </summary>
		public void SetNpCImage()
		{
			if(moveTrans.gameObject.activeSelf)
			{
				moveTrans.gameObject.SetActive(false);
			}
			npcTrans.gameObject.SetActive(true);	
			npcTrans.GetComponent<RectTransform>().anchoredPosition=new Vector3(outPos,npcTrans.localPosition.y,0);

			
			if (npcIdList.Count == 1)
			{
				image1.gameObject.SetActive(true);
				image2.gameObject.SetActive(false);
			}
			else if (npcIdList.Count >= 2)
			{
				image1.gameObject.SetActive(true);
				image2.gameObject.SetActive(true);
			}
		}

		/// <summary>
		/// Exactly one container is active: true shows the skeletons, false the images.
		/// </summary>
		public void SetTransActive(bool status)
		{
			moveTrans.gameObject.SetActive(status);
			npcTrans.gameObject.SetActive(!status);
		}

		public void PlayNextAnim()
		{
			
		}

		public void ChanelTime()
		{
			if (timeID > 0)
			{
				TimeDriver.instance.clearTimeOut(timeID);
				timeID = -1;
			}
		}
		/// <summary>
		/// An NPC's position in npcIdList selects the skeleton: 0 gives skel1, 1 gives skel2, and
		/// any other position, or an NPC not in the list, gives null.
		/// </summary>
		public SkeletonAnimation GetAnim(int id)
		{
			int index = -1;
			if (npcRostList == null)
			{
				return null;
			}
			index = npcIdList.FindIndex((va) =>
			{
				return id == va;
			});
			
			if (index == 0)
			{
				return skel1;
			}
			else if (index == 1)
			{
				return skel2;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Highlights the speaker: it draws them at sort order 110 and sibling index 1, scales them
		/// to maxScale when two values exist, and brightens them from blackCount to 1 over 0.4 s.
		/// Without a skeleton the callback runs at once.
		/// </summary>
		public void ToUp(GDialogConfig config,Action callBack = null)
		{
			int originNpc = config.npcID;
			SkeletonAnimation nowSkel = GetAnim(originNpc);
			if (nowSkel == null || nowSkel.skeletonDataAsset == null)
			{
				if(callBack != null)
				{
					callBack();
				}
				return;
			}
			nowSkel.transform.GetComponent<MeshRenderer>().sortingOrder = 110;
			nowSkel.transform.SetSiblingIndex(1);
			if (GGameNPCConfig.getG(originNpc).maxScale.Length > 1)
			{
				nowSkel.gameObject.transform.DOScale(new Vector3(GGameNPCConfig.getG(originNpc).maxScale[0],GGameNPCConfig.getG(originNpc).maxScale[1]),0.3f);
			}
			
			Color midColor1 = new Color(1, 1, 1, 1);
			// The getter always returns blackCount, so the fade starts from 0.7 whatever the
			// current color.
			DOTween.To(() => blackCount, (x) =>
			{
				midColor1.r = x;
				midColor1.g = x;
				midColor1.b = x;
				nowSkel.skeleton.SetColor(midColor1);
			},1f, 0.4f)
				.onComplete=()=>
			{

				if(callBack != null)
				{
					callBack();
				}
			};
		}

		/// <summary>
		/// callBack is passed to each NPC, so it can run once per NPC.
		/// </summary>
		public void ToDownAll(Action callBack = null)
		{
			if (npcIdList == null)
			{
				return;
			}
			for (int i = 0; i < npcIdList.Count; i++)
			{
				ToDownById(npcIdList[i], callBack);
			}
		}
		/// <summary>
		/// Dims an NPC: it draws them at 109, one below the highlighted speaker's 110, scales them
		/// to minScale when two values exist, and fades brightness from 1 to blackCount over 0.4 s.
		/// </summary>
		public void ToDownById(int npcID, Action callBack = null,bool isLowLayer = false)
		{
			SkeletonAnimation nowSkel = GetAnim(npcID);
			if (nowSkel == null || nowSkel.skeletonDataAsset == null)
			{
				if(callBack != null)
				{
					callBack();
				}
				return;
			}
			nowSkel.transform.GetComponent<MeshRenderer>().sortingOrder = 109;
			
			if (GGameNPCConfig.getG(npcID).minScale.Length > 1)
			{
				nowSkel.gameObject.transform.DOScale(new Vector3(GGameNPCConfig.getG(npcID).minScale[0],GGameNPCConfig.getG(npcID).minScale[1]),0.3f);
			}

		
			
			Color midColor1 = new Color(1, 1, 1, 1);
			DOTween.To(() => 1f, (x) =>
			{
				midColor1.r = x;
				midColor1.g = x;
				midColor1.b = x;
				nowSkel.skeleton.SetColor(midColor1);
			},blackCount,0.4f)
				.onComplete=()=>
			{
				if(callBack != null)
				{
					callBack();
				}
			};
		}
		/// <summary>
		/// Slides the active container to outPos in 0.4 s and moves the background out. isOut is
		/// set as soon as the slide starts. With no active container the callback runs at once, so
		/// callers waiting on it still continue.
		/// </summary>
		public void MoveOut(Action callBack = null)
		{
			
			
			Transform trans = GetTransform();
			if (trans != null)
			{
				RectTransform rect = trans.GetComponent<RectTransform>();
			
				DOTween.To(() => rect.anchoredPosition.x, x => rect.anchoredPosition = new Vector2(x, rect.anchoredPosition.y), outPos, 0.4f)
					.onComplete=()=>
				{
					if(callBack != null)
					{
						callBack();
					}
				};
				isOut = true;
				BgMoveOut();
			}
			else
			{
				Debug.LogWarning("MoveOut trans = null !");
				if (callBack != null)
				{
					callBack();
				}
			}
			
		}

		/// <summary>
		/// Slides the active container to inPos in 0.4 s. With no active container only a warning
		/// is logged and callBack is not invoked.
		/// </summary>
		public void MoveIn(Action callBack = null)
		{
			Transform trans = GetTransform();
			if (trans != null)
			{
				RectTransform rect = trans.GetComponent<RectTransform>();
				DOTween.To(() => rect.anchoredPosition.x, x => rect.anchoredPosition = new Vector2(x, rect.anchoredPosition.y), inPos, 0.4f)
					.onComplete=()=>
				{
					if(callBack != null)
					{
						callBack();
					}
				};
				isOut = false;
			}
			else
			{
				Debug.LogWarning("MoveIn trans = null !");
			}
		}

		/// <summary>
		/// The image container wins when both are active.
		/// </summary>
		public Transform GetTransform()
		{
			if (npcTrans.gameObject.activeSelf)
			{
				return npcTrans;
			}
			else if(moveTrans.gameObject.activeSelf)
			{
				return moveTrans;
			}
			return null;
		}

		/// <summary>
		/// config is not used; this is the same as MoveIn(callBack).
		/// </summary>
		public void MoveIn(GDialogConfig config, Action callBack = null)
		{
			MoveIn(callBack);
		}

		/// <summary>
		/// Assigns and initializes the skeleton data, then applies the NPC config: Y position, full
		/// color, sort order 110, maxScale when two values exist, and the default animation looped.
		/// </summary>
		public void LoadComplete(SkeletonAnimation nowSkel, SkeletonDataAsset asset,int npcID)
		{
			nowSkel.skeletonDataAsset = asset;
			nowSkel.Initialize(true);
			nowSkel.gameObject.transform.localPosition = new Vector3(nowSkel.gameObject.transform.localPosition.x,
				GGameNPCConfig.getG(npcID).posY, 0);
			
				
			nowSkel.skeleton.SetColor(Color.white);
			nowSkel.transform.GetComponent<MeshRenderer>().sortingOrder = 110;
				
			if (GGameNPCConfig.getG(npcID).maxScale.Length >= 2)
			{
				nowSkel.transform.localScale = new Vector3(GGameNPCConfig.getG(npcID).maxScale[0],GGameNPCConfig.getG(npcID).maxScale[1]);
			}
		
			string defaultAnim = GGameNPCConfig.getG(npcID).defaultAc;
			//初始动作一致 加载完之后立即执行
			if (nowSkel.state != null)
			{
				nowSkel.state.SetAnimation(0, defaultAnim, true);
			}
		}

		/// <summary>
		/// bgSpriteBg holds one entry for a static image, or two entries for a Spine asset and the
		/// animation to loop. An empty array without isContinue slides a shown background out; an
		/// empty array with isContinue, or three or more entries, changes nothing.
		/// </summary>
		public void SetBG(string[] bgSpriteBg,bool isContinue)
		{
			if (bgSpriteBg.Length == 0 && !isContinue)
			{
				if (bgTrans.gameObject.activeSelf)
				{
					BgMoveOut();
				}
			}
			else
			{
				if (bgSpriteBg.Length == 1)
				{
					// A background not yet showing starts at the out-position and slides in once
					// loading finishes; an image already showing is only reloaded in place.
					if (!bgTrans.gameObject.activeSelf || !bgLoader.gameObject.activeSelf)
					{
						bgLoader.gameObject.SetActive(true);
						bgSpine.gameObject.SetActive(false);
						bgTrans.transform.localPosition = bgOutPos * Vector3.right;
						bgLoader.setOverFunc(() =>
						{
							bgTrans.transform.DOLocalMoveX(bgInPos, 0.2f);
						});
						bgLoader.load(bgSpriteBg[0]);
				
						bgTrans.gameObject.SetActive(true);
					}
					else
					{
						bgLoader.load(bgSpriteBg[0]);
					}
				}
				else if(bgSpriteBg.Length == 2)
				{
					// An active Spine background is left as it is, even when a different asset is
					// requested.
					if(!bgTrans.gameObject.activeSelf || !bgSpine.gameObject.activeSelf)
					{
						bgLoader.gameObject.SetActive(false);
						bgSpine.gameObject.SetActive(true);
						bgTrans.transform.localPosition = bgOutPos * Vector3.right;
						bgSpine.setOverFunc(() =>
						{
							bgTrans.transform.DOLocalMoveX(bgInPos, 0.2f);
							bgSpine.skeletonGraphic.AnimationState.SetAnimation(0, bgSpriteBg[1],true);
						});
						bgSpine.load(bgSpriteBg[0]);
						bgTrans.gameObject.SetActive(true);
					}
				}
			}
		}

		/// <summary>
		/// Slides the background to bgOutPos in 0.2 s, then deactivates it.
		/// </summary>
		public void BgMoveOut()
		{
			if (bgTrans != null )
			{
				if (bgTrans.gameObject.activeSelf)
				{
					bgTrans.transform.DOLocalMoveX(bgOutPos, 0.2f).onComplete=()=>
					{
						bgTrans.gameObject.SetActive(false);
					};
				}
			}
		}
	}

	/// <summary>
	/// Matches the tipsType values in the config: Task tips fly straight up with the DialogTips
	/// title, and Man tips use DialogTipsMan and the curved flight.
	/// </summary>
	private enum TipsType
	{
		Task = 1,
		Man = 2
	}

	private NpcGroup npcAnimLeft;
	private NpcGroup npcAnimRight;
	private NpcGroup npcAnimMiddle;
	
	
	private bool isSkip = false;
	/// <summary>
	/// Tip objects in creation order; TimeCallBack launches them in this order and Fly looks them
	/// up by that index.
	/// </summary>
	private List<TipsObj> _animators;
	/// <summary>
	/// Next tip to launch; Close resets it to 0.
	/// </summary>
	private int index = 0;

	/// <summary>
	/// Dialog IDs recorded by the task controller in EntryDialog; PlayTipsAnim scans them for tips.
	/// </summary>
	private ShineEngine.SList<int> tempDialogIds;
	/// <summary>
	/// showNextDialog sets it to 0, and the click handler ignores clicks while it is above 0.
	/// </summary>
	private int npcActionNumber;
    
	private Canvas _borderCanvas;
	private Canvas _mainCanvas;
	private int _borderOrderSort;
	private int _mainOrderSort;
	/*0:默认 1:left 2:right*/
	private BorderAniState _borderAniState;
	/// <summary>
	/// Black-bar sequence in progress, or null once it has completed.
	/// </summary>
	private Sequence _blackSequence;

	/// <summary>
	/// Flight curve points computed in Close from the first tip and shared by every tip's flight.
	/// </summary>
	private Vector3 initPos;
	private Vector3 midPos;
	private Vector3 endPos;
	private float midText;
	private float rightText;
	private float leftText;

	/// <summary>
	/// True while waiting at a stop node. It blocks advancing and skipping, and a new showDialog
	/// call clears it.
	/// </summary>
	private bool isWaitSelect;

	/// <summary>
	/// While true, showNextDialog returns without advancing.
	/// </summary>
	private bool waitOption;

	/// <summary>
	/// Called with the new node index when a stop node is reached.
	/// </summary>
	private Action<int> waitAction = null;
	private enum BorderAniState
	{
		None = 0,
		Left = 1,
		Right = 2,
	}
}
