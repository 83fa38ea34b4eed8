/*
 * Runs a tap-through story animation. The show arguments give a building action config, and its
 * actionParamString picks the matching Spine child under spineRoot and the rows of
 * GStoryInteractiveConfig whose name equals it. On entry, that Spine flies from the screen corner
 * to its place and idles. After that, each tap on the button plays the current step's animation.
 * When a step animation ends, the title, tap area and delayed hand hint move to the next step. The
 * first tap after the last step fades everything out and hides the UI. _isPlaying blocks taps
 * while a step animation runs.
 */
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;
public class HStoryInteractiveUI : HGameUIBase
{
	public HPlayer hme = HGameC.player;
	private UIModel_storyInteractiveUI _model;
	private CanvasGroup _canvasGroup;
	private SkeletonGraphic _spine;
	private GBuildingTaskActionConfig _buildingConfig;
	private SList<StoryInteractiveStepData> _stepDataList;
	/// <summary>
	/// Index into _stepDataList; GetNextStep clamps it to the last index.
	/// </summary>
	private int _step;
	private int _timerId;
	private bool _isEnd;
	private bool _isPlaying;

	protected override UIModel createModel()
	{
		return _model = new UIModel_storyInteractiveUI();
	}

	protected override void init()
	{
		base.init();

		// Without arguments, init stops before the button callback and the canvas group are set
		// up.
		if (_showArgs == null || ((object[])_showArgs).Length == 0)
		{
			Ctrl.localLogError("没有配置spine节点名字");
			return;
		}

		_buildingConfig = (GBuildingTaskActionConfig)((object[])_showArgs)[0];
		_model.Button.click = () =>
		{
			OnClick();
		};
		// The canvas group sits on the title's object, so Close fades only the title this way; the
		// Spine is faded on its own.
		_canvasGroup = EngineCore.GameObjectUtil.GetOrAddComponent<CanvasGroup>(_model.Text_title.transform.gameObject);
	}

	protected override void onEnter()
	{
		base.onEnter();
		_canvasGroup.alpha = 1;
		RefreshSpineRoot();
	}

	private void RefreshSpineRoot()
	{
		// 刷新名字
		_model.Text_title.setString(string.Empty);
		_model.handSpine.setActive(false);

		// 刷新spine位置
		for (int i = 0; i < _model.spineRoot.transform.childCount; i++)
		{
			var childTrans = _model.spineRoot.transform.GetChild(i);
			// The matching child is not activated here; FlySpineTween activates it after moving it
			// to the start point.
			if (childTrans.name == _buildingConfig.actionParamString)
			{
				_spine = childTrans.GetComponent<SkeletonGraphic>();
				InitConfig();
			}
			else
			{
				childTrans.gameObject.SetActive(false);
			}
		}

		// 重启动画
		_spine.Initialize(true);

		// 移动到目标位置
		FlySpineTween(() =>
		{
			_spine.AnimationState.SetAnimation(0, "idle", false);
			ShowHand(GetCurStep());
		});
	}

	private void OnClick()
	{
		// Every tap, even one that is ignored, hides the hand hint and cancels its pending timer.
		ClearHandTimer();
		if (_spine == null)
		{
			Ctrl.localLogError("spine 没有找到");
		}
		if (_isPlaying)
		{
			return;
		}
		if (IsEnd())
		{
			Ctrl.localLog("剧情互动结束");
			Close();
		}
		else
		{
			_isPlaying = true;
			var stepData = GetCurStep();
			_spine.AnimationState.SetAnimation(0, stepData.PlayName, false).Complete += t =>
			{
				_isPlaying = false;
				var nextStep = GetNextStep();
				if (IsEnd())
				{
					// After the last step, the button covers the whole screen from the anchor, so
					// a tap anywhere reaches the closing branch.
					_model.Button.transform.anchoredPosition = Vector2.zero;
					_model.Button.transform.sizeDelta = new Vector2(Screen.width, Screen.height);
				}
				else
				{
					// Moves the tap area to the next step.
					ShowHand(nextStep);
				}
			};
		}
	}

