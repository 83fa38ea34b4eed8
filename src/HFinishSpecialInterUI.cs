/*
 * Shows a notice with a mail image. Confirming hides the panel and asks the outer game UI to play
 * the mail function's unlock icon effect, passing along the Action given as the first show
 * argument. init records the mail image's starting position so that onEnter can put it back on
 * each open. MailFly describes a separate DOTween flight that curves the image toward the mail
 * icon while halving its scale.
 */
using ShineEngine;
using System;
using TriPeaks.UI;
using UnityEngine;
using DG.Tweening;

public class HFinishSpecialInterUI : HGameUIBase {
	public HPlayer hme = HGameC.player;
	
		private UIModel_finishSpecialInterUI _model;
	
		private Vector3 originPosition;
		private Sequence flySequence;
		private Action afterFlyBack;
	
		protected override UIModel createModel() {
			return _model = new UIModel_finishSpecialInterUI();
		}
	
		protected override void registLogics() {
			base.registLogics();
		}
	
		protected override void init() {
			base.init();
	
			_model.confirm.click = OnClose;
			
			originPosition = _model.mail_img.transform.localPosition;
			
		}
		
		private void OnClose()
		{
			MailFly2();
		}
		
		
		private void MailFly() {
			flySequence?.Kill(false);
			flySequence = null;
			flySequence = DOTween.Sequence();
	
			var path = new Vector3[3];
			path[0] = originPosition;
			
	
			path[2] = new Vector3(PlayerUtil.mailAppearPos.x-60,
				PlayerUtil.mailAppearPos.y - 70,
				PlayerUtil.mailAppearPos.z);

			// The middle control point sits 100 units below the straight-line midpoint, giving the
			// Catmull-Rom path a downward curve.
			path[1] = (path[0] + path[2]) * 0.5f + Vector3.down * 100;
			Tween tween = _model.mail_img.transform.DOLocalPath(path, 1, PathType.CatmullRom)
			                    .SetEase(Ease.InSine);
		
			Tween scaleTween = _model.mail_img.transform.DOScale(new Vector3(.5f, .5f), 1f);
			flySequence.Append(tween);
			// Inserted at time 0 so the scaling runs alongside the path tween instead of after it.
			flySequence.Insert(0, scaleTween);
			flySequence.OnComplete(() =>
			{
				TimeDriver.instance.setTimeOut(()=>
				{
					hide();
				},1000);
			});

			flySequence.Play();
		}
	
		private void MailFly2()
		{
			hide();
			HGameUI.gameOuter.unlockFuncIconEffect((int)FunctionUnlockConfigs.FunType.Mail, afterFlyBack);
		}
		protected override void dispose() {
			base.dispose();
		}
	
		protected override void onEnter() {
			base.onEnter();
			_model.root.setActive(true);
			_model.mail_img.setActive(true);
			_model.mail_img.transform.localPosition = originPosition;
			// With no arguments, the callback from the previous open is kept.
			if (!(_showArgs == null || _showArgs.Length == 0)) {
				afterFlyBack = (Action)_showArgs[0];
			}
		}
	
		protected override void onExit() {
			base.onExit();
		}
}
