/*
 * Drives one UI block through load, build, init, enter, exit and hide. show sets _isShow and loads
 * the resource group; the load callback builds the model once, runs registLogics and init once per
 * model, then runs doEnter, afterEnter and showOver. hide runs doExit and afterExit, hides shown
 * children, then finishes in doHideOver, which destroys, deactivates or keeps the model by
 * _hideOverType. Player listeners and timers live only between doEnter and doExit. _loadIndex lets
 * a hide or a reload during loading discard the pending load.
 */
using System;
using ShineEngine;
using UnityEngine;

/// <summary>
/// UI逻辑基类:按资源组加载预制,建出模型,第一次显示时初始化;显示时进入(onEnter),隐藏时退出(onExit)。
/// 显示期间注册的计时与角色事件在隐藏时一并清除
/// </summary>
public class UILogicBase
{
	/// <summary>
	/// 隐藏完毕后预制的处理方式
	/// </summary>
	public enum HideOverType
	{
		/// <summary>
		/// 销毁预制(下次显示重新加载)
		/// </summary>
		Destroy=0,
		/// <summary>
		/// 隐藏预制(保留,下次直接显示)
		/// </summary>
		hide=1,
		/// <summary>
		/// 预制保持显示,只停掉逻辑
		/// </summary>
		STOP=2,
		/// <summary>
		/// 不走关闭表现,立即隐藏预制
		/// </summary>
		Force=3,
		/// <summary>
		/// 隐藏预制,等待下次显示(不销毁,与hide相同但保留加载的资源引用)
		/// </summary>
		HIDE_OVER_WAIT=4,
	}

	/// <summary>
	/// ID
	/// </summary>
	public int id=-1;

	/// <summary>
	/// 显示参数
	/// </summary>
	protected object[] _showArgs;

	/// <summary>
	/// 预制对象
	/// </summary>
	protected GameObject _modelObject;

	/// <summary>
	/// 模型
	/// </summary>
	protected UIModel _smodel;

	/// <summary>
	/// 要加载的资源组(第一个为模型预制)
	/// </summary>
	protected IntList _resourceList;

	/// <summary>
	/// 父逻辑
	/// </summary>
	private UILogicBase _parent;

	/// <summary>
	/// 子逻辑组
	/// </summary>
	private SList<UILogicBase> _logics=new SList<UILogicBase>();

	/// <summary>
	/// 隐藏完毕方式
	/// </summary>
	private HideOverType _hideOverType=HideOverType.Destroy;

	/// <summary>
	/// _isShow means a show was requested and not hidden since; it is set before loading finishes.
	/// </summary>
	private bool _isShow=false;
	/// <summary>
	/// _inited means init ran on the current model; destroyModel resets it, so init runs again on
	/// the next built model.
	/// </summary>
	private bool _inited=false;
	/// <summary>
	/// _entered means onEnter ran and onExit has not yet run; doEnter and doExit use it to stay
	/// idempotent.
	/// </summary>
	private bool _entered=false;
	private bool _loading=false;
	/// <summary>
	/// _hiding is true from hide until doHideOver; show uses it to cut a pending close short.
	/// </summary>
	private bool _hiding=false;
	private bool _resourceLoaded=false;
	/// <summary>
	/// 已加载的资源组
	/// </summary>
	private IntList _loadedList;
	/// <summary>
	/// _loadIndex is a load generation number. Each load and each hide during loading increments
	/// it, so an older callback sees a mismatch and only unloads its list.
	/// </summary>
	private int _loadIndex=0;

	/// <summary>
	/// 显示完毕回调(一次)
	/// </summary>
	private Action _showOverCall;

	/// <summary>
	/// 隐藏完毕回调组(一次)
	/// </summary>
	private SList<Action> _hideOverCalls=new SList<Action>();

	/// <summary>
	/// 角色事件监听(类型,方法)
	/// </summary>
	private SList<PlayerEventListener> _playerListeners=new SList<PlayerEventListener>();

