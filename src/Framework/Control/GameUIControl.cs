using System;
using ShineEngine;

/// <summary>
/// 游戏UI控制:按ID登记界面(单例与多实例),按类型打开界面,提示与网络等待
/// </summary>
public class GameUIControl
{
	/// <summary>
	/// 按ID显示界面
	/// </summary>
	public const int ShowType_UI=0;

	/// <summary>
	/// 界面组
	/// </summary>
	public IntObjectMap<GameUIBase> uiDic=new IntObjectMap<GameUIBase>();

	/// <summary>
	/// 多实例界面构造
	/// </summary>
	private IntObjectMap<Func<GameUIBase>> _multiMakers=new IntObjectMap<Func<GameUIBase>>();

	/// <summary>
	/// 多实例界面池
	/// </summary>
	private IntObjectMap<SList<GameUIBase>> _multiDic=new IntObjectMap<SList<GameUIBase>>();

	/// <summary>
	/// 是否初始化过
	/// </summary>
	private bool _inited=false;

	/// <summary>
	/// 上次屏幕宽
	/// </summary>
	private int _lastWidth=-1;
	/// <summary>
	/// 上次屏幕高
	/// </summary>
	private int _lastHeight=-1;

	/// <summary>
	/// 是否初始化过
	/// </summary>
	public bool inited()
	{
		return _inited;
	}

	/// <summary>
	/// 初始化(登记各界面,开始检测屏幕尺寸)
	/// </summary>
	public virtual void init()
	{
		_inited=true;

		initUI();

		_lastWidth=UnityEngine.Screen.width;
		_lastHeight=UnityEngine.Screen.height;
		TimeDriver.instance.setInterval(checkResize,500);
	}

	/// <summary>
	/// 登记各界面(热更层覆写)
	/// </summary>
	protected virtual void initUI()
	{

	}

	private void checkResize(int delay)
	{
		int w=UnityEngine.Screen.width;
		int h=UnityEngine.Screen.height;

		if(w==_lastWidth && h==_lastHeight)
			return;

		_lastWidth=w;
		_lastHeight=h;

		uiDic.forEachValue(v=>v.resize());
	}

	/// <summary>
	/// 登记界面(已construct过)
	/// </summary>
	public void registUI(GameUIBase ui)
	{
		uiDic.put(ui.id,ui);
	}

	/// <summary>
	/// 登记多实例界面(每次取用时取空闲的或新建)
	/// </summary>
	public void registMultiUI(int id,Func<GameUIBase> maker)
	{
		_multiMakers.put(id,maker);
	}

	/// <summary>
	/// 取一个空闲的多实例界面(没有则新建)
	/// </summary>
	public GameUIBase getMultiUI(int id)
	{
		Func<GameUIBase> maker=_multiMakers.get(id);

		if(maker==null)
		{
			Ctrl.errorLog("未登记的多实例界面:",id);
			return null;
		}

		SList<GameUIBase> list=_multiDic.get(id);

		if(list==null)
		{
			_multiDic.put(id,list=new SList<GameUIBase>());
		}

		for(int i=0,len=list.size();i<len;++i)
		{
			GameUIBase v=list.get(i);

			if(!v.isShow)
				return v;
		}

		GameUIBase re=maker();
		list.add(re);
		return re;
	}

	/// <summary>
	/// 按ID取界面
	/// </summary>
	public GameUIBase getUIByID(int id)
	{
		return uiDic.get(id);
	}

	/// <summary>
	/// 隐藏全部界面
	/// </summary>
	public void hideAllUI()
	{
		uiDic.forEachValueS(v=>
		{
			if(v.isShow)
				v.hide();
		});

		_multiDic.forEachValueS(list=>
		{
			for(int i=0,len=list.size();i<len;++i)
			{
				GameUIBase v=list.get(i);

				if(v.isShow)
					v.hide();
			}
		});
	}

	/// <summary>
	/// 按类型显示(args[0]类型,args[1]ID,之后为显示参数)
	/// </summary>
	public void showUIByTypeArgs(params int[] args)
	{
		if(args==null || args.Length<2)
		{
			Ctrl.errorLog("显示UI参数不足");
			return;
		}

		object[] showArgs=new object[args.Length-2];

		for(int i=2;i<args.Length;++i)
		{
			showArgs[i-2]=args[i];
		}

		executeShowUIAction(args[0],args[1],showArgs);
	}

	/// <summary>
	/// 按类型显示
	/// </summary>
	public void showUIByType(int type,int id,params object[] args)
	{
		executeShowUIAction(type,id,args ?? new object[0]);
	}

	/// <summary>
	/// 执行按类型显示(默认:类型0为界面ID)
	/// </summary>
	protected virtual void executeShowUIAction(int type,int id,object[] args)
	{
		if(type!=ShowType_UI)
		{
			Ctrl.warnLog("未处理的显示UI类型:",type,id);
			return;
		}

		GameUIBase ui=getUIByID(id);

		if(ui==null)
		{
			Ctrl.errorLog("找不到UI:",id);
			return;
		}

		toShowUIByTypeArgs(ui,args);
	}

	/// <summary>
	/// 带参数显示界面
	/// </summary>
	public virtual void toShowUIByTypeArgs(GameUIBase ui,object[] args)
	{
		ui.show(args);
	}

	/// <summary>
	/// 进入场景后(刷新显示中界面的布局)
	/// </summary>
	public virtual void showUIByEnterScene()
	{
		uiDic.forEachValueS(v=>v.resize());
	}

	/// <summary>
	/// 弹出提示框(确定后回调;默认记日志后直接回调)
	/// </summary>
	public virtual void alert(string msg,Action sureCall)
	{
		Ctrl.warnLog("alert:",msg);

		if(sureCall!=null)
			sureCall();
	}

	/// <summary>
	/// 飘字提示(默认记日志)
	/// </summary>
	public virtual void notice(string msg)
	{
		Ctrl.log("notice:",msg);
	}

	/// <summary>
	/// 显示/隐藏网络等待
	/// </summary>
	public virtual void showNetDelay(bool isShow)
	{
		UIControl.setTouchEnabled(!isShow,NetDelayTouchKey);
	}

	/// <summary>
	/// 网络等待的触摸锁键
	/// </summary>
	private const int NetDelayTouchKey=101;

	/// <summary>
	/// 界面显示后
	/// </summary>
	public virtual void onUIShow(GameUIBase ui)
	{

	}

	/// <summary>
	/// 界面隐藏后
	/// </summary>
	public virtual void onUIHide(GameUIBase ui)
	{

	}

	/// <summary>
	/// 界面真正显示(模型可见)
	/// </summary>
	public virtual void addRealShow(UIBase ui)
	{

	}

	/// <summary>
	/// 界面真正隐藏
	/// </summary>
	public virtual void removeRealShow(UIBase ui)
	{

	}

	/// <summary>
	/// 处理应用动作(GM面板等发来)
	/// </summary>
	public virtual void repoterAction(int actionType)
	{
		Ctrl.warnLog("未处理的应用动作:",actionType);
	}
}
