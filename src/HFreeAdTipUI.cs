/*
 * Shows the remove-ads privilege tip. onEnter reads its show arguments and fills the privilege
 * list for the given function id, and the single receive button either claims the privilege or
 * just closes the window. Argument 0 is the function id, argument 1 turns on claim mode and the
 * reward title, and argument 2 is passed along when claiming.
 */
using ShineEngine;

/// <summary>
/// 【freeAdTipUI】UI-免广告提示界面
/// </summary>
public class HFreeAdTipUI : HGameUIBase
{
	public HPlayer hme=HGameC.player;
	
	private GPrerogativeGiftConfig config;
	private SList<PrerogativeGiftItemData>  dataList;
	private UIModel_freeAdTipUI _model;


	// 构造UI模型
	protected override UIModel createModel()
	{
		return _model=new UIModel_freeAdTipUI();
	}


	// 注册逻辑
	protected override void registLogics()
	{
		base.registLogics();
	}

	// 初始化(创建后立刻调用一次)
	protected override void init()
	{
		base.init();
		//添加按钮事件
		
		this._model.Button_receive.click = Rreceive;
		
		// Rows are drawn by OnRenderList each time RefreshList sets the data.
		this._model.viewList.setDataAction(this.OnRenderList);
	}

	// 析构方法（释放UI时调用）
	protected override void dispose()
	{
		base.dispose();
	}

	// 预备开启前
	protected override void onEnter()
	{
		base.onEnter();
		int functionId = (int) this._showArgs[0];
		// A non-positive function id returns before any config or list is loaded.
		if (functionId <= 0)
			return;
		if(id <= 0)
			return;
		this._model.bottomTip.setActive(true);
		// Claim mode can only be on when a second argument is given; without one the button only
		// closes the window.
		if (this._showArgs.Length > 1){
			isReceive = (bool)_showArgs[1];
			this._model.titleText.setString(GTextEnum.RemoveAd_privileges_reward);
		}else{
			//预备领取
			isReceive = false;
			this._model.titleText.setString(GTextEnum.RemoveAd_privileges_title);
		}


		if (this._showArgs.Length > 2){
			checkGiftPack = (bool)_showArgs[2];
		}else{
			checkGiftPack = false;
		}

		config = GPrerogativeGiftConfig.getG(functionId);
		
		RefreshList();

		this._model.tipText.setString(GTextEnum.RemoveAd_privilegesDes);
	}
	
	private void InitFreeAdData()
	{
		dataList = Singleton<PrerogativeGiftControl>.Instance.GetPrerogativeItemList(config.id);
	}
	
	private void RefreshList()
	{
		InitFreeAdData();
		this._model.viewList.setDataList(dataList);
	}
	
	
	public void OnRenderList(UIElement_freeAdItem1 element,object data)
	{
		PrerogativeGiftItemData itemData = data as PrerogativeGiftItemData;
		element.icon.load(itemData.icon);
		element.text.setString(itemData.dis);
	}
	
	private bool isReceive;
	private bool checkGiftPack;
	
	private void Rreceive()
	{
		if (isReceive)
		{
			// In claim mode the privilege is claimed with the stored checkGiftPack before the
			// window hides; otherwise the window hides without claiming.
			hme.prerogative.ReceivePrerogative(config.id, checkGiftPack);
			this.hide();
		}
		else
		{
			this.hide();

		}
	}
	
	

	// 开始隐藏（此时播放关闭动画，当关闭动画播放完后，会自动调用dispose）
	protected override void onExit()
	{
		base.onExit();
	}
}
