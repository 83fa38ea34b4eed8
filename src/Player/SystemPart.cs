using ShineEngine;

/// <summary>
/// 系统部件
/// Keeps the inited and online flags, the daily boundary (it calls me.onDaily when the stored
/// nextDailyTime is passed) and the kept key-value saves.
/// </summary>
public class SystemPart:PlayerBasePart
{
	/** 数据 */
	private SystemPartData _d;

	/** 是否在线(与服务器连通) */
	protected bool _isOnline=false;

	/** 是否初始化完毕(登录完成,数据已读) */
	private bool _inited=false;

	public override void setData(BaseData data)
	{
		base.setData(data);

		_d=(SystemPartData)data;
	}

	/// <summary>
	/// 获取数据
	/// </summary>
	public SystemPartData getPartData()
	{
		return _d;
	}

	protected override BaseData createPartData()
	{
		return new SystemPartData();
	}

	public override void dispose()
	{
		base.dispose();

		_inited=false;
	}

	public override void onNewCreate()
	{
		base.onNewCreate();

		_d.createDate=new DateData();
		_d.createDate.initByTimeMillis(me.getTimeMillis());
		_d.nextDailyTime=DateControl.getNextDailyTime();
	}

	public override void afterReadData()
	{
		base.afterReadData();

		if(_d.keepSave==null)
		{
			_d.keepSave=new KeepSaveData();
			_d.keepSave.initDefault();
		}

		//首次
		if(_d.nextDailyTime<=0)
		{
			_d.nextDailyTime=DateControl.getNextDailyTime();
		}
	}

	public override void onSecond(int delay)
	{
		base.onSecond(delay);

		//跨过每日刷新点
		if(_d.nextDailyTime>0 && me.getTimeMillis()>=_d.nextDailyTime)
		{
			_d.nextDailyTime=DateControl.getNextDailyTime();

			me.onDaily();
		}
	}

	protected override void beforeMakeData()
	{
		base.beforeMakeData();

		//保存时刻记作登出时间
		if(_inited)
		{
			_d.logoutDate=me.getTimeMillis();
		}
	}

	/// <summary>
	/// 是否初始化完毕
	/// </summary>
	public bool inited()
	{
		return _inited;
	}

	/// <summary>
	/// 设置初始化完毕(登录流程完成时由主控制设置)
	/// </summary>
	public void setInited(bool value)
	{
		_inited=value;
	}

	/// <summary>
	/// 是否在线
	/// </summary>
	public bool isOnline()
	{
		return _isOnline;
	}

	/// <summary>
	/// 设置是否在线(连上或断开服务器时由主控制设置)
	/// </summary>
	public void setOnline(bool value)
	{
		if(_isOnline==value)
			return;

		_isOnline=value;

		onlineChanged();
	}

	/// <summary>
	/// 是否离线运行中(已初始化但未连服务器)
	/// </summary>
	public bool isOfflineRunning()
	{
		return _inited && !_isOnline;
	}

	/// <summary>
	/// 检查是否在线,不在线时按isNotice提示
	/// </summary>
	public bool checkOnline(bool isNotice=false)
	{
		if(_isOnline)
			return true;

		if(isNotice)
		{
			doOffLineAlert();
		}

		return false;
	}

	/// <summary>
	/// 不在线提示
	/// </summary>
	protected virtual void doOffLineAlert()
	{
		me.warnLog("当前不在线");
	}

	/// <summary>
	/// 在线状态变化后
	/// </summary>
	protected virtual void onlineChanged()
	{

	}

	/// <summary>
	/// 刷新GM类型
	/// </summary>
	public virtual void refreshGMType(int type)
	{
		_d.gmType=type;
	}

	//--保存键值--//

	/// <summary>
	/// 获取保存的int值(无为0)
	/// </summary>
	public int getKeepInt(int key)
	{
		return _d.keepSave.intDic.get(key);
	}

	/// <summary>
	/// 保存int值
	/// </summary>
	public void saveKeepInt(int key,int value)
	{
		if(_d.keepSave.intDic.contains(key) && _d.keepSave.intDic.get(key)==value)
			return;

		_d.keepSave.intDic.put(key,value);

		SaveKeepIntIntCWData data=new SaveKeepIntIntCWData();
		data.key=key;
		data.value=value;

		GameC.offline.addOfflineWork(data);
	}

	/// <summary>
	/// 获取保存的bool值(存为int 1/0)
	/// </summary>
	public bool getKeepBoolean(int key)
	{
		return getKeepInt(key)==1;
	}

	/// <summary>
	/// 保存bool值(存为int 1/0)
	/// </summary>
	public void saveKeepBoolean(int key,bool value)
	{
		saveKeepInt(key,value ? 1 : 0);
	}

	/// <summary>
	/// 获取保存的string值(无为null)
	/// </summary>
	public string getKeepString(string key)
	{
		return _d.keepSave.stringDic.get(key);
	}

	/// <summary>
	/// 保存string值
	/// </summary>
	public void saveKeepString(string key,string value)
	{
		if(value==null)
			return;

		if(value.Equals(_d.keepSave.stringDic.get(key)))
			return;

		_d.keepSave.stringDic.put(key,value);

		SaveKeepStringCWData data=new SaveKeepStringCWData();
		data.key=key;
		data.value=value;

		GameC.offline.addOfflineWork(data);
	}

	/// <summary>
	/// 保存long值(string键)
	/// </summary>
	public void saveKeepString(string key,long value)
	{
		saveKeepLong(key,value);
	}

	/// <summary>
	/// 获取保存的long值(string键,无为0)
	/// </summary>
	public long getKeepLong(string key)
	{
		return _d.keepSave.stringLongDic.get(key);
	}

	/// <summary>
	/// 保存long值(string键)
	/// </summary>
	public void saveKeepLong(string key,long value)
	{
		if(_d.keepSave.stringLongDic.contains(key) && _d.keepSave.stringLongDic.get(key)==value)
			return;

		_d.keepSave.stringLongDic.put(key,value);

		SaveKeepStringLongCWData data=new SaveKeepStringLongCWData();
		data.key=key;
		data.value=value;

		GameC.offline.addOfflineWork(data);
	}
}
