/*
 * Drives the in-level nightmare-mode overlay. It turns cleared cards into points on a three-stage
 * progress bar, with a star multiplier that a streak raises and a countdown lowers. show() resets
 * score, multiplier and undo history, then derives the stage thresholds from the level config and
 * the desktop card count. Each FlyToProgressBar call adds the current multiplier (1 to 3) to the
 * score, pushes the running total for undo and tweens the bar. ContinueClick, the per-frame
 * countdown, breakReward and operateUndo all change the multiplier and redraw the star sprites.
 * The constructor's touch listener must be released through dispose.
 */
using System.Collections.Generic;
using DG.Tweening;
using ShineEngine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///  局内噩梦模式UI
/// </summary>
public class GameInnerNightmare
{
	private UIElement_nightmare _model;

    /// <summary>
    /// Read once, when the instance is created; the constructor registers the touch listener on it
    /// and dispose removes it.
    /// </summary>
    public HPlayer                        hme = HGameC.player;
	
	/// <summary>
	/// Both initial positions are cached in the constructor so PlayAppear can offset from, and
	/// tween back to, the layout positions on every appearance.
	/// </summary>
	private Vector3 topPos;                                   //UI 上部能量条 初始位置
	private Vector3 bottomPos;                                //UI 底部菜单栏 初始位置
	     
	private Tweener progressTweener;                          //UI底部进度条Tween
	
    private float progressPosY;                               //进度条 位置Y
    private float progressSizeX;                              //进度条 Sizex

	/// <summary>
	/// Ascending score thresholds, one per stage and one entry per config ratio; the last entry is
	/// the full-bar score.
	/// </summary>
	private SList<int> nightmareStep;                           //3步数对应分数
	private int        score;                                   //目前总分
	private int        maxScore;//能量条满值
	
	private StarCount          _starCount;                         //Image star 显示数量
	/// <summary>
	/// Id of the frame callback that runs the multiplier countdown, or -1 when none is registered.
	/// </summary>
	private int                _starTag = -1;
	
	private int countDownTime;                                      //倒计时时间，单位毫秒
    /// <summary>
    /// Holds the running total after each scoring step, not the increment, so undo can restore the
    /// previous total by peeking.
    /// </summary>
    private Stack<int>         scoreStack;                          //撤销操作记录
	
	private GGameNightmareConfig nightmareConfig;                    //当前关卡噩梦模式的配置
	
	private float timeScale;                                         //倒计时动画的速度
	
	private int   _onTouchIndex;                                      //触摸消息index
	
	private bool canTipsClick;                                       //防止批量会出现批量点击
	private int streakTipWaitTag;
	private int streakTipTick;

	public GameInnerNightmare(UIElement_nightmare model)
	{
		_model = model;
		
		topPos = _model.top.transform.localPosition;
		bottomPos = _model.Button_close.transform.localPosition;
        progressPosY         = _model.progress_fill.transform.localPosition.y;
		progressSizeX        = _model.progress_fill.transform.sizeDelta.x;

		_model.reward0.click = onReward0Click;
        _model.reward1.click = onReward1Click;
        _model.reward2.click = onReward2Click;
        _model.Button_close.click = OpenSet;
        _model.star.getPointer().onClick = onStarClick;
        
        _onTouchIndex = hme.addListener(HEvent.TOUCH,OnTouch);
	}

	public void show()
	{
		_model.setActive(false);
		
		//数据初始化
		score = 0;
		_starCount = StarCount.ONE;
		clearStarTag();
		countDownTime = 0;
		scoreStack = new Stack<int>(); //撤销操作记录
        
        refreshStar();

        //读取配置 
        int nightmareId = Singleton<CardConditionUtil>.Instance.getNightmareId();
        nightmareConfig = GGameNightmareConfig.getG(nightmareId);
		if (nightmareConfig != null)
        {
            //只改动画速度3.5->2.8
            float needTime = 2.8f;
            float spineTime = nightmareConfig.streakCountdown/1000.0f;
            // Scales the star animation so it lasts 2.8 s whatever the countdown is, e.g. a 3500
            // ms countdown gives 2.8 / 3.5 = 0.8.
            timeScale = needTime / spineTime;

            //得到3个节点值
            int allDesktopNodeCount = HGameC.card.GetCardSceneBase().GetCardSceneData().getAllDesktopNodeCount(true);
            int[] ratios = nightmareConfig.stepRatio;
            nightmareStep = new SList<int>(3);
            for (int i = 0; i < ratios.Length; i++)
            {
                // Integer percentage of the desktop card count, e.g. ratios {30,60,100} with 52
                // cards give thresholds 15, 31, 52.
                int step = ratios[i] * allDesktopNodeCount / 100;
                nightmareStep.add(step);
            }
            maxScore = nightmareStep.getLast();

            //进度条初始化
            _model.progress_fill.transform.localPosition = new Vector3(0, progressPosY);
            // Progress and reward icons are only initialised when a config exists; without one
            // every scoring method returns early.
            RefreshStep(0);
        }
        
        _model.tips.setActive(false);
        canTipsClick = true;
	}