	private void ShowHand(StoryInteractiveStepData stepData)
	{
		// At the end, the title text is left as it is.
		if (IsEnd() == false)
		{
			// 问句出现的特效
			var initColor = _model.Text_title.text.color;
			_model.Text_title.text.color = new Color(initColor.r, initColor.g, initColor.b, 0);
			_model.Text_title.text.DOColor(initColor, 0.5f);
			_model.Text_title.setString(stepData.Title);
		}

		//设置按钮位置及点击区域
		_model.handSpine.setActive(false);
		_model.Button.transform.anchoredPosition = stepData.Pos;
		_model.Button.transform.sizeDelta = stepData.BtnSize;

		// 设置提手
		_timerId = setTimeOut(() =>
		{
			_model.handSpine.setActive(true);
		}, GGlobal.storyInteractiveInterval);
	}

	private void ClearHandTimer()
	{
		_model.handSpine.setActive(false);
		clearTimeOut(_timerId);
	}

	private void InitConfig()
	{
		_step = 0;
		_isEnd = false;

		if (_stepDataList == null)
		{
			_stepDataList = new SList<StoryInteractiveStepData>();
		}
		else
		{
			_stepDataList.clear();
		}

		// Reads every config row on each entry, keeps those whose name equals the action
		// parameter, and sorts them by step, so row order in the table does not matter.
		var name = _buildingConfig.actionParamString; //在 GStoryInteractiveConfig 表name全部配
		var list = new SList<GStoryInteractiveConfig>();
		foreach (var config in GStoryInteractiveConfig.getGDic())
		{
			if (config.name.Equals(name))
				list.add(config);
		}

		list.sort((x, y) => { return x.step.CompareTo(y.step); });
		foreach (var config in list)
		{
			StoryInteractiveStepData stepData = default(StoryInteractiveStepData);
			stepData.Title = config.title;
			stepData.PlayName = config.playName;
			stepData.Pos = new Vector2(config.pos[0], config.pos[1]);
			stepData.BtnSize = new Vector2(config.btnSize[0], config.btnSize[1]);
			_stepDataList.add(stepData);
		}
	}

	private StoryInteractiveStepData GetCurStep()
	{
		return _stepDataList[_step];
	}

	private StoryInteractiveStepData GetNextStep()
	{
		_step++;
		// With 3 steps and _step at 2, _step becomes 3, _isEnd is set, and _step is clamped back
		// to 2, so GetCurStep still returns a valid entry.
		if (_step == _stepDataList.Count)
			_isEnd = true;
		_step = Mathf.Min(_step, _stepDataList.Count - 1);

		return GetCurStep();
	}
	private bool IsEnd()
	{
		return _isEnd;
	}

	private void FlySpineTween(System.Action callback)
	{
		var tarPos = _spine.gameObject.transform.position;
		// The start point is the world position of screen point (0,0) on the UI camera, so the
		// Spine flies in from that screen corner.
		var fromPos = UIControl.getUICameraComponent().ScreenToWorldPoint(Vector3.zero);
		_spine.gameObject.transform.position = fromPos;
		_spine.gameObject.SetActive(true);
		_spine.transform.DOMove(tarPos, 0.5f).OnComplete(() => callback?.Invoke());
	}


	protected override void dispose()
	{
		base.dispose();
	}

	protected override void onExit()
	{
		base.onExit();
	}

	private void Close()
	{
		// The colour is captured before fading so that it can be reapplied after hide, which keeps
		// the Spine from staying transparent on the next showing.
		var color = _spine.Skeleton.GetColor();

		_canvasGroup.DOFade(0, 0.5f);
		_spine.DOFade(0, 0.5f).OnComplete(() =>
		{
			hide();

			_spine.color = color;
		});
	}
}
