/*
 * Scales a curtain animation to cover the screen when the UI enters, plays its opening animation,
 * and plays a closing animation before hiding.
 */
using ShineEngine;
using UnityEngine;

public class HCurtainBgUI : HGameUIBase
{
private UIModel_curtainBgUI _model;

	public  HPlayer hme = HGameC.player;
	

	

	protected override UIModel createModel()
	{
		return _model=new UIModel_curtainBgUI();
	}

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

	protected override void onEnter()
	{
		base.onEnter();
		
		var design_aspect = TriPeaks.Global.ConstData.BASE_WIDTH / TriPeaks.Global.ConstData.BASE_HEIGHT;
		var real_width = BaseSetting.Real_Width;
		var real_height = BaseSetting.Real_Height;

		// A screen at least as wide as the design aspect is matched on width, so the curtain
		// overflows vertically and is raised by half the overflow. For example, a 1200×2000 screen
		// on a 1000×2000 base gives rate 1.2 and an upward offset of (2400−2000)/2 = 200. Narrower
		// screens are matched on height with no offset.
		if (real_width / real_height >= design_aspect)
		{
			var rate = BaseSetting.Real_Width / TriPeaks.Global.ConstData.BASE_WIDTH;
			_model.mubu_anim.transform.localScale = new Vector3(rate, rate, 1);
			_model.mubu_anim.transform.localPosition = (TriPeaks.Global.ConstData.BASE_HEIGHT * rate - BaseSetting.Real_Height) / 2 * Vector3.up;
		}
		else
		{
			var rate = BaseSetting.Real_Height / TriPeaks.Global.ConstData.BASE_HEIGHT;
			
			_model.mubu_anim.transform.localScale = new Vector3(rate, rate, 1);
		}
		//幕布的显示状态
		
		_model.mubu_anim.skeleton.AnimationState.SetAnimation(0, "chuxian", false);
	}
	
	protected override void onExit()
	{
		base.onExit();
	}

	public void hideCurtain()
	{
		if (!isShow)
			return;
		_model.mubu_anim.skeleton.AnimationState.SetAnimation(0, "xiaoshi2", false);
		// hide runs after a 1200 delay so the closing animation can play first.
		setTimeOut(hide,1200);
	}
}
