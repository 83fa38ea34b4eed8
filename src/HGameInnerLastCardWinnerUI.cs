/*
 * Shows the last-card-winner reward popup. The coin amount arrives as the first show argument. A
 * positive amount runs a timed sequence: it shows the amount, starts the gold effect in the game
 * UI, reveals the effect layer and finally hides the window.
 */
using UnityEngine;
using ShineEngine;
using TriPeaks.Global;

/// <summary>
/// 【lastCardWinnerUI】UI
/// </summary>
public class HGameInnerLastCardWinnerUI : HGameUIBase
{
	public HPlayer hme=HGameC.player;
	private UIModel_gameInnerLastCardWinnerUI _model;
	
	
	private int _coin = 0;

	protected override UIModel createModel()
	{
		return _model=new UIModel_gameInnerLastCardWinnerUI();
	}


	// 注册逻辑
	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void init()
	{
		base.init();
	}

	protected override void dispose()
	{
		base.dispose();
	}

	/// <summary>
	/// 预备开启(在创建后或)
	/// </summary>
	protected override void onEnter()
	{
		base.onEnter();
		// Only an int argument replaces the coin amount; any other argument leaves the stored
		// value in place.
		if(_showArgs != null && _showArgs.Length > 0 && _showArgs[0] is int)
		{
			this._coin = (int)_showArgs[0];
		}
		// A zero or negative amount closes the window at once.
		if (this._coin <= 0)
		{
			//派发数据不正确，关闭界面
			this.hide();
			return;
		}
		this.OnLastCardWinner(this._coin);
	}

	/// <summary>
	/// 开始隐藏
	/// </summary>
	protected override void onExit()
	{
		base.onExit();
	}

	/// <summary>
	/// 打开梭哈成功UI
	/// </summary>
	private void OnLastCardWinner(int coin)
	{
		this._model.lastCardWinnerEffectRoot.setActive(false);
		this._model.lastCardWinnerRoot.setActive(true);
		this._model.Image_lastCardWinner.load(ConstData.PATH_GOLD);
		this._model.Text_lastCardWinner.setString("x" + coin);
		// The spine plays idle once on track 0, without looping.
		this._model.spine_amazing.skeleton.AnimationState.SetAnimation(0, "idle", false);
		HGameC.card.GetGameInnerUI().onAddGold(_model.Image_lastCardWinner.transform.localPosition, coin, "lastCardWinner");
		// The three timeouts fire after delays of 1, 1000 and 2000 counted from this call: first
		// the sound, then the effect layer, then the close.
		this.setTimeOut(()=>{ GMainC.audio.playSoundByID(144, true); },1);
		this.setTimeOut(()=>{ this._model.lastCardWinnerEffectRoot.setActive(true); },1000);
		this.setTimeOut(()=>{ this.HideLastCardWinnerRoot(); },2000);
	}

	private void HideLastCardWinnerRoot()
	{
		this._model.lastCardWinnerRoot.setActive(false);
		this.hide();
	}
}