	public virtual void PlayAppear()
	{
		_model.setActive(true);
        // Starts 100 units above and below the cached positions and slides both into place over
        // 0.8 s.
        _model.top.transform.localPosition = topPos + new Vector3(0,100);
        _model.top.transform.DOLocalMoveY(topPos.y, 0.8f);
        
        _model.Button_close.transform.localPosition = bottomPos + new Vector3(0,-100);
        _model.Button_close.transform.DOLocalMoveY(bottomPos.y, 0.8f);
	}
	
	//飞星星到进度条
	public void FlyToProgressBar(Transform trans)
	{
		if (nightmareConfig == null)
		{
			return;
		}

		//分数刷新
		int num = getStarNum();
		// The flying animation runs after an async load, but the score and bar are updated at once
		// in the lines below.
		FlyToProgressBar(trans,num);
		
		//总分刷新
		score += num;

		//记录信息操作，便于撤销
        scoreStack.Push(score);
        
		//刷新进度条
        refreshProgress();
	}
    
    /// 飞向进度条
    private void FlyToProgressBar(Transform trans,int num)
    {
	    LoadControl.loadOne(CardResource.PATH_WORM_TEXT,()=>{
		    Transform parent = trans.parent;
		    Vector3 originPos = trans.localPosition;
		    // Reparents the star to the card desktop so it can travel across the scene, then
		    // converts the progress fill's UI-camera screen point into desktop-local coordinates
		    // through the card camera.
		    trans.SetParent(HGameC.card.GetCardSceneBase().desktopTrans);
		    trans.localRotation = Quaternion.identity;
		    Camera cardCamera = GameObject.Find("CardCamera").GetComponent<Camera>();
		    Vector2 pos = UIControl.getUICameraComponent().WorldToScreenPoint(_model.progress_fill.transform.position);
		    if (RectTransformUtility.ScreenPointToLocalPointInRectangle((RectTransform)HGameC.card.GetCardSceneBase().desktopTrans, pos, cardCamera, out Vector2 tipPos))
		    {
			    //使用路线动画生成器
			    Vector3[] paths = new Vector3[3];
			    paths[0] = trans.localPosition;
			    Vector3 pos1 = new Vector3();
			    paths[2] = tipPos;
			    pos1.y = trans.localPosition.y;
			    pos1.x = tipPos.x;
			    // The middle control point keeps the start height and takes the target x, so the
			    // Catmull-Rom path curves sideways first and then towards the bar.
			    paths[1] = pos1;
			    trans.DOLocalPath(paths, 0.85f, PathType.CatmullRom, PathMode.Full3D).SetEase(Ease.InSine).onComplete = (() =>
			    {
				    if (parent != null)
				    {
					    // Returns the star to its old parent and position, hides that parent, and
					    // spawns a rising "+num" label that destroys itself after one second.
					    trans.setCusParent(parent);
					    trans.localPosition = originPos;
					    
					    parent.gameObject.SetActive(false);

					    GameObject wormText = LoadControl.getAsset(CardResource.PATH_WORM_TEXT);
					    wormText.transform.setCusParent(_model.progress.transform);
					    wormText.transform.localPosition = _model.progress_mask.transform.localPosition + _model.progress_fill.transform.localPosition;
					    wormText.GetComponent<Text>().text = "+" + num;
					    wormText.transform.DOLocalMoveY(50, 1).OnComplete((() =>
					    {
						    GameObject.Destroy(wormText);
					    }));
					    LoadControl.unloadOne(CardResource.PATH_WORM_TEXT);
				    }
			    });
		    }
	    },-1);
    }
    
