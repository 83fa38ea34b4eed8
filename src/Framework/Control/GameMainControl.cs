using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using ShineEngine;
using UnityEngine;

/// <summary>
/// 游戏主控制:创建各控制,按步骤登录(资源包信息,配置,首批资源,输入账号,http登录,连游戏服,角色登录,
/// 检查创建角色,进入游戏前,进入游戏);连不上时在canOfflineMode允许下以本地存档离线进入
/// </summary>
public class GameMainControl
{
	/// <summary>
	/// http登录路径
	/// </summary>
	public const string LoginHttpPath="/clientLogin";
	/// <summary>
	/// http登录超时(毫秒)
	/// </summary>
	public const int LoginHttpTimeOut=8000;

	/// <summary>
	/// 用户ID
	/// </summary>
	public string uid="";
	/// <summary>
	/// 平台
	/// </summary>
	public string platform="";

	/// <summary>
	/// 下次登录走到进入游戏前后自动进入空场景(重登时用)
	/// </summary>
	public bool nextAutoToPreGameStart=false;

	/// <summary>
	/// 登录步骤
	/// </summary>
	protected StepTool _stepTool;

	/// <summary>
	/// http登录结果
	/// </summary>
	protected ClientLoginResultData _loginResult;

	/// <summary>
	/// 角色登录数据(游戏服给的,或离线存档)
	/// </summary>
	protected PlayerLoginData _playerLoginData;

	/// <summary>
	/// 是否需要创建角色
	/// </summary>
	private bool _needCreatePlayer=false;

	/// <summary>
	/// 是否离线模式
	/// </summary>
	private bool _isOfflineMode=false;

	/// <summary>
	/// 是否已进入游戏
	/// </summary>
	private bool _isGameStarted=false;

	/// <summary>
	/// 配置是否加载过
	/// </summary>
	private bool _configLoaded=false;

	/// <summary>
	/// http登录序号(旧的回调作废)
	/// </summary>
	private int _httpIndex=0;

	/// <summary>
	/// 初始化:创建并初始化各控制与角色,登记登录步骤
	/// </summary>
	public virtual void init()
	{
		GameFactoryControl factory=GameC.factory;

		BaseC.logic=factory.createBaseLogicControl();
		BaseC.config=factory.createConfigControl();
		BaseC.config.preInit();

		GameC.dataRegister=factory.createGameDataRegister();
		GameC.dataRegister.regist();

		GameC.server=factory.createGameServer();
		GameC.server.init();

		GameC.info=factory.createInfoControl();
		GameC.offline=factory.createGameOfflineControl();
		GameC.playerSave=factory.createPlayerSaveControl();
		GameC.playerVersion=factory.createPlayerVersionControl();
		GameC.playerVersion.init();

		GameC.player=factory.createPlayer();
		GGameC.player=GameC.player as GPlayer;

		//热更层自己的控制在角色构造前建出,部件构造时可取到
		factory.createHotfixControls();

		GameC.redPoint=factory.createRedPointControl();
		GameC.resourceInfo=factory.createGameResourceInfoControl();
		GameC.guide=factory.createGuideControl();
		GameC.guide.init();
		GameC.scene=factory.createSceneControl();
		GameC.scene.init();
		GameC.ui=factory.createGameUIControl();
		GameC.keyboard=factory.createKeyboardControl();
		GameC.keyboard.init();
		GameC.clientGM=factory.createClientGMControl();
		GameC.clientGM.init();

		GGameC.touch=factory.createTouchControl();
		GGameC.aiConfig=factory.createAIConfigControl();

		//各控制都建出后再构造角色
		GameC.player.construct();
		GameC.player.init();

		_stepTool=new StepTool();
		_stepTool.addStep(GameLoginStep.LoadBundleInfo,stepLoadBundleInfo);
		_stepTool.addNext(GameLoginStep.LoadConfig,stepLoadConfig);
		_stepTool.addNext(GameLoginStep.LoadFirstResource,stepLoadFirstResource);
		_stepTool.addNext(GameLoginStep.Login,stepInputUser);
		_stepTool.addNext(GameLoginStep.LoginHttp,stepLoginHttp);
		_stepTool.addNext(GameLoginStep.ConnectGame,stepConnectGame);
		_stepTool.addNext(GameLoginStep.PlayerLogin,stepPlayerLogin);
		_stepTool.addNext(GameLoginStep.CheckCreatePlayer,stepCheckCreatePlayer);
		_stepTool.addNext(GameLoginStep.PreGameStart,stepPreGameStart);
		_stepTool.addNext(GameLoginStep.GameStart,stepGameStart);
	}