	/// <summary>
	/// 计时组(隐藏时清除)
	/// </summary>
	private IntSet _timeOuts=new IntSet();
	/// <summary>
	/// Timer ids from TimeDriver, kept so that clearAllTime can cancel every timer still running
	/// when the logic exits.
	/// </summary>
	private IntSet _intervals=new IntSet();
	private IntSet _frames=new IntSet();
	private IntSet _updates=new IntSet();
	private IntSet _fixedUpdates=new IntSet();

	/// <summary>
	/// 自己(当前角色)
	/// </summary>
	public Player me
	{
		get {return GameC.player;}
	}

	/// <summary>
	/// 构造(设置ID)
	/// </summary>
	public virtual void construct(int id)
	{
		this.id=id;
	}

	/// <summary>
	/// 是否显示中
	/// </summary>
	public bool isShow
	{
		get {return _isShow;}
	}

	/// <summary>
	/// 是否初始化过
	/// </summary>
	public bool inited
	{
		get {return _inited;}
	}

	/// <summary>
	/// 是否显示中且已初始化(模型可用)
	/// </summary>
	public bool isShowAndInited
	{
		// This also requires _entered, so it is false while loading and inside a hide that has
		// already exited.
		get {return _isShow && _inited && _entered;}
	}

	/// <summary>
	/// 预制对象
	/// </summary>
	public GameObject gameObject
	{
		get {return _modelObject;}
	}

	/// <summary>
	/// 模型
	/// </summary>
	public UIModel getSModel()
	{
		return _smodel;
	}

	/// <summary>
	/// 父逻辑
	/// </summary>
	public UILogicBase getParent()
	{
		return _parent;
	}

	/// <summary>
	/// 设置隐藏完毕方式
	/// </summary>
	public void setHideOverType(HideOverType type)
	{
		_hideOverType=type;
	}

	//--子逻辑--//

	/// <summary>
	/// 添加子逻辑(随本逻辑析构)
	/// </summary>
	public void addLogic(UILogicBase logic)
	{
		// Adding a child that already has this parent does nothing, so _logics holds each child
		// once.
		if(logic==null || logic._parent==this)
			return;

		logic._parent=this;
		_logics.add(logic);
	}

	/// <summary>
	/// 子逻辑组
	/// </summary>
	public SList<UILogicBase> getLogics()
	{
		return _logics;
	}

	/// <summary>
	/// 注册子逻辑(第一次初始化前调用)
	/// </summary>
	protected virtual void registLogics()
	{

	}

	/// <summary>
	/// 创建模型(子类返回生成的UIModel)
	/// </summary>
	protected virtual UIModel createModel()
	{
		return new UIModel();
	}

	//--显示--//

	/// <summary>
	/// 显示(args为显示参数)
	/// </summary>
	public void show(params object[] args)
	{
		// The args are stored even when the logic is already showing, so a show during loading
		// passes the newest args to onEnter.
		_showArgs=args ?? new object[0];

		if(_hiding)
		{
			// hideCancel by default finishes the pending hide through doHideOver before the show
			// starts again.
			hideCancel();
		}

		if(_isShow)
			return;

		_isShow=true;

		beforeExecuteShow();
	}

	/// <summary>
	/// 显示中则按新参数重新进入,否则显示
	/// </summary>
	public void showOrRefresh(params object[] args)
	{
		// Only a logic that has entered is re-entered: the timers and listeners are cleared and
		// added again around onExit and onEnter, but afterExit and afterEnter are not called, so
		// the UI control is not notified again.
		if(_isShow && _entered)
		{
			_showArgs=args ?? new object[0];
			doExit();
			doEnter();
			return;
		}

		show(args);
	}

	/// <summary>
	/// 执行显示前(默认加载资源,加载完执行显示)
	/// </summary>
	protected virtual void beforeExecuteShow()
	{
		load();
	}

