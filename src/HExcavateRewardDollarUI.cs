/*
 * Turns a stored dollar amount into a gold reward and plays it out as an animated popup. onEnter
 * reads the amount saved for the function id, writes 0 under that key and 1 under the matching
 * win-pop key, and works out the gold from a level-bracketed ratio. The resource column is set to
 * current gold minus that award. The Spine animations chain idle_into then idle_jinbi: a timer
 * after the first reveals the description and counts the text up from 0, and the end of the second
 * arms the button. A click flies ten coins to the gold column, then restores touch, resets the
 * flags and hides the popup.
 */
using System;
using DG.Tweening;
using ShineEngine;
using Spine;
using UnityEngine;

public class HExcavateRewardDollarUI:HGameUIBase
{
	/// <summary>
	/// Spine animation names played in order by PlayDollarAnim through PlaySpineAnim.
	/// </summary>
	private string idle="idle";
	private string idle_into="idle_into";
	private string idle_jinbi="idle_jinbi";
	public HPlayer hme=HGameC.player;

	private UIModel_excavateRewardDollarUI _model;

	private src.game.view.tool.ResourceColumnShowTool _resourceColumnShowTool;

	private GExcavateRewardMainConfig _mainConfig;

	/// <summary>
	/// Set only when idle_jinbi completes, so clicks before then do nothing; cleared again when the
	/// coin flight ends.
	/// </summary>
	private bool isClose;
	/// <summary>
	/// Dollar amount read from saved data in onEnter, in the units FormatExcavateUSD expects; also
	/// the multiplicand for goldNum.
	/// </summary>
	private int num;
	private int coinRes;
	private int goldNum;

	/// <summary>
	/// Makes the resource column refresh run once per flight, for the first coin to land; reset in
	/// onEnter and after the flight.
	/// </summary>
	private bool goldAnim;

