/*
 * Runs the account deletion confirmation. The confirm button appears only when the input holds
 * exactly "DELETE". Pressing it is throttled, requires the player to be online, does nothing on
 * Android, and shows a notice instead when a subscription is active. It then deletes according to
 * the login platform: a visitor account is deleted at once, while facebook, apple and google
 * accounts are first revoked through their SDK and are deleted only if that succeeds, with a sign
 * error alert otherwise. Each deletion hides all UI, clears the current outer UI and then deletes
 * the player.
 */
using ShineEngine;
using DPData;
using DPUITools;
using DPUITools.ScrollView;
using Excel;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DP.Resources;

public class HCancelAccountUI : HGameUIBase
{
	public HPlayer hme = HGameC.player;

	UIModel_cancelAccountUI _model;
	/// <summary>
	/// Throttles the confirm action to one attempt within the 1000 span set here.
	/// </summary>
	readonly TimePassData _passData = TimePassData.createForOver(1000);


	protected override UIModel createModel()
	{
		return _model = new UIModel_cancelAccountUI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void init()
	{
		base.init();

		_model.btn_no.click = this.hide;
		_model.btn_yes.click = onCancelAccount;
		_model.input.inputField.onValueChanged.AddListener(OnMsgValueChanged);
		// Stays hidden until the typed text matches.
		_model.btn_yes.setActive(false);
	}

	private void OnMsgValueChanged(string text)
	{
		string confirmText = _model.input.inputField.text;
		// The match is exact and case-sensitive, so "delete" or "DELETE " keeps the button hidden.
		_model.btn_yes.setActive("DELETE".Equals(confirmText));
	}

	protected override void dispose()
	{
		base.dispose();
	}

	protected override void onEnter()
	{
		base.onEnter();
		_model.title.setString(GTextEnum.CancelAccountTitle);
		_model.content.setString(GTextEnum.CancelAccountSureContent);
		_model.btn_yes.setTextString(GTextEnum.Ok);
		_model.btn_no.setTextString(GTextEnum.Cancel);
	}

	protected override void onExit()
	{
		base.onExit();
	}

	private void onCancelAccount()
	{
		if(!_passData.isOver())
		{
			return;
		}
		_passData.reStart();

		if (!hme.hsystem.checkOnline(true))
		{
			return;
		}

		if (Tripeaks.Utils.OsUtil.IsAndroid())
		{
			return;
		}
		if (hme.subscribe.isSubActive())
		{
			// Opens through show() with an empty confirm callback, so the notice just closes.
			HGameUI.alert2.showAlert(GTextEnum.CancelAccountSubscribeTitle, GTextEnum.CancelAccountSubscribeContent, GTextEnum.Okay, () =>
			{
			}, null, TextAnchor.UpperLeft, false, true);
			return;
		}
		// A platform value other than these four does nothing.
		switch (hme.hrole.platform)
		{
			case "visitor":
				HGameC.ui.hideAllUI();
				HGameUI.gameOuter.ClearCurUi();
				GameC.main.deletePlayer();
				break;
			case "facebook":
			{
				GamePlus.manager.SdkMnager.FacebookSup.RevokeAccount(re =>
				{
					if (re)
					{
						HGameC.ui.hideAllUI();
						HGameUI.gameOuter.ClearCurUi();
						GameC.main.deletePlayer();
					}
					else
					{
						HGameUI.alert2.showAlert1("", GTextEnum.FacebookSignError, GTextEnum.Okay);
					}
				});
				break;
			}
			case "apple":
			{
				GamePlus.manager.SdkMnager.AppleSup.RevokeAccount((result, authCode) =>
				{
					if (result)
					{
						HGameC.ui.hideAllUI();
						HGameUI.gameOuter.ClearCurUi();
						// Apple passes the authorization code returned by the revoke call on to
						// the deletion.
						GameC.main.deletePlayer(authCode);
					}
					else
					{
						HGameUI.alert2.showAlert1("", GTextEnum.AppleSignError, GTextEnum.Okay);
					}
				});
				break;
			}	
			case "google":
			{
				GamePlus.manager.SdkMnager.GoogleSignInSup.RevokeAccount(re =>
				{
					if (re)
					{
						HGameC.ui.hideAllUI();
						HGameUI.gameOuter.ClearCurUi();
						GameC.main.deletePlayer();
					}
					else
					{
						HGameUI.alert2.showAlert1("", GTextEnum.GoogleSignError, GTextEnum.Okay);
					}
				});
				break;
			}
		}
	}
}