	/// <summary>
	/// 默认的模型资源(资源组为空时)
	/// </summary>
	protected virtual void makeModelResources(IntList list)
	{

	}

	/// <summary>
	/// 加载资源组,完毕后执行显示
	/// </summary>
	protected void load()
	{
		if(_resourceList==null)
			_resourceList=new IntList();

		// The list is filled once and then kept, so later shows reuse it; if makeModelResources
		// adds nothing, the empty list is still passed to loadList.
		if(_resourceList.isEmpty())
		{
			makeModelResources(_resourceList);
		}

		//同一组资源已加载着(预制保留时),直接显示
		if(_resourceLoaded && _loadedList==_resourceList)
		{
			executeShow();
			return;
		}

		// The callback captures this generation; any later load or hide during loading changes
		// _loadIndex and makes this callback stale.
		int index=++_loadIndex;
		_loading=true;

		// The list is captured so the callback loads and unloads exactly this list even if
		// _resourceList is replaced before it runs.
		IntList list=_resourceList;

		LoadControl.loadList(list,()=>
		{
			if(index!=_loadIndex)
			{
				LoadControl.unloadList(list);
				return;
			}

			_loading=false;

			//换了资源组的,放掉旧的
			if(_resourceLoaded && _loadedList!=null)
			{
				LoadControl.unloadList(_loadedList);
			}

			// The loaded list is remembered so the next load can skip reloading it and
			// destroyModel can unload it.
			_loadedList=list;
			_resourceLoaded=true;

			executeShow();
		});
	}

	/// <summary>
	/// 资源到位后执行显示
	/// </summary>
	private void executeShow()
	{
		// The logic may have been hidden before this runs; then nothing is built or entered.
		if(!_isShow)
			return;

		if(_modelObject==null)
		{
			makeModelObject();
		}

		if(!_inited)
		{
			// registLogics runs before init so that child logics exist when init runs.
			_inited=true;
			registLogics();
			init();
		}

		// Models kept by a hide that only deactivates them are turned back on here.
		if(_modelObject!=null && !_modelObject.activeSelf)
		{
			_modelObject.SetActive(true);
		}

		doEnter();

		//进入时又隐藏了(已退出)
		if(!_isShow)
			return;

		afterEnter();

		showOver();
	}

	/// <summary>
	/// 建出预制与模型
	/// </summary>
	private void makeModelObject()
	{
		GameObject obj=null;

		if(_resourceList!=null && !_resourceList.isEmpty())
		{
			// The first resource id names the model prefab.
			string name=LoadControl.getResourceNameByID(_resourceList.get(0));

			if(!string.IsNullOrEmpty(name))
			{
				obj=LoadControl.getAsset(name);
			}
		}

		//没有模型资源的:按类名加载预制(缺美术资源时为空白占位,同缺失的界面预制)
		if(obj==null)
		{
			// The fallback uses the prefab in Resources named after the runtime class, or else a
			// new empty object with a RectTransform.
			GameObject prefab=Resources.Load<GameObject>(GetType().Name);
			obj=prefab!=null ? UnityEngine.Object.Instantiate(prefab) : new GameObject(GetType().Name,typeof(RectTransform));
			obj.name=GetType().Name;
		}

		_modelObject=obj;

		_smodel=createModel();

		// createModel may return null; then no UIModel wraps the object.
		if(_smodel!=null)
		{
			_smodel.init(obj);
		}

		initModelObject();
	}

	/// <summary>
	/// 预制建出后(默认挂到父逻辑或UI根下)
	/// </summary>
	protected virtual void initModelObject()
	{
		// A child attaches under its parent's model only if that model exists at build time;
		// otherwise it attaches to the UI root.
		Transform parent=_parent!=null && _parent._modelObject!=null ? _parent._modelObject.transform : UIControl.getUIRoot().transform;

		_modelObject.transform.SetParent(parent,false);
	}