    /// 点击使用Coninue 时触发
	public void ContinueClick()
	{
		if (nightmareConfig == null)
		{
			return;
		}
		int streakTimes = HGameC.card.GetGameInnerUI().rewardLogic.getContinueStreakTimes();
		// Below the first streak threshold the multiplier and countdown are left as they are; only
		// the star display is redrawn.
		if (streakTimes >= GGlobal.nightmareStreak2)
		{
			//在可星星变长一级时，同步刷新倒计时和spine
			countDownTime = nightmareConfig.streakCountdown;//设置倒计时时间
			//读取连击数并设置spine对应
			if (streakTimes >= GGlobal.nightmareStreak3)
			{
				_starCount = StarCount.THREE;
				
				_model.Image_star1.skeleton.AnimationState.SetAnimation(0, "chuxian", false);
				_model.Image_star2.skeleton.AnimationState.SetAnimation(0, "chuxian", false);
				
				_model.Image_star1.skeleton.AnimationState.TimeScale = timeScale;
				_model.Image_star2.skeleton.AnimationState.TimeScale = timeScale;
			}
			else
			{
				_starCount = StarCount.TWO;
				_model.Image_star1.skeleton.AnimationState.SetAnimation(0, "chuxian", false);
				_model.Image_star1.skeleton.AnimationState.TimeScale = timeScale;
			}
			clearStarTag();
			_starTag = TimeDriver.instance.setFrame(onFrame);
		}
		refreshStar();
	}
	
	//清除倒计时
    private void clearStarTag()
    {
	    if (_starTag != -1)
	    {
		    TimeDriver.instance.clearFrame(_starTag);
		    _starTag = -1;
	    }
    }
	
	/// 倒计时精灵动画
	private void onFrame(int delay)
	{
		// Checked before subtracting, so the reset happens on the first frame after the countdown
		// reaches zero or below.
		if (countDownTime <= 0)
		{
			_starCount = StarCount.ONE;
			refreshStar();
			clearStarTag();
			return;
		}
		countDownTime -= delay;
	}

	/// 打断后重置 StarCount   被外部调用
	public void breakReward()
	{
		_starCount = StarCount.ONE;
		refreshStar();
		clearStarTag();
	}

	/// 是否需要撤销记录的同步更改
	public void operateUndo()
	{
		// Empty history means nothing to undo; otherwise the latest total is dropped and the
		// previous one, or 0, becomes the score. For example, totals 1, 3, 6 go back to 3.
		if (scoreStack == null || scoreStack.Count == 0)
		{
			return;
		}

		scoreStack.Pop();
		score = scoreStack.Count == 0 ? 0 : scoreStack.Peek();
		// Undo also drops the multiplier back to one and stops its countdown.
		breakReward();
		refreshProgress();
	}
	
	/// <summary>
	/// Star multiplier level; ONE shows no extra star sprites, TWO shows one and THREE shows two.
	/// </summary>
	private enum StarCount
	{
		ONE,
		TWO,
		THREE,
	}

	/// 刷新Spine显示数量
	private void refreshStar()
	{
		switch (_starCount)
		{
			case StarCount.TWO : 
				_model.Image_star1.setActive(true);
				_model.Image_star2.setActive(false);
				break;
			case StarCount.THREE : 
				_model.Image_star1.setActive(true);
				_model.Image_star2.setActive(true);
				break;
			default : 
				_model.Image_star1.setActive(false);
				_model.Image_star2.setActive(false);
				break;
		}
	}
	
	/// 获取 starNum  对应1-3spine 播放动画 间隔个数
	private int getStarNum()
	{
		switch (_starCount)
		{
			case StarCount.TWO : return 2;
			case StarCount.THREE : return 3;
			default : return 1;
		}
	}
	