	/// <summary>
	/// 开始登录步骤
	/// </summary>
	public void start()
	{
		_stepTool.checkStep();
	}

	/// <summary>
	/// 完成一步(下一帧,先让覆写方法走完)
	/// </summary>
	protected void stepOver(int step)
	{
		TimeDriver.instance.callLater(()=>
		{
			_stepTool.completeStep(step);
		});
	}

	/// <summary>
	/// 是否离线模式
	/// </summary>
	public bool isOfflineMode()
	{
		return _isOfflineMode;
	}

	/// <summary>
	/// 是否已进入游戏
	/// </summary>
	public bool isGameStarted()
	{
		return _isGameStarted;
	}

	//--账号--//

	/// <summary>
	/// 设置用户ID
	/// </summary>
	protected void setUID(string value)
	{
		uid=value ?? "";
	}

	/// <summary>
	/// 创建游客UID
	/// </summary>
	protected virtual string createVisitorUID()
	{
		return getDeviceID();
	}

	/// <summary>
	/// 本机标识(第一次生成后存于本地存储)
	/// </summary>
	public string getDeviceID()
	{
		string re=MainC.save.getString(DeviceIDKey);

		if(string.IsNullOrEmpty(re))
		{
			re=Guid.NewGuid().ToString("N");
			MainC.save.setString(DeviceIDKey,re);
		}

		return re;
	}

	/// <summary>
	/// 本机标识的存储键
	/// </summary>
	public const string DeviceIDKey="main_deviceID";

	/// <summary>
	/// 刷新登录账号(并存为登录缓存)
	/// </summary>
	public void refreshLoginData(string uid,string platform)
	{
		setUID(uid);
		this.platform=platform ?? "";

		MainC.save.saveByBindPlatform(this.uid,this.platform);
	}

	/// <summary>
	/// 填充http登录数据
	/// </summary>
	public virtual void makeClientLoginData(ClientLoginData data)
	{
		data.uid=uid;
		data.platform=platform;
		data.visitorUID=createVisitorUID();
		data.areaID=MainC.save.getLoginCache().areaID;
		data.deviceType=(int)Application.platform;
		data.deviceUniqueIdentifier=getDeviceID();
		data.appVersion=ResourceInfoControl.getPackVersionData().appVersion;
		data.resourceVersion=ResourceInfoControl.getPackVersionData().resourceVersion;
		data.languageType=CommonSetting.languageType;
	}

	/// <summary>
	/// 选择语言
	/// </summary>
	public void selectLanguage(int type)
	{
		CommonSetting.languageType=type;
		MainC.save.setInt(LanguageRegisterTool.LanguageSaveKey,type);
		GMainC.mainLogin.languageRegisterTool.setLanguage(type);

		if(_isGameStarted)
		{
			GameC.player.dispatch(PlayerEventType.RefreshLanguage);
		}
	}

	/// <summary>
	/// 当前系统语言(默认取保存的选择)
	/// </summary>
	public virtual int getCurrentSystemLanguage()
	{
		int re=MainC.save.getInt(LanguageRegisterTool.LanguageSaveKey);

		return re>0 ? re : CommonSetting.languageType;
	}

	/// <summary>
	/// 随机角色名
	/// </summary>
	public virtual string createRandomName()
	{
		return "player"+UnityEngine.Random.Range(100000,1000000);
	}

	//--步骤--//

	/// <summary>
	/// 步骤:加载资源包信息
	/// </summary>
	protected virtual void stepLoadBundleInfo()
	{
		ResourceInfoControl.loadBundleInfo(()=>
		{
			stepOver(GameLoginStep.LoadBundleInfo);
		});
	}

	/// <summary>
	/// 步骤:加载配置
	/// </summary>
	protected virtual void stepLoadConfig()
	{
		BaseC.config.loadSync();

		configLoadOver();
		stepOver(GameLoginStep.LoadConfig);
	}

