/*
 * Shows a popup for signing in with, or binding, a Facebook, Apple or Google account. A boolean
 * first show argument sets _isLogin, which chooses between the login controller's login calls and
 * its bind calls. The Facebook bind is guarded by _isFbRequest, which bind success, bind failure,
 * logout and login-fail events all reset. Bind success also closes the popup.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;
using GamePlus.support;
using Tripeaks.Utils;

/// <summary>
/// 提示界面
/// </summary>
public class HConnectFbUI : HGameUIBase
{
	public HPlayer hme = HGameC.player;

	UIModel_connectFbUI _model;
	/// <summary>
	/// True while a Facebook bind is in flight, so repeated taps send nothing.
	/// </summary>
	bool _isFbRequest;
	/// <summary>
	/// Keeps its last value when the show arguments hold no bool.
	/// </summary>
	bool _isLogin;

	protected override UIModel createModel()
	{
		return _model = new UIModel_connectFbUI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void init()
	{
		base.init();
		registPlayerEventListener(GameEvent.FacebookBindFailure, BindPlatformFail);
		registPlayerEventListener(GameEvent.BindOrLogin, BindPlatformSuccess);
        // These static events are removed again in dispose.
        FacebookSup.FbLogoutHandler += FbLogoutHandler;
        FacebookSup.OnFbLoginFail += FbLoginFail;
        _model.btnFB.click = OnFacebookClick;
		_model.btnApple.click = OnAppleClick;
        _model.btnGoogle.click = OnGoogleClick;
    }

    private void BindPlatformSuccess()
	{
		_isFbRequest = false;
		OnClose();
	}

	private void BindPlatformFail()
	{
		_isFbRequest = false;
	}

	private void OnFacebookClick()
	{
		// In login mode the online check and the request guard are skipped.
		if(_isLogin)
		{
			HGameC.loginController.LoginOnClickFb();
			return;
		}
		if (_isFbRequest)
		{
			return;
		}

        if (hme.hsystem.checkOnline(true))
		{
			_isFbRequest = true;
			HGameC.loginController.BindFacebook("UserProfile");
		}
	}

	private void OnAppleClick()
	{
		if(_isLogin)
		{
			HGameC.loginController.LoginOnAppleClick();
			return;
		}
		if (hme.hsystem.checkOnline(true))
		{
			HGameC.loginController.BindApple("UserProfile");
		}
	}

    private void OnGoogleClick()
    {
        if(_isLogin)
        {
            HGameC.loginController.LoginOnGoogleClick();
            return;
        }
        if (hme.hsystem.checkOnline(true))
        {
            HGameC.loginController.BindGoogle();
        }
    }

	//取消回调
	private void FbLogoutHandler()
	{
		_isFbRequest = false;
	}

	//取消回调
	private void FbLoginFail(string reson)
	{
		_isFbRequest = false;
	}

	public override void OnMaskClick()
	{
		OnClose();
	}

	void OnClose()
	{
		hide();
	}

	protected override void onEnter()
	{
		base.onEnter();
		// The argument is applied only when it is actually a bool.
		if(_showArgs != null && _showArgs.Length > 0 && _showArgs[0] is bool)
		{
			_isLogin = (bool)_showArgs[0];
		}
		// The Apple button is shown only on iOS or in the editor.
		_model.btnApple.setActive(OsUtil.IsIos() || OsUtil.IsEditor());
	}

	protected override void onRefreshLanguage()
	{
		base.onRefreshLanguage();
		_model.title.setString(GTextEnum.Save_progress);
		_model.btnFB.setTextString(GTextEnum.Sign_fb);
		_model.btnApple.setTextString(GTextEnum.Sign_apple);
		_model.btnGoogle.setTextString(GTextEnum.Sign_google);
	}

	protected override void dispose()
	{
		base.dispose();
        FacebookSup.FbLogoutHandler -= FbLogoutHandler;
        FacebookSup.OnFbLoginFail -= FbLoginFail;
    }

	protected override void onExit()
	{
		base.onExit();
	}

	protected override void onResize()
	{
		base.onResize();
	}
}
