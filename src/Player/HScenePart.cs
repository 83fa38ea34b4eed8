using System;
using ShineEngine;

/// <summary>
/// 场景部件(热更)
/// Holds the scene-switch actions: work (mostly pop-ups) queued to run one at a time once the player is
/// back in the main hall. An action starts when its start check passes (and, when it needs the main hall,
/// the main hall is the current scene) and no guide is running; the next one waits until the running
/// action's over check returns true. The queue is worked every tick while the part is inited, and at once
/// through executeSwitchAction.
/// </summary>
public class HScenePart:ScenePart
{
	/** 处理间隔(毫秒) */
	private const int TickDelay=200;

	public HPlayer hme;

	/** 等待中的动作 */
	private SList<SwitchActionData> _actions=new SList<SwitchActionData>();

	/** 运行中的动作 */
	private SwitchActionData _running;

	/** 是否引导模式(暂停执行) */
	private bool _guideMode=false;

	/** 计时序号 */
	private int _tickIndex=-1;

	/** 延迟执行序号 */
	private int _delayIndex=-1;

	public override void setMe(Player player)
	{
		base.setMe(player);

		hme=(HPlayer)player;
	}

	protected override BaseData createPartData()
	{
		return new HScenePartData();
	}

	public override void init()
	{
		base.init();

		if(_tickIndex==-1)
		{
			_tickIndex=TimeDriver.instance.setInterval(onTick,TickDelay);
		}
	}

	public override void dispose()
	{
		base.dispose();

		if(_tickIndex!=-1)
		{
			TimeDriver.instance.clearInterval(_tickIndex);
			_tickIndex=-1;
		}

		if(_delayIndex!=-1)
		{
			TimeDriver.instance.clearTimeOut(_delayIndex);
			_delayIndex=-1;
		}

		clearSwitchActions();
		_guideMode=false;
	}

	/// <summary>
	/// 当前是否主大厅场景
	/// </summary>
	public bool isMainHall()
	{
		return HGameC.scene!=null && HGameC.scene.isSceneID(SceneType.MAIN_HALL);
	}

	/// <summary>
	/// 添加切换动作(需主大厅)
	/// </summary>
	public void addSwitchAction(Action action,Func<bool> overCheck)
	{
		addSwitchAction(action,overCheck,null,true);
	}

	/// <summary>
	/// 添加切换动作
	/// </summary>
	public void addSwitchAction(Action action,Func<bool> overCheck,bool needMainHall)
	{
		addSwitchAction(action,overCheck,null,needMainHall);
	}

	/// <summary>
	/// 添加切换动作(需主大厅,startCheck:能否开始)
	/// </summary>
	public void addSwitchAction(Action action,Func<bool> overCheck,Func<bool> startCheck)
	{
		addSwitchAction(action,overCheck,startCheck,true);
	}

	/// <summary>
	/// 添加切换动作(overCheck:动作是否结束;startCheck:能否开始,null为总能)
	/// </summary>
	public void addSwitchAction(Action action,Func<bool> overCheck,Func<bool> startCheck,bool needMainHall)
	{
		SwitchActionData data=new SwitchActionData();
		data.action=action;
		data.overCheck=overCheck;
		data.startCheck=startCheck;
		data.needMainHall=needMainHall;

		_actions.add(data);
	}

	/// <summary>
	/// 是否有切换动作(等待中或运行未结束)
	/// </summary>
	public bool hasSwitchAction()
	{
		return !_actions.isEmpty() || isRunning();
	}

	/// <summary>
	/// 清空切换动作
	/// </summary>
	public void clearSwitchActions()
	{
		_actions.clear();
		_running=null;
	}

	/// <summary>
	/// 设置引导模式(引导中不执行切换动作,结束时继续)
	/// </summary>
	public void setGuideModel(bool value)
	{
		_guideMode=value;

		if(!value)
		{
			executeSwitchAction(0);
		}
	}

	/// <summary>
	/// 检查引导模式:引导模式中但引导已不在进行时,退出引导模式
	/// </summary>
	public void checkGuideMode()
	{
		if(_guideMode && (HGameC.tutorial==null || !HGameC.tutorial.isTutorial()))
		{
			setGuideModel(false);
		}
	}

	/// <summary>
	/// 在某检查时机(GuideMode)检查引导模式;现有的时机(牌局中的操作)都按同一规则检查
	/// </summary>
	public void checkGuideMode(int mode)
	{
		checkGuideMode();
	}

	/// <summary>
	/// 恢复(退出引导模式)
	/// </summary>
	public void resumeGuideMode()
	{
		setGuideModel(false);
	}

	/// <summary>
	/// 执行切换动作(delay毫秒后,0为立即)
	/// </summary>
	public void executeSwitchAction(int delay)
	{
		if(delay<=0)
		{
			doExecute();
			return;
		}

		if(_delayIndex!=-1)
		{
			TimeDriver.instance.clearTimeOut(_delayIndex);
		}

		_delayIndex=TimeDriver.instance.setTimeOut(()=>
		{
			_delayIndex=-1;
			doExecute();
		},delay);
	}

	/// <summary>
	/// 计时
	/// </summary>
	private void onTick(int delay)
	{
		if(!me.system.inited())
			return;

		doExecute();
	}

	/// <summary>
	/// 运行中的动作是否未结束(结束且队列已空时派发676)
	/// </summary>
	private bool isRunning()
	{
		if(_running==null)
			return false;

		if(_running.overCheck==null || _running.overCheck())
		{
			_running=null;

			//队列已空:弹窗序列结束(HGameOuterUI监听676,重置winPopType)
			if(_actions.isEmpty())
				me.dispatch(676);

			return false;
		}

		return true;
	}

	/// <summary>
	/// 执行下一个可执行的动作
	/// </summary>
	private void doExecute()
	{
		if(_guideMode)
			return;

		if(isRunning())
			return;

		if(_actions.isEmpty())
			return;

		SwitchActionData data=_actions.get(0);

		if(data.needMainHall && !isMainHall())
			return;

		if(data.startCheck!=null && !data.startCheck())
			return;

		_actions.remove(0);
		_running=data;

		data.action();
	}

	/// <summary>
	/// 切换动作
	/// </summary>
	private class SwitchActionData
	{
		public Action action;

		public Func<bool> overCheck;

		public Func<bool> startCheck;

		public bool needMainHall;
	}
}