	/// <summary>
	/// 配置加载完毕(重载时通知角色)
	/// </summary>
	protected virtual void configLoadOver()
	{
		bool isReload=_configLoaded;
		_configLoaded=true;

		if(isReload && GameC.player.system.inited())
		{
			GameC.player.onReloadConfig();
		}
	}

	/// <summary>
	/// 步骤:加载首批资源(初始化UI)
	/// </summary>
	protected virtual void stepLoadFirstResource()
	{
		if(!GameC.ui.inited())
		{
			GameC.ui.init();
		}

		stepOver(GameLoginStep.LoadFirstResource);
	}

	/// <summary>
	/// 步骤:输入账号
	/// </summary>
	private void stepInputUser()
	{
		doStepInputUser(MainC.save.getLoginCache(),canOfflineMode());
	}

	/// <summary>
	/// 输入账号(默认用登录缓存,没有则为游客)
	/// </summary>
	protected virtual void doStepInputUser(ClientLoginCacheData data,bool canOffline)
	{
		if(!string.IsNullOrEmpty(data.uid))
		{
			setUID(data.uid);
			platform=data.platform;
		}
		else
		{
			setUID(createVisitorUID());
			platform="visitor";
		}

		inputUserOver();
	}

	/// <summary>
	/// 输入账号完毕
	/// </summary>
	public void inputUserOver()
	{
		if(string.IsNullOrEmpty(uid))
		{
			setUID(createVisitorUID());
		}

		if(string.IsNullOrEmpty(platform))
		{
			platform="visitor";
		}

		MainC.save.saveByBindPlatform(uid,platform);

		_stepTool.completeStep(GameLoginStep.Login);
	}

	/// <summary>
	/// 步骤:http登录
	/// </summary>
	protected virtual void stepLoginHttp()
	{
		_isOfflineMode=false;

		int index=++_httpIndex;

		doLoginHttp((code,result)=>
		{
			if(index!=_httpIndex || _isOfflineMode)
				return;

			if(code==0 && result!=null)
			{
				onLoginHttpSuccess(result);
			}
			else
			{
				onLoginHttpFailed(code);
			}
		});
	}

	/// <summary>
	/// 发http登录(LocalSetting.loginHttpURL,发送登录数据,返回结果码与结果数据),主线程回调
	/// </summary>
	private void doLoginHttp(Action<int,ClientLoginResultData> overFunc)
	{
		ClientLoginData data=new ClientLoginData();
		data.initDefault();
		makeClientLoginData(data);

		string url=LocalSetting.loginHttpURL;

		if(string.IsNullOrEmpty(url))
		{
			Ctrl.warnLog("未设置登录地址");
			TimeDriver.instance.callLater(()=>
			{
				overFunc(-1,null);
			});

			return;
		}

		BytesWriteStream stream=new BytesWriteStream();
		stream.writeDataFullNotNull(data);
		byte[] body=stream.getByteArray();

		Task.Run(async ()=>
		{
			int code=-1;
			ClientLoginResultData result=null;

			try
			{
				using(HttpClient client=new HttpClient())
				{
					client.Timeout=TimeSpan.FromMilliseconds(LoginHttpTimeOut);

					HttpResponseMessage res=await client.PostAsync(url.TrimEnd('/')+LoginHttpPath,new ByteArrayContent(body));

					if(res.IsSuccessStatusCode)
					{
						byte[] bytes=await res.Content.ReadAsByteArrayAsync();
						BytesReadStream rs=new BytesReadStream(bytes);
						code=rs.readInt();

						if(code==0)
						{
							result=rs.readDataFullNotNull() as ClientLoginResultData;
						}
					}
					else
					{
						code=(int)res.StatusCode;
					}
				}
			}
			catch(Exception e)
			{
				Ctrl.warnLog("http登录失败:",e.Message);
				code=-1;
			}

			ThreadControl.addMainFunc(()=>
			{
				overFunc(code,result);
			});
		});
	}

	/// <summary>
	/// http登录成功
	/// </summary>
	public virtual void onLoginHttpSuccess(ClientLoginResultData data)
	{
		_loginResult=data;

		if(data.version!=null)
		{
			MainC.mainLogin.setVersionData(data.version);
		}

		if(data.areaID>0)
		{
			MainC.save.getLoginCache().areaID=data.areaID;
			MainC.save.saveLoginCache();
		}

		stepOver(GameLoginStep.LoginHttp);
	}