	/// <summary>
	/// 初始化(第一次显示时,模型已建出)
	/// </summary>
	protected virtual void init()
	{

	}

	private void doEnter()
	{
		if(_entered)
			return;

		_entered=true;

		// _entered is set before onEnter, so listeners registered inside onEnter are added at
		// once.
		addPlayerListeners();

		onEnter();
	}

	private void doExit()
	{
		if(!_entered)
			return;

		_entered=false;

		// onExit runs while timers and listeners are still active; only afterwards are all of them
		// removed.
		onExit();

		removePlayerListeners();
		clearAllTime();
	}

	/// <summary>
	/// 进入之后(框架用,通知UI控制)
	/// </summary>
	protected virtual void afterEnter()
	{

	}

	/// <summary>
	/// 退出之后(框架用,通知UI控制)
	/// </summary>
	protected virtual void afterExit()
	{

	}

	/// <summary>
	/// 进入(每次显示)
	/// </summary>
	protected virtual void onEnter()
	{

	}

	/// <summary>
	/// 退出(每次隐藏)
	/// </summary>
	protected virtual void onExit()
	{

	}

	/// <summary>
	/// 显示完毕(显示表现放在showOverEx)
	/// </summary>
	protected virtual void showOver()
	{
		showOverEx();

		// The callback is cleared before it is called, so it runs once and may set a new callback.
		Action func=_showOverCall;
		_showOverCall=null;

		if(func!=null)
			func();
	}

	/// <summary>
	/// 显示完毕的表现
	/// </summary>
	protected virtual void showOverEx()
	{

	}

	/// <summary>
	/// 显示被取消(加载中隐藏)
	/// </summary>
	protected virtual void showCancel()
	{

	}

	/// <summary>
	/// 设置显示完毕回调(替换)
	/// </summary>
	public void setShowOverCall(Action func)
	{
		_showOverCall=func;
	}

	//--隐藏--//

	/// <summary>
	/// 隐藏
	/// </summary>
	public void hide()
	{
		if(!_isShow)
			return;

		_isShow=false;

		// A hide during loading invalidates the pending callback; nothing was entered, so only
		// showCancel and the hide callbacks run, and _hiding stays false.
		if(_loading)
		{
			++_loadIndex;
			_loading=false;
			showCancel();
			callHideOverCalls();
			return;
		}

		// The logic exits itself before hiding its children.
		preHide();

		doExit();

		afterExit();

		hideLogics();

		// _hiding must be set before hideOver, because doHideOver returns without doing anything
		// when the flag is false.
		_hiding=true;

		// Force goes straight to doHideOver and skips any close effect an overridden hideOver
		// would play.
		if(_hideOverType==HideOverType.Force)
		{
			doHideOver();
		}
		else
		{
			hideOver();
		}
	}

	/// <summary>
	/// 隐藏前
	/// </summary>
	protected virtual void preHide()
	{

	}

	/// <summary>
	/// 隐藏完毕(关闭表现播完后调用基类)
	/// </summary>
	protected virtual void hideOver()
	{
		doHideOver();
	}

	/// <summary>
	/// 关闭表现被取消(隐藏中又显示)
	/// </summary>
	protected virtual void hideCancel()
	{
		doHideOver();
	}

	/// <summary>
	/// 真正隐藏完毕
	/// </summary>
	private void doHideOver()
	{
		// The guard makes the end of a hide run once, whether it is reached through hideOver or
		// through hideCancel.
		if(!_hiding)
			return;

		_hiding=false;

		if(_modelObject!=null)
		{
			// Only Destroy frees the model and only STOP leaves it active; every other type
			// deactivates it.
			switch(_hideOverType)
			{
				case HideOverType.Destroy:
				{
					destroyModel();
				}
					break;
				case HideOverType.STOP:
					break;
				default:
				{
					_modelObject.SetActive(false);
				}
					break;
			}
		}

		onHideOver();

		callHideOverCalls();
	}

