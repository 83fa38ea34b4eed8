/*
 * Runs the three-clear mini game's energy refill screen. It shows the energy item count or a
 * countdown to the next recovered energy, and offers to buy one energy item for currency. On entry
 * it checks that the player is online, then loads the function id, activity id and mini game
 * config before OpenMain builds the view. A bag change of the energy item refreshes the view and
 * closes the screen once any energy is held.
 */
using System.Text;
using src.game.view.tool;
using ShineEngine;
using static HGameC;
using static HGameUI;
using static GGameControl;
using Model;

public class HThreeClearEnergyUI : HGameUIBase
{
	public HPlayer hme=HGameC.player;
	/// <summary>
	/// Throttles the buy button: a tap returns early until this timer is over, and each accepted
	/// tap restarts it.
	/// </summary>
	private TimePassData _clickTimePassData = TimePassData.createForOver(100);
	//---控制---//
	private UIModel_threeClearEnergyUI _model;
	private int _activityId;
	private int _functionId;
	private GMiniGameMainConfig _mainConfig;
	/// <summary>
	/// A value of -1 means no countdown interval is running. ClearEnergyInterval only clears keys
	/// above zero.
	/// </summary>
	private int _energyIntervalTimeKey = -1;
	private ResourceColumnShowTool _resourceColumnShowTool;
	private int _curLevel;
	/// <summary>
	/// Milliseconds left until the next recovered energy. The interval lowers it by each tick's
	/// elapsed time.
	/// </summary>
	private long _curEnergyTime;
	private StringBuilder _energyTimeSB = new StringBuilder();
    
	protected override UIModel createModel()
	{
		return _model = new UIModel_threeClearEnergyUI();
	}
	
	protected override void registLogics()
	{
		base.registLogics();
	}
	
	protected override void init()
	{
		base.init();
		this.registPlayerEventListener(EventType.MainBagItemChange, OnMainBagItemChange);
		this._resourceColumnShowTool = new ResourceColumnShowTool(_model.commonResourceColumn.gameObject);
		// Adds a star currency column whose click handler does nothing.
		this._resourceColumnShowTool.AddResourceByCurrencyType(CurrencyType.Star,OnCurrencyStarClick);
		this._model.energyResourceColumnItem.Image_add.setActive(false);

		this._model.Button_close.click = this.OnButtonCloseClick;
		this._model.Button_buy.click = this.OnButtonBuyClick;
	}

	private void OnCurrencyStarClick()
	{
	}

	public override bool escHide()
	{
		return false;
	}

	protected override void dispose()
	{
		base.dispose();
		this._resourceColumnShowTool.Dispose();
		this._resourceColumnShowTool = null;
	}
	
	protected override void onEnter()
	{
		base.onEnter();
		this._model.Text_title.setText(GTextEnum.ThreeClear_lifetips01);
		this._model.Text_content.setText(GTextEnum.ThreeClear_lifetips02);
		// An offline player sees the screen close before any config is loaded, so the buy and
		// refresh code never runs without _mainConfig.
		if(!this.hme.hsystem.checkOnline(true)){
			this.hide();
			return;
		}
		this._functionId = threeClearFunctionId;
		this._activityId = GActivityConfig.getIDByFunctionID(this._functionId);
		this._mainConfig = GMiniGameMainConfig.getG(this._functionId);
        this.OpenMain();
	}
	protected override void onExit()
	{
		base.onExit();
	}
	private void OnButtonCloseClick()
	{
		this.hide();
	}
	
	private void OnButtonBuyClick()
	{
		if(!this._clickTimePassData.isOver()){
			return;
		}
		this._clickTimePassData.reStart();
        if(!this.hme.hsystem.checkOnline(true)){
			return;
		}
        var consumeData = this._mainConfig.energyPrice;
		// The currency check uses the static me.role, while the request and the log go through
		// hme.
		if (!me.role.hasCurrency(consumeData.key, consumeData.value))
		{
			HGameUI.getTips().showText(GTextEnum.Dreamflorist_not_enough_money);
			return;
		}
		// Asks for one energy. The screen does not update here; it reacts to the resulting bag
		// change event.
		this.hme.miniGame.BuyEnergyRequest(this._functionId, 1);
		this.hme.threeClear.Log_sheep_hp_buy(_functionId, 1, consumeData);
	}