	/// <summary>
	/// http登录失败(错误码)
	/// </summary>
	public virtual void onLoginHttpFailed(int errorCode)
	{
		Ctrl.warnLog("http登录失败,错误码:",errorCode);

		onLoginHttpFailed();
	}

	/// <summary>
	/// http登录失败:可离线则离线进入,否则提示重试
	/// </summary>
	protected void onLoginHttpFailed()
	{
		++_httpIndex;

		if(canOfflineMode())
		{
			enterOfflineMode();
			return;
		}

		GameC.ui.alert(GTextEnum.Break_net_tips,()=>
		{
			stepLoginHttp();
		});
	}

	/// <summary>
	/// 步骤:连接游戏服
	/// </summary>
	protected virtual void stepConnectGame()
	{
		GameC.server.connect(_loginResult.host,_loginResult.port);
	}

	/// <summary>
	/// 连上游戏服(登录中则继续步骤,游戏中则重新登录游戏服)
	/// </summary>
	public virtual void connectGameSuccess()
	{
		if(_isGameStarted)
		{
			sendLoginGame();
			return;
		}

		stepOver(GameLoginStep.ConnectGame);
	}

	/// <summary>
	/// 连接游戏服失败
	/// </summary>
	public void connectGameFailed()
	{
		doConnectGameFailed();
	}

	/// <summary>
	/// 连接游戏服失败处理:可离线则离线,否则提示重连
	/// </summary>
	protected virtual void doConnectGameFailed()
	{
		if(_isGameStarted)
		{
			//游戏中重连失败,保持离线运行,稍后再试
			_isOfflineMode=true;
			startReconnect();
			return;
		}

		if(canOfflineMode())
		{
			enterOfflineMode();
			return;
		}

		GameC.ui.alert(GTextEnum.Break_net_tips,()=>
		{
			stepConnectGame();
		});
	}

	/// <summary>
	/// 游戏服连接被关闭
	/// </summary>
	public virtual void onGameSocketClosed(int closeReason)
	{
		GameC.player.system.setOnline(false);

		doGameSocketClose(closeReason);
	}

	/// <summary>
	/// 游戏服连接被关闭处理:可离线则继续离线运行,否则回登录
	/// </summary>
	protected virtual void doGameSocketClose(int closeReason)
	{
		if(canOfflineMode())
		{
			enterOfflineMode();
		}
		else
		{
			backToLogin();
		}
	}

	/// <summary>
	/// 场景服连接被关闭(场景消息与游戏服共用连接,按游戏服处理)
	/// </summary>
	public virtual void doSceneSocketClose(int closeReason)
	{
		Ctrl.warnLog("场景连接被关闭:",closeReason);
	}

	/// <summary>
	/// 连接场景服失败(场景消息与游戏服共用连接,按游戏服处理)
	/// </summary>
	public virtual void doConnectSceneFailed()
	{
		Ctrl.warnLog("场景连接失败");
	}

	/// <summary>
	/// 重新登录游戏服(重连后)
	/// </summary>
	private void sendLoginGame()
	{
		long playerID=-1L;

		if(GameC.player.system.inited())
		{
			playerID=GameC.player.role.playerID;
		}
		else if(MainC.save.getLoginCache().playerID>0)
		{
			playerID=MainC.save.getLoginCache().playerID;
		}

		LoginGameRequest.create(_loginResult!=null ? _loginResult.token : 0,uid,platform,playerID).send();
	}

	/// <summary>
	/// 步骤:角色登录
	/// </summary>
	protected virtual void stepPlayerLogin()
	{
		sendLoginGame();
	}

	/// <summary>
	/// 游戏服返回角色数据(空为需要创建角色)
	/// </summary>
	public void onInitClient(PlayerLoginData data)
	{
		GameC.player.system.setOnline(true);

		if(_isGameStarted)
		{
			//重连:本地数据为准,补发离线事务
			_isOfflineMode=false;
			stopReconnect();
			GameC.offline.sendAll();
			return;
		}

		_playerLoginData=data;
		_needCreatePlayer=data==null || data.listData==null;

		stepOver(GameLoginStep.PlayerLogin);
	}

	/// <summary>
	/// 步骤:检查创建角色
	/// </summary>
	protected virtual void stepCheckCreatePlayer()
	{
		if(_needCreatePlayer)
		{
			CreatePlayerRequest.create(createRandomName(),uid,platform).send();
			return;
		}

		doPlayerLogin(_playerLoginData);
		stepOver(GameLoginStep.CheckCreatePlayer);
	}