	/// <summary>
	/// 隐藏完毕后(框架用)
	/// </summary>
	protected virtual void onHideOver()
	{

	}

	private void callHideOverCalls()
	{
		if(_hideOverCalls.isEmpty())
			return;

		// The list is swapped out before the callbacks run, so a callback added during the loop
		// waits for the next hide.
		SList<Action> list=_hideOverCalls;
		_hideOverCalls=new SList<Action>();

		for(int i=0,len=list.size();i<len;++i)
		{
			list.get(i)();
		}
	}

	/// <summary>
	/// 设置隐藏完毕回调(替换已有的)
	/// </summary>
	public void setHideOverCall(Action func)
	{
		_hideOverCalls.clear();

		if(func!=null)
			_hideOverCalls.add(func);
	}

	/// <summary>
	/// 添加隐藏完毕回调
	/// </summary>
	public void addHideOverCall(Action func)
	{
		if(func!=null)
			_hideOverCalls.add(func);
	}

	/// <summary>
	/// Esc键隐藏(显示中则隐藏并返回true)
	/// </summary>
	public virtual bool escHide()
	{
		if(!_isShow)
			return false;

		hide();
		return true;
	}

	private void hideLogics()
	{
		for(int i=0,len=_logics.size();i<len;++i)
		{
			UILogicBase logic=_logics.get(i);

			// Only children that are showing are hidden.
			if(logic._isShow)
			{
				logic.hide();
			}
		}
	}

	/// <summary>
	/// 销毁预制与模型(下次显示重新建出,不重新初始化以外的数据)
	/// </summary>
	private void destroyModel()
	{
		for(int i=0,len=_logics.size();i<len;++i)
		{
			//a sub-logic never shown has built nothing to release
			if(_logics.get(i)._inited)
				_logics.get(i).dispose();
		}

		// Registrations are dropped because init runs again on the next show; otherwise
		// registrations made there would be doubled.
		if(_inited)
		{
			_inited=false;
			dispose();
			_playerListeners.clear();
		}

		if(_smodel!=null)
		{
			_smodel.doDispose();
			_smodel=null;
		}

		if(_modelObject!=null)
		{
			UnityEngine.Object.Destroy(_modelObject);
			_modelObject=null;
		}

		// Unloading here makes the next show load the resource group again.
		if(_resourceLoaded && _loadedList!=null)
		{
			LoadControl.unloadList(_loadedList);
			_loadedList=null;
			_resourceLoaded=false;
		}
	}

	/// <summary>
	/// 析构(预制销毁时;子类释放init里建的东西)
	/// </summary>
	protected virtual void dispose()
	{

	}

	/// <summary>
	/// 屏幕尺寸变化
	/// </summary>
	protected virtual void onResize()
	{

	}

	/// <summary>
	/// 屏幕尺寸变化(框架调用,显示中才处理)
	/// </summary>
	public void resize()
	{
		// Each child checks its own state in its own resize call.
		if(!isShowAndInited)
			return;

		onResize();

		for(int i=0,len=_logics.size();i<len;++i)
		{
			_logics.get(i).resize();
		}
	}

	//--角色事件--//

	/// <summary>
	/// 注册角色事件(显示期间生效)
	/// </summary>
	protected void registPlayerEventListener(int type,Action<object> func)
	{
		PlayerEventListener listener=new PlayerEventListener();
		listener.type=type;
		listener.func=func;
		_playerListeners.add(listener);

		// Before entering, the listener is only stored; doEnter adds it later.
		if(_entered)
		{
			addPlayerListener(listener);
		}
	}

	/// <summary>
	/// 注册角色事件(无参,显示期间生效)
	/// </summary>
	protected void registPlayerEventListener(int type,Action func)
	{
		registPlayerEventListener(type,obj=>func());
	}

