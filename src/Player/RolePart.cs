using ShineEngine;

/// <summary>
/// 角色部件
/// Holds the role's identity (playerID, uid, platform, name, level) and the currencies; currency changes go
/// through addCurrency/costCurrency, which call the onAddCurrency/onCostCurrency hooks and raise
/// GameEvent.CurrencyUpdate with the currency type. Role conditions and role actions are checked and run one
/// entry at a time (args[0] is the type) so that subclasses can add their own types.
/// </summary>
public class RolePart:PlayerBasePart
{
	/** 绑定平台成功事件(参数:平台) */
	public const int BindPlatformSuccessEvent=12;

	/** 数据 */
	private RolePartData _d;

	/** 自己的外显数据(缓存) */
	private RoleShowData _selfShowData;

	public override void setData(BaseData data)
	{
		base.setData(data);

		_d=(RolePartData)data;

		_selfShowData=null;
	}

	/// <summary>
	/// 获取数据
	/// </summary>
	public RolePartData getPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new RolePartData();
	}

	/// <summary>
	/// 角色ID
	/// </summary>
	public long playerID
	{
		get {return _d.playerID;}
	}

	/// <summary>
	/// 账号uid
	/// </summary>
	public string uid
	{
		get {return _d.uid;}
	}

	/// <summary>
	/// 平台
	/// </summary>
	public string platform
	{
		get {return _d.platform;}
	}

	/// <summary>
	/// 名字
	/// </summary>
	public string name
	{
		get {return _d.name;}
	}

	/// <summary>
	/// 职业
	/// </summary>
	public int vocation
	{
		get {return _d.vocation;}
	}

	/// <summary>
	/// 等级
	/// </summary>
	public int level
	{
		get {return _d.level;}
	}

	public override void afterReadData()
	{
		base.afterReadData();

		if(_d.currencies==null)
		{
			_d.currencies=new long[0];
		}

		if(_d.totalAddCurrencies==null)
		{
			_d.totalAddCurrencies=new long[0];
		}
	}

	//--货币--//

	/// <summary>
	/// 保证货币组够长
	/// </summary>
	private void ensureCurrency(int type)
	{
		if(_d.currencies.Length<=type)
		{
			long[] arr=new long[type+1];
			System.Array.Copy(_d.currencies,arr,_d.currencies.Length);
			_d.currencies=arr;
		}

		if(_d.totalAddCurrencies.Length<=type)
		{
			long[] arr=new long[type+1];
			System.Array.Copy(_d.totalAddCurrencies,arr,_d.totalAddCurrencies.Length);
			_d.totalAddCurrencies=arr;
		}
	}

	/// <summary>
	/// 获取货币
	/// </summary>
	public long getCurrency(int type)
	{
		if(type<0 || type>=_d.currencies.Length)
			return 0L;

		return _d.currencies[type];
	}

	/// <summary>
	/// 是否有足够货币
	/// </summary>
	public bool hasCurrency(int type,long value)
	{
		return getCurrency(type)>=value;
	}

	/// <summary>
	/// 添加货币
	/// </summary>
	public void addCurrency(int type,long value,int way)
	{
		if(value<=0 || type<0)
			return;

		ensureCurrency(type);

		_d.currencies[type]+=value;

		onAddCurrency(type,value,way);

		me.dispatch(GameEvent.CurrencyUpdate,type);
	}

	/// <summary>
	/// 消耗货币(不足时不扣)
	/// </summary>
	public void costCurrency(int type,long value,int way)
	{
		if(value<=0 || type<0)
			return;

		if(!hasCurrency(type,value))
		{
			me.warnLog("货币不足",type,value,getCurrency(type));
			return;
		}

		_d.currencies[type]-=value;

		onCostCurrency(type,value,way);

		me.dispatch(GameEvent.CurrencyUpdate,type);
	}

	/// <summary>
	/// 货币增加后
	/// </summary>
	protected virtual void onAddCurrency(int type,long value,int way)
	{

	}

	/// <summary>
	/// 货币消耗后
	/// </summary>
	protected virtual void onCostCurrency(int type,long value,int way)
	{

	}

	/// <summary>
	/// 刷新货币(服务器下发的值覆盖本地)
	/// </summary>
	protected virtual void toRefreshCurrency(int type,long value)
	{
		if(type<0)
			return;

		ensureCurrency(type);

		_d.currencies[type]=value;

		me.dispatch(GameEvent.CurrencyUpdate,type);
	}

	//--外显--//

	/// <summary>
	/// 创建自己的外显数据(新对象)
	/// </summary>
	public RoleShowData createRoleShowData()
	{
		RoleShowData data=(RoleShowData)BytesControl.createData(RoleShowData.dataID);
		data.initDefault();
		makeRoleShowData(data);
		return data;
	}

	/// <summary>
	/// 构造外显数据
	/// </summary>
	public virtual void makeRoleShowData(RoleShowData data)
	{
		data.playerID=_d.playerID;
		data.name=_d.name;
	}

	/// <summary>
	/// 刷新自己外显数据的一项
	/// </summary>
	protected void refreshPartRoleShowData(int type,int arg0)
	{
		if(_selfShowData==null)
		{
			_selfShowData=createRoleShowData();
			return;
		}

		RoleShowChangeData data=new RoleShowChangeData();
		data.type=type;
		data.arg0=arg0;

		_selfShowData.onChange(data);
	}

	//--平台与名字--//

	/// <summary>
	/// 申请绑定平台(客户端驱动:直接绑定)
	/// </summary>
	public void applyBindPlatform(string uid,string platform)
	{
		onBindPlatform(uid,platform);
	}

	/// <summary>
	/// 绑定平台
	/// </summary>
	public virtual void onBindPlatform(string uid,string platform)
	{
		_d.uid=uid;
		_d.platform=platform;

		me.dispatch(BindPlatformSuccessEvent,platform);
	}

	/// <summary>
	/// 改名
	/// </summary>
	public virtual void onChangeName(string name)
	{
		_d.name=name;

		if(_selfShowData!=null)
		{
			_selfShowData.name=name;
		}

		me.dispatch(PlayerEvent.UPDATE_ROLE_NAME);
	}

	//--条件与动作--//

	/// <summary>
	/// 检查角色条件组(全部满足)
	/// </summary>
	public bool checkRoleConditions(int[][] conditions,bool needNotice=true)
	{
		if(conditions==null)
			return true;

		for(int i=0;i<conditions.Length;++i)
		{
			if(!checkOneRoleCondition(conditions[i],needNotice))
				return false;
		}

		return true;
	}

	/// <summary>
	/// 检查单个角色条件(args[0]为类型);基类没有自己的条件类型,未处理的类型不满足
	/// </summary>
	public virtual bool checkOneRoleCondition(int[] args,bool needNotice=false)
	{
		if(args==null || args.Length==0)
			return true;

		if(needNotice)
		{
			me.warnLog("未处理的角色条件",args[0]);
		}

		return false;
	}

	/// <summary>
	/// 执行角色动作组
	/// </summary>
	public void doRoleActions(int[][] actions,int num,int way)
	{
		if(actions==null)
			return;

		for(int i=0;i<actions.Length;++i)
		{
			if(actions[i]!=null && actions[i].Length>0)
			{
				doOneRoleAction(actions[i],num,way);
			}
		}
	}

	/// <summary>
	/// 执行单个角色动作(args[0]为类型,num为倍数);基类处理加货币
	/// </summary>
	public virtual void doOneRoleAction(int[] args,int num,int way)
	{
		if(args[0]==ItemUseActionType.AddRes && args.Length>=3)
		{
			addCurrency(args[1],(long)args[2]*num,way);
		}
	}
}