	/// <summary>
	/// 创建角色成功
	/// </summary>
	public virtual void onCreatePlayerSuccess(PlayerLoginData pData)
	{
		_needCreatePlayer=false;
		_playerLoginData=pData;

		doPlayerLogin(pData);

		if(!_isOfflineMode)
		{
			stepOver(GameLoginStep.CheckCreatePlayer);
		}
	}

	/// <summary>
	/// 以角色数据登录(读入角色各部件)
	/// </summary>
	protected void doPlayerLogin(PlayerLoginData data)
	{
		Player player=GameC.player;

		player.readListData(data.listData);

		//角色本地缓存先读入,部件读完数据后的处理会用到
		GameC.playerSave.load(player.role.playerID);

		//数据已读:部件读完数据后的处理(活动可否参加等)按已初始化检查
		player.system.setInited(true);

		player.afterReadData();

		GameC.playerVersion.checkVersion(player);

		player.beforeLogin();

		ClientLoginCacheData cache=MainC.save.getLoginCache();
		cache.playerID=player.role.playerID;
		cache.lastLoginTime=DateControl.getTimeMillis();
		MainC.save.saveLoginCache();

		GameC.offline.setPlayer(uid,platform);
	}

	/// <summary>
	/// 步骤:进入游戏前
	/// </summary>
	protected virtual void stepPreGameStart()
	{
		GameC.player.system.setInited(true);
		GameC.player.system.setOnline(!_isOfflineMode);

		stepOver(GameLoginStep.PreGameStart);
	}

	/// <summary>
	/// 步骤:进入游戏
	/// </summary>
	protected virtual void stepGameStart()
	{
		_isGameStarted=true;

		GameC.offline.saveNow();

		if(!_isOfflineMode)
		{
			GameC.offline.sendAll();
		}
		else
		{
			startReconnect();
		}

		GameC.ui.showUIByEnterScene();
		GameC.redPoint.refreshAll();
	}

	//--离线--//

	/// <summary>
	/// 是否可离线运行
	/// </summary>
	protected virtual bool canOfflineMode()
	{
		return CommonSetting.useOfflineGame;
	}

	/// <summary>
	/// 进入离线模式(游戏中继续运行;登录中以本地存档或新建角色进入)
	/// </summary>
	protected void enterOfflineMode()
	{
		_isOfflineMode=true;
		++_httpIndex;

		if(GameC.player.system.inited())
		{
			GameC.player.system.setOnline(false);
			GameC.offline.saveNow();
			startReconnect();
			return;
		}

		ClientOfflineSaveData save=GameC.offline.loadSave(uid,platform);

		PlayerListData listData;

		if(save!=null && save.listData!=null)
		{
			listData=save.listData;
			GameC.player.readListData(listData);
		}
		else
		{
			//离线新建角色
			GameC.player.newCreate();
			RolePartData roleData=GameC.player.role.getPartData();
			roleData.uid=uid;
			roleData.platform=platform;
			roleData.name=createRandomName();

			//经字节流读回,与服务器建出的角色数据一样(未设的字符串为空串)
			BytesWriteStream stream=new BytesWriteStream();
			stream.writeDataFullNotNull(GameC.player.makeListData());
			listData=(PlayerListData)new BytesReadStream(stream.getByteArray()).readDataFullNotNull();
			_needCreatePlayer=false;
		}

		doOfflineLogin(listData);
	}

	/// <summary>
	/// 离线登录(以角色数据登录,跳到进入游戏前)
	/// </summary>
	protected virtual void doOfflineLogin(PlayerListData listData)
	{
		PlayerLoginData data=new PlayerLoginData();
		data.listData=listData;
		data.serverTime=DateControl.getTimeMillis();
		_playerLoginData=data;

		doPlayerLogin(data);

		_stepTool.setCurrentDoing(GameLoginStep.PreGameStart);
	}

	//--重连--//

	/// <summary>
	/// 离线运行时多久重连一次(毫秒)
	/// </summary>
	public const int ReconnectDelay=10000;

	/// <summary>
	/// 重连计时序号
	/// </summary>
	private int _reconnectIndex=-1;