	private void addPlayerListener(PlayerEventListener listener)
	{
		// An index of -1 means the listener is not added; with no player at enter time it stays
		// unadded until the next enter.
		if(listener.index!=-1 || GameC.player==null)
			return;

		listener.index=GameC.player.addListener(listener.type,listener.func);
	}

	private void addPlayerListeners()
	{
		for(int i=0,len=_playerListeners.size();i<len;++i)
		{
			addPlayerListener(_playerListeners.get(i));
		}
	}

	private void removePlayerListeners()
	{
		for(int i=0,len=_playerListeners.size();i<len;++i)
		{
			PlayerEventListener listener=_playerListeners.get(i);

			if(listener.index!=-1)
			{
				if(GameC.player!=null)
					GameC.player.removeListener(listener.index);

				listener.index=-1;
			}
		}
	}

	//--计时--//

	protected int setTimeOut(Action func,int delay)
	{
		int index=-1;

		// The wrapper removes its own id when the timer fires, so clearAllTime does not clear a
		// timer that has already run.
		index=TimeDriver.instance.setTimeOut(()=>
		{
			_timeOuts.remove(index);
			func();
		},delay);

		_timeOuts.add(index);
		return index;
	}

	protected void clearTimeOut(int index)
	{
		_timeOuts.remove(index);
		TimeDriver.instance.clearTimeOut(index);
	}

	protected int setInterval(Action<int> func,int delay)
	{
		int index=TimeDriver.instance.setInterval(func,delay);
		_intervals.add(index);
		return index;
	}

	protected int setIntervalFixed(Action func,int delay)
	{
		// Fixed intervals share the _intervals set and clearInterval with normal intervals.
		int index=TimeDriver.instance.setIntervalFixed(func,delay);
		_intervals.add(index);
		return index;
	}

	protected void clearInterval(int index)
	{
		_intervals.remove(index);
		TimeDriver.instance.clearInterval(index);
	}

	protected int setFrame(Action<int> func)
	{
		int index=TimeDriver.instance.setFrame(func);
		_frames.add(index);
		return index;
	}

	protected void clearFrame(int index)
	{
		_frames.remove(index);
		TimeDriver.instance.clearFrame(index);
	}

	protected int setUpdate(Action func)
	{
		int index=TimeDriver.instance.setUpdate(func);
		_updates.add(index);
		return index;
	}

	protected void clearUpdate(int index)
	{
		_updates.remove(index);
		TimeDriver.instance.clearUpdate(index);
	}

	protected int setFixedUpdate(Action func)
	{
		int index=TimeDriver.instance.setFixedUpdate(func);
		_fixedUpdates.add(index);
		return index;
	}

	protected void clearFixedUpdate(int index)
	{
		_fixedUpdates.remove(index);
		TimeDriver.instance.clearFixedUpdate(index);
	}

	/// <summary>
	/// 清除显示期间的全部计时
	/// </summary>
	private void clearAllTime()
	{
		// Each set is cleared through TimeDriver and then emptied, so ids are not cleared twice on
		// the next exit.
		_timeOuts.forEach(k=>TimeDriver.instance.clearTimeOut(k));
		_timeOuts.clear();

		_intervals.forEach(k=>TimeDriver.instance.clearInterval(k));
		_intervals.clear();

		_frames.forEach(k=>TimeDriver.instance.clearFrame(k));
		_frames.clear();

		_updates.forEach(k=>TimeDriver.instance.clearUpdate(k));
		_updates.clear();

		_fixedUpdates.forEach(k=>TimeDriver.instance.clearFixedUpdate(k));
		_fixedUpdates.clear();
	}

	/// <summary>
	/// 角色事件监听
	/// </summary>
	private class PlayerEventListener
	{
		public int type;

		public Action<object> func;

		/// <summary>
		/// The listener id returned by the player, or -1 while the listener is not added.
		/// </summary>
		public int index=-1;
	}
}