	private void OnMainBagItemChange(object args)
	{
		int itemId = (int)args;
		if (this._mainConfig.energyItemId == itemId)
		{
			this.RefreshEnergyColumn();
			// Closes the screen as soon as the player holds at least one energy item.
			if (this.hme.hbag.getContainer().getItemNum(this._mainConfig.energyItemId) > 0)
			{
				this.hide();
			}
		}
	}
	
	private void OpenMain() {
		this.InitEnergyColumn();
        this.RefreshEnergyColumn();
        this.RefreshBuyInfo();
	}
	
	private void RefreshBuyInfo() {
		GItemConfig config = GItemConfig.getG(this._mainConfig.energyItemId);
		_model.Image_item.load(config.icon);
		_model.downText.setText("x1");
		var consumeData = this._mainConfig.energyPrice;
		GCurrencyConfig cost = GCurrencyConfig.getG(consumeData.key);
		_model.Image_currencyIcon.load(cost.icon);
		_model.Text_buy.setString("x" + consumeData.value);
	}
	
	private void ClearEnergyInterval(){
		if (this._energyIntervalTimeKey > 0)
		{
			clearInterval(this._energyIntervalTimeKey);
			this._energyIntervalTimeKey = -1;
		}
	}
	
	private void InitEnergyColumn() {
		string icon = GItemConfig.getG(this._mainConfig.energyItemId).icon;
		_model.energyResourceColumnItem.Image_icon.load(icon);
	}


	/// <summary>
	/// The energy column, the timer text and the content text are shown only when the config has an
	/// auto-recover time above zero. Otherwise RefreshEnergyColumn stops after hiding them.
	/// </summary>
	private bool CheckAutoTimeActive() {
		bool hasAutoTime = this._mainConfig.energyAutoTime > 0;
		var active = hasAutoTime;
		_model.energyResourceColumnItem.setActive(active);
		_model.Text_time.setActive(active);
		_model.Text_content.setActive(active);
		return hasAutoTime;
	}


	private void RefreshEnergyColumn() {
		int num = this.hme.hbag.getContainer().getItemNum(this._mainConfig.energyItemId);
		if (!CheckAutoTimeActive()) {
			return;
		}
		// At or below the auto-recover cap, energy is still recovering, so a countdown is
		// computed. For example, lastRecoverEnergyTime 10,000, energyAutoTime 300 and now 200,000
		// give 10,000 + 300,000 − 200,000 = 110,000 ms left.
		if (num <= this._mainConfig.energyAutoMax) {
			var _miniGameData = this.hme.miniGame.GetMiniGameData(this._functionId);
			long now = DateControl.getTimeMillis();
			_curEnergyTime = _miniGameData.lastRecoverEnergyTime + this._mainConfig.energyAutoTime * 1000 -
			               now;
			// With no energy, the column shows the countdown. Otherwise it shows count/cap.
			if (num <= 0) {
				RefreshEnergyTurnTime(_curEnergyTime);
			}
			else {
				RefreshEnergyNum(num);
			}
			// Clears any earlier interval first, so only one countdown ticks at a time.
			ClearEnergyInterval();
			this._energyIntervalTimeKey = this.setInterval(delay =>
			{
				_curEnergyTime -= delay;
				// Once the countdown is half a second past zero, the column is rebuilt from fresh
				// bag and mini game data. That rebuild starts a new interval.
				if (_curEnergyTime <= -500) {
					now = DateControl.getTimeMillis();
					this.ClearEnergyInterval();
					RefreshEnergyColumn();
				}
				// The num used here is the count captured when the interval was set up, not a
				// fresh bag read.
				if (num <= 0) {
					RefreshEnergyTurnTime(_curEnergyTime);
				}
				else {
					RefreshEnergyNum(num);
				}
			}, 1000);
		} else {
			// Above the cap, no timer is started and the column shows count/cap.
			RefreshEnergyNum(num);
		}
	}
	
	private void RefreshEnergyNum(int num) {
		_model.energyResourceColumnItem.Text_num.setString(num + "/" + this._mainConfig.energyAutoMax);
        // A count display always pairs with a zeroed timer text.
        _model.Text_time.setText("00:00");
	}
	
	private void RefreshEnergyTurnTime(long time) {
		// Clamps a countdown that has gone past zero, so the display shows zero rather than a
		// negative time.
		if (time < 0) {
			time = 0;
		}
		this._energyTimeSB.Clear();
		this._energyTimeSB.Append(TimeUtils.getDayOrTimeStringByMillis2(time));
		var str = this._energyTimeSB.ToString();
		_model.energyResourceColumnItem.Text_num.setString(str);
		_model.Text_time.setText(str);
	}
}
