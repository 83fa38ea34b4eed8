using System;
using System.Collections.Generic;
using ShineEngine;

/// <summary>
/// 玩家对象(基类)
/// Holds the parts. A subclass creates them in registParts, storing each in _list (in the order their
/// data is read and their lifecycle is called) and the base ones also in the fields below
/// (system, func, role, bag, ...), which are how the rest of the code reaches them.
/// Lifecycle, as driven by the main control:
/// construct (once: registParts, then each part's construct), init (each part; starts the per-second tick),
/// then either newCreate (fresh data for every part, then onNewCreate) or readListData, followed by
/// afterReadData (each part's afterReadData, then each part's afterReadDataSecond) and beforeLogin.
/// While the system part reports inited, every part gets onSecond once a second; the system part calls
/// onDaily when the daily boundary is crossed. makeListData writes every part's data into a new list
/// data for saving. dispose (each part; stops the tick) ends it, and init may follow again.
/// </summary>
public abstract class Player:SBaseEventRegister<object>
{
	/** 货币栏加号按钮在前的显示方式 */
	public const int CURRENCY_ADD_TYPE_BTN_FRONT=1;

	/** 系统 */
	public SystemPart system;
	/** 功能 */
	public FuncPart func;
	/** 活动 */
	public ActivityPart activity;
	/** 角色 */
	public RolePart role;
	/** 场景 */
	public ScenePart scene;
	/** 角色(主角单位) */
	public CharacterPart character;
	/** 社交 */
	public SocialPart social;
	/** 背包 */
	public BagPart bag;
	/** 邮件 */
	public MailPart mail;
	/** 任务 */
	public QuestPart quest;
	/** 引导 */
	public GuidePart guide;
	/** 好友 */
	public FriendPart friend;
	/** 成就 */
	public AchievementPart achievement;
	/** 工会 */
	public UnionPart union;

	/// <summary>
	/// 部件组(registParts填充)
	/// </summary>
	protected PlayerBasePart[] _list;

	/// <summary>
	/// 每秒计时序号
	/// </summary>
	private int _secondIndex=-1;

	/// <summary>
	/// 注册部件
	/// </summary>
	protected abstract void registParts();

	/// <summary>
	/// 创建列表数据
	/// </summary>
	public abstract PlayerListData createListData();

	/// <summary>
	/// 从列表数据读取到各部件(各部件setData)
	/// </summary>
	public abstract void readListData(PlayerListData listData);

	/// <summary>
	/// 将各部件数据写入列表数据
	/// </summary>
	public abstract void writeListData(PlayerListData listData);

	/// <summary>
	/// 遍历部件
	/// </summary>
	private void forEachPart(Action<PlayerBasePart> func)
	{
		if(_list==null)
			return;

		PlayerBasePart[] list=_list;

		for(int i=0,len=list.Length;i<len;++i)
		{
			PlayerBasePart part=list[i];

			if(part!=null)
			{
				func(part);
			}
		}
	}

	/// <summary>
	/// 构造(只调用一次)
	/// </summary>
	public virtual void construct()
	{
		registParts();

		forEachPart(v=>v.construct());
	}

	/// <summary>
	/// 初始化
	/// </summary>
	public virtual void init()
	{
		forEachPart(v=>v.init());

		if(_secondIndex==-1)
		{
			_secondIndex=TimeDriver.instance.setInterval(onSecondTick,1000);
		}
	}

	/// <summary>
	/// 析构
	/// </summary>
	public virtual void dispose()
	{
		if(_secondIndex!=-1)
		{
			TimeDriver.instance.clearInterval(_secondIndex);
			_secondIndex=-1;
		}

		forEachPart(v=>v.dispose());
	}

	/// <summary>
	/// 新角色创建:每个部件建出默认数据,再调用onNewCreate
	/// </summary>
	public virtual void newCreate()
	{
		forEachPart(v=>v.newInitData());

		onNewCreate();
	}

	/// <summary>
	/// 新角色创建时
	/// </summary>
	public virtual void onNewCreate()
	{
		forEachPart(v=>v.onNewCreate());
	}

	/// <summary>
	/// 读完数据后(afterReadData,再afterReadDataSecond)
	/// </summary>
	public virtual void afterReadData()
	{
		forEachPart(v=>v.afterReadData());

		forEachPart(v=>v.afterReadDataSecond());
	}

	/// <summary>
	/// 登录前
	/// </summary>
	public virtual void beforeLogin()
	{
		forEachPart(v=>v.beforeLogin());
	}

	/// <summary>
	/// 计时回调
	/// </summary>
	private void onSecondTick(int delay)
	{
		if(system==null || !system.inited())
			return;

		onSecond(delay);
	}

	/// <summary>
	/// 每秒
	/// </summary>
	public virtual void onSecond(int delay)
	{
		forEachPart(v=>v.onSecond(delay));
	}

	/// <summary>
	/// 每天
	/// </summary>
	public virtual void onDaily()
	{
		forEachPart(v=>v.onDaily());
	}

	/// <summary>
	/// 配置重载
	/// </summary>
	public virtual void onReloadConfig()
	{
		forEachPart(v=>v.onReloadConfig());
	}

	/// <summary>
	/// 功能开启
	/// </summary>
	public virtual void onFunctionOpen(int id)
	{
		forEachPart(v=>v.onFunctionOpen(id));
	}

	/// <summary>
	/// 活动开启
	/// </summary>
	public virtual void onActivityOpen(int id,bool atTime)
	{
		forEachPart(v=>v.onActivityOpen(id,atTime));
		dispatch(PlayerEventKey.ACTIVITY_PACK_OPEN,id);
	}

	/// <summary>
	/// 活动关闭
	/// </summary>
	public virtual void onActivityClose(int id,bool atTime)
	{
		forEachPart(v=>v.onActivityClose(id,atTime));
		dispatch(PlayerEvent.ACTIVITY_CLOSE,id);
	}

	/// <summary>
	/// 活动重置
	/// </summary>
	public virtual void onActivityReset(int id,bool atTime)
	{
		forEachPart(v=>v.onActivityReset(id,atTime));
	}

	/// <summary>
	/// 构造列表数据(保存用)
	/// </summary>
	public PlayerListData makeListData()
	{
		PlayerListData listData=createListData();

		writeListData(listData);

		return listData;
	}

	//--时间--//

	/// <summary>
	/// 当前时间(毫秒)
	/// </summary>
	public long getTimeMillis()
	{
		return DateControl.getTimeMillis();
	}

	/// <summary>
	/// 当前时间(秒)
	/// </summary>
	public long getTimeSeconds()
	{
		return DateControl.getTimeSeconds();
	}

	//--通信--//

	/// <summary>
	/// 发送消息
	/// </summary>
	public void send(BaseRequest request)
	{
		request.send();
	}

	//--日志--//

	/// <summary>
	/// 日志头(角色信息)
	/// </summary>
	protected string getLogHead()
	{
		if(role!=null && role.getPartData()!=null)
		{
			return "player:"+role.playerID+" ";
		}

		return "";
	}

	/// <summary>
	/// 调试日志
	/// </summary>
	public void debugLog(params object[] args)
	{
		Ctrl.debugLog(getLogHead()+StringUtils.objectsToString(args));
	}

	/// <summary>
	/// 警告日志
	/// </summary>
	public void warnLog(params object[] args)
	{
		Ctrl.warnLog(getLogHead()+StringUtils.objectsToString(args));
	}

	/// <summary>
	/// 错误日志
	/// </summary>
	public void errorLog(params object[] args)
	{
		Ctrl.errorLog(getLogHead()+StringUtils.objectsToString(args));
	}
}