	protected override UIModel createModel()
	{
		return _model=new UIModel_excavateRewardDollarUI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void init()
	{
		base.init();

		_model.btn.click=()=>
		                  {
			                  if(isClose)
			                  {
				                  FlyGold(_model.dollarSpine.gameObject);
			                  }
		                  };

		_resourceColumnShowTool=new src.game.view.tool.ResourceColumnShowTool(_model.commonResourceColumn.gameObject);
		// Handle of the gold entry in the column, used by every later call on
		// _resourceColumnShowTool.
		coinRes=_resourceColumnShowTool.AddResourceByCurrencyType(ResourceType.Gold,null,0);
		_resourceColumnShowTool.SetImageAddActive(coinRes,false);
	}

	protected override void onEnter()
	{
		base.onEnter();
		goldAnim=false;
		// The first show argument must be the function id; it selects the config and the
		// saved-data keys.
		var functionId=(int)_showArgs[0];

		_mainConfig= GExcavateRewardMainConfig.getG(functionId);

		_model.contionue.setString(GTextEnum.Click_to_continue);
		_model.changeEffect.setActive(false);
		_model.effect.setActive(false);
		_model.dollarDes.setActive(false);

		// The amount is read before the key is overwritten with 0 below.
		num=(int)HGameC.player.hsystem.getKeepLong(string.Format("excavateDollar_{0}",functionId));
		_model.dollarText.setString(GetDollarStr(num));
		
		hme.hsystem.saveKeepStringOffLine($"excavateDollar_{functionId}",0);
		hme.hsystem.saveKeepStringOffLine($"excavateDollarWinPop_{functionId}",1);
		
		// InitGoldNum must run before the animations, because InitDollarText, started from a
		// timer, counts up to goldNum.
		InitGoldNum();
		PlayTextAnim();
		PlayDollarAnim();

	}

	private void PlayDollarAnim(Action cb=null)
	{
		PlaySpineAnim(idle_into,()=>
		                        {
			                        // One second after idle_into completes, the description
			                        // appears and the gold count-up starts, while idle_jinbi is
			                        // already playing.
			                        setTimeOut(()=>
			                                   {
				                                   _model.changeEffect.setActive(true);
				                                   InitDollarText();
			                                   },1000);
			                        PlaySpineAnim(idle_jinbi,()=>
			                                                 {
				                                                 isClose=true;
				                                                 cb?.Invoke();
			                                                 });
		                        });

		// This timer starts with idle_into, not after it, so the effect shows half a second into
		// the popup.
		setTimeOut(()=>
		               {
			               _model.effect.setActive(true);
		               },500);
	}

	private void PlayTextAnim()
	{
		// Pop-in: the text scales from 0 to 1.2 over 0.3s, then settles back to 1.
		_model.dollarText.transform.localScale=Vector3.zero;
		_model.dollarText.transform.DOScale(1.2f,0.3f).onComplete=()=>

		                                                          {
			                                                          _model.dollarText.transform.DOScale(1f,0.3f);
		                                                          };
	}

	private string GetDollarStr(int num)
	{
		var f=GGameUtils.FormatExcavateUSD(num);
		return f;
	}

	private void PlaySpineAnim(string name,Action cb=null)
	{
		// Plays on track 0 without looping, so Complete fires once the animation ends and runs the
		// callback.
		var track=_model.dollarSpine.skeleton.AnimationState.SetAnimation(0,name, false);
		track.Complete+= (entry) =>
		                 {
			                 cb?.Invoke();
		                 };
	}

	private void InitGoldNum()
	{
		var level=hme.hrole.getNormalLeveLevel();
		int ratio=0;
		// The first entry whose range holds the level wins; the lower bound is inclusive and the
		// upper exclusive. If none matches, ratio stays 0 and no gold is shown.
		for(int i=0;i<_mainConfig.usdToRatio.Length;i++)
		{
			var usd=_mainConfig.usdToRatio[i];
			if(usd[0]<=level&&level<usd[1])
			{
				ratio=usd[2];
				break;
			}
		}

		// For example, level 12 with an entry [10,20,50] and num 3 gives ratio 50 and goldNum 150.
		goldNum=num*ratio;

		var v=hme.role.getCurrency(ResourceType.Gold);
		// The column shows gold without the award, e.g. 1000 becomes 850, so the count can visibly
		// rise when the coins land.
		v-=goldNum;
		_resourceColumnShowTool.ForceSetItemNum(coinRes,v);

	}

	private void InitDollarText()
	{
		_model.dollarDes.setString(GTextEnum.Activity_treasuredig_desc13);
		_model.dollarDes.setActive(true);

		_model.dollarText.setString($"x{0}");
		PlayGoldAnim(0,goldNum,()=>
		                       {
		                       });
	}

	/// <summary>
	/// Counts an int from cur to end over 0.5s, rewriting the text on each step while it scales up
	/// to 1.2 and back. On completion the exact end value is written.
	/// </summary>
	private void PlayGoldAnim(int cur,int end,Action cb=null)
	{
		int curValue=cur;
		_model.dollarText.transform.DOScale(1.2f,0.2f);
		DOTween.To(()=> curValue,x=>
		                         {
			                         curValue=x;
			                         _model.dollarText.setString($"x{GGameUtils.FormatCoinShow(curValue)}");
		                         },end,0.5f).onComplete=()=>
		                                                {
			                                                _model.dollarText.transform.DOScale(1f,0.2f);
			                                                _model.dollarText.setString($"x{GGameUtils.FormatCoinShow(end)}");
			                                                cb?.Invoke();
		                                                };
	}

	private void FlyGold(GameObject coinObj)
	{
		// Touch stays disabled for the whole sequence and is enabled again in its OnComplete.
		GUIControl.setTouchEnabled(false,30000);
		Vector3 pos = coinObj.transform.localPosition;
		Vector3 pos2 = HGameUI.commonColumn.GetGoldLocalPos();
		// The point's x comes from the gold column and its y from the start, so the curve bends
		// toward the column's side.
		Vector3 pos2_2 = new Vector3(pos2.x,pos.y);
		int num=10;
		var endScale=new Vector3(0.35f,0.35f,1f);
		Sequence seq=DOTween.Sequence();
		//抛物线金币
		for (int i = 0; i < num; i++)
		{
			GameObject obj = UnityEngine.Object.Instantiate(_model.coin.gameObject);
			obj.SetActive(false);
			obj.transform.SetParent(HGameUI.gameOuter.getSModel().transform);
			obj.transform.localPosition = pos;
			obj.transform.localScale=endScale;
			obj.SetActive(true);
			// Integer Random.Range jitters the bend point by -100..99 in x and -150..149 in y,
			// giving each coin its own path.
			var v1 = pos2_2 + new Vector3(UnityEngine.Random.Range(-100, 100), UnityEngine.Random.Range(-150, 150), 0);
			Vector3[] movePath = TriPeaks.Card.CardUtility.CalculateQuadraticParameter(pos, pos2, v1);
			// Launches are 0.08s apart, so the ten coins start between 0.08s and 0.8s, and each
			// flight lasts 1s.
			seq.AppendInterval(0.08f);
			seq.AppendCallback(() =>
			                   {
				                   obj.transform.DOLocalPath(movePath, 1f, PathType.CatmullRom, PathMode.Full3D, 10).SetEase(Ease.InCubic).OnComplete(() =>
				                                                                                                                                        {
					                                                                                                                                        //下落的金币到资源栏后,资源栏闪动
					                                                                                                                                        if(!goldAnim)
					                                                                                                                                        {
						                                                                                                                                        _resourceColumnShowTool.RefreshNumberAnimation(coinRes,0.5f);
						                                                                                                                                        goldAnim=true;
					                                                                                                                                        }

					                                                                                                                                        HGameUI.commonColumn.AddDynamicGold(0);

					                                                                                                                                        VibrationControl.play(VibrationType.Selection);
					                                                                                                                                        obj.gameObject.SetActive(false);
					                                                                                                                                        UnityEngine.Object.Destroy(obj);
				                                                                                                                                        });
			                   });
		}

		// With this pad the sequence ends at 2.6s, after the last coin lands at about 1.8s.
		seq.AppendInterval(1.8f);
		seq.OnComplete(() =>
		               {
			               HGameUI.commonColumn.PlayGoldEffect();
			               GUIControl.setTouchEnabled(true,30000);
			               isClose=false;
			               goldAnim=false;
			               hide();
		               });
	}

	protected override void dispose()
	{
		base.dispose();
		// The tool was built in init and is released here.
		_resourceColumnShowTool.Dispose();
		_resourceColumnShowTool=null;
	}

	protected override void onExit()
	{
		base.onExit();
	}
}