	/// 移动进度条
	private void refreshProgress()
	{
		float curPosX = _model.progress_fill.transform.localPosition.x;
		
		// Each stage takes an equal share of the bar, and progress within a stage is linear
		// between thresholds. Thresholds 15, 31, 52 and score 20 give 1/3 + (20-15)/(31-15)/3 ≈
		// 0.4375 of the bar.
		if (curPosX < progressSizeX || score <= maxScore)
		{
			//计算目标坐标
			float proportion = 0;
			int   lastStep   = 0;
			foreach (int step in nightmareStep)
			{
				if (score < step)
				{
					proportion += ((float)(score - lastStep)) / (step - lastStep) / nightmareStep.Count;
					break;
				}
				lastStep   =  step;
				proportion += 1.0f / nightmareStep.Count;
			}
			// A score at or past every threshold adds a full share for each stage, so the
			// proportion is clamped to the full bar.
			if (proportion > 1)
			{
				proportion = 1;
			}
			float targetPosX = proportion * progressSizeX;
			
			if (progressTweener != null)
			{
				// Any bar tween still running is jumped to its end first, and the new tween starts
				// from that position, so tweens never overlap.
				progressTweener.Complete();
				curPosX = _model.progress_fill.transform.localPosition.x;
			}
			//移动滑条
			progressTweener = DOTween.To(() => curPosX, x =>
					{
						curPosX = x;
						_model.progress_fill.transform.localPosition = new Vector3(curPosX,progressPosY);
					},targetPosX,0.5f);
			//控制图片显示
			int rewardStep = getRewardStep();
            RefreshStep(rewardStep);
		}
	}

	/// 刷新奖励图片显示
	private void RefreshStep(int step)
	{
		// Each of the three reward slots shows its open image once its stage is reached and its
		// closed image before that.
		_model.open.setActive(step >= 1);
		_model.close.setActive(step < 1);

		_model.open1.setActive(step >= 2);
		_model.close1.setActive(step < 2);

		_model.open2.setActive(step >= 3);
		_model.close2.setActive(step < 3);
	}
	
	/// 获取当前达成奖励的位置  被外部调用
	public int getRewardStep()
	{
		// Counts leading thresholds that the score has reached, e.g. thresholds 15, 31, 52 with
		// score 31 give 2.
		int result = 0; //用于判断是否需要刷新节点状态
		for (int i = 0; i < nightmareStep.Count; i++)
		{
			if (nightmareStep[i] > score)
			{
				break;
			}
			result = i + 1;
		}
		return result;
	}
	
	/// 奖励物品tip展示
	private void showReward(int index,GameObject target)
	{
		SList<ItemData> items = new SList<ItemData>();
		// A reward index outside the global reward list shows the tip with an empty item list.
		if (GGlobal.nightmareRewards.Length > index)
		{
			items.addAll(RewardConfig.get(GGlobal.nightmareRewards[index]).getShowItems());
		}
		HGameUI.itemTips.showTips(HGameUI.gameInner, items, target, true);
	}
    private void onReward0Click()
    {
        showReward(0,_model.reward0.gameObject);
    }
    private void onReward1Click()
    {
        showReward(1,_model.reward1.gameObject);
    }
    private void onReward2Click()
    {
        showReward(2,_model.reward2.gameObject);
    }

    /// 显示主面板
    private void OpenSet()
    {
        HGameUI.nightmareEndGame.show(false);
    }
    
    private void onStarClick()
    {
	    _model.Text_tips.setString(GTextEnum.NightmareStarTip);
	    showStreakTips();
    }
    
    private void showStreakTips()
    {
	    // canTipsClick blocks re-entry while the tip is showing, so repeated taps do not start
	    // more intervals.
	    if (!canTipsClick)
	    {
		    return;
	    }
	    _model.tips.setActive(true);
	    canTipsClick = false;
	    streakTipTick = 5;
	    // Ticks once a second from 5, so the tip hides itself after about five seconds unless a
	    // touch closes it sooner.
	    streakTipWaitTag = TimeDriver.instance.setInterval(time =>
	    {
		    streakTipTick --;
		    if (streakTipTick <= 0)
		    {
			    clearStreakTipTickTag();
			    return;
		    }
	    },1000);
    }

    private void clearStreakTipTickTag()
    {
	    _model.tips.setActive(false);
	    if (streakTipWaitTag > 0)
	    {
		    TimeDriver.instance.clearInterval(streakTipWaitTag);
		    streakTipWaitTag = 0;
	    }
	    canTipsClick = true;
    }

    /// 触摸消息回调
    private void OnTouch(object obj)
    {
	    // The touch payload is cast to bool; only a true value while the tip is visible closes it
	    // early.
	    if ((bool)obj && _model.tips.gameObject.activeSelf)
	    {
		    clearStreakTipTickTag();
		    canTipsClick = true;
	    }
    }

    /// 销毁
	public void dispose()
	{
		clearStarTag();
		clearStreakTipTickTag();
		nightmareConfig = null;
		hme.removeListener(_onTouchIndex);
	}
}