	/// <summary>
	/// 开始重连计时(离线运行中)
	/// </summary>
	private void startReconnect()
	{
		if(_reconnectIndex!=-1)
			return;

		_reconnectIndex=TimeDriver.instance.setTimeOut(()=>
		{
			_reconnectIndex=-1;
			reconnect();
		},ReconnectDelay);
	}

	private void stopReconnect()
	{
		if(_reconnectIndex!=-1)
		{
			TimeDriver.instance.clearTimeOut(_reconnectIndex);
			_reconnectIndex=-1;
		}
	}

	/// <summary>
	/// 重连(没登录过http的先登录http)
	/// </summary>
	private void reconnect()
	{
		if(!_isGameStarted || !_isOfflineMode)
			return;

		if(GameC.server.isConnect() || GameC.server.isConnecting())
			return;

		if(_loginResult!=null)
		{
			GameC.server.connect(_loginResult.host,_loginResult.port);
			return;
		}

		int index=++_httpIndex;

		doLoginHttp((code,result)=>
		{
			if(index!=_httpIndex || !_isGameStarted)
				return;

			if(code==0 && result!=null)
			{
				_loginResult=result;
				GameC.server.connect(result.host,result.port);
			}
			else
			{
				startReconnect();
			}
		});
	}

	//--返回登录--//

	/// <summary>
	/// 清理(断开连接,退出离线,角色不再计时)
	/// </summary>
	protected void clear()
	{
		stopReconnect();
		++_httpIndex;
		_isOfflineMode=false;
		_isGameStarted=false;
		_loginResult=null;
		_playerLoginData=null;
		_needCreatePlayer=false;

		if(GameC.player.system.inited())
		{
			GameC.offline.saveNow();
		}

		GameC.server.close();
		GameC.ui.hideAllUI();
	}

	/// <summary>
	/// 清理并回到登录界面状态(重建角色,进入空场景)
	/// </summary>
	protected virtual void clearToLogin()
	{
		bool hasPlayer=_playerLoginData!=null || GameC.player.system.inited();

		clear();

		if(hasPlayer)
		{
			reBuildPlayer(true);
		}

		GameC.scene.onEnterNoneScene();
	}

	/// <summary>
	/// 重建角色(isFull:连同引导)
	/// </summary>
	public virtual void reBuildPlayer(bool isFull)
	{
		if(isFull)
			GameC.guide.dispose();

		GameC.player.dispose();
		GameC.player.system.setInited(false);
		GameC.player.init();

		if(isFull)
			GameC.guide.init();
	}

	/// <summary>
	/// 为热更回到登录(清理,下一帧按当前步骤状态继续)
	/// </summary>
	public void backForHotfix()
	{
		clearToLogin();

		TimeDriver.instance.callLater(()=>
		{
			_stepTool.checkStep();
		});
	}

	/// <summary>
	/// 回到登录(重新输入账号)
	/// </summary>
	public virtual void backToLogin()
	{
		backForHotfix();

		_stepTool.setCurrentDoing(GameLoginStep.Login);
	}

	//--删除角色--//

	/// <summary>
	/// 删除(注销)角色
	/// </summary>
	public void deletePlayer(string authCode=null)
	{
		if(_isOfflineMode || !GameC.server.isConnect())
		{
			GameC.ui.notice(GTextEnum.Break_net_tips);
			return;
		}

		DeletePlayerRequest.create(authCode).send();
	}

	/// <summary>
	/// 角色预删除(服务器已受理):清本地存档并回登录
	/// </summary>
	public virtual void onPreDeletePlayer(long playerID)
	{
		Ctrl.log("角色预删除:",playerID);

		GameC.offline.delete();
		MainC.save.clearLoginCache();

		//下一帧回登录,先让覆写方法处理完本地数据
		TimeDriver.instance.callLater(backToLogin);
	}

	//--应用--//

	/// <summary>
	/// 应用暂停/恢复(宿主调用)
	/// </summary>
	public void applicationPause(bool pauseStatus)
	{
		onApplicationPause(pauseStatus);
	}

	/// <summary>
	/// 应用暂停时保存离线存档
	/// </summary>
	protected virtual void onApplicationPause(bool pauseStatus)
	{
		if(pauseStatus && GameC.player.system.inited())
		{
			GameC.offline.saveNow();
		}
	}
}
