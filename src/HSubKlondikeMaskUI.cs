/*
 * Captures the current screen into a sprite when a mask is requested. showPersonalMask stores a
 * callback and either shows the panel or, if it is already shown, starts a coroutine. The
 * coroutine waits for the end of the frame, copies a centred region with the base aspect ratio
 * into a new texture, wraps it in a sprite and invokes the callback. The texture and sprite from
 * the previous capture are destroyed before being replaced, and dispose destroys the last ones.
 */
using Tripeaks.Utils;
using System.Collections;
using ShineEngine;
using UnityEngine;
using TriPeaks.Global;

public class HSubKlondikeMaskUI: HGameUIBase
{
	public HPlayer hme = HGameC.player;
	private UIModel_subKlondikeMaskUI _model;
	private System.Action _maskCallback;
	private Texture2D _saveTexture;
	private Sprite _bgSprite;

	protected override UIModel createModel()
	{
		return _model = new UIModel_subKlondikeMaskUI();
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
		_maskCallback = null;
		if (_bgSprite != null) UnityEngine.Object.Destroy(_bgSprite);
		if (_saveTexture != null) UnityEngine.Object.Destroy(_saveTexture);
		_bgSprite = null;
		_saveTexture = null;
	}

	public void showPersonalMask(System.Action maskCallback)
	{
		this._maskCallback = maskCallback;
		// The capture starts only when the panel is already shown; a call on a hidden panel just
		// shows it.
		if (!isShow)
		{
			show();
		}else
		{
			StartCoroutine(getScreenTexture());
		}
	}

	protected override void onEnter()
	{
		base.onEnter();
		showBg();
	}

	private void showBg()
	{
	}

	/// <summary>
	/// Runs the routine on a MonoBehaviour found on the model's transform. If there is none, the
	/// routine never starts and the callback is not invoked.
	/// </summary>
	public void StartCoroutine(IEnumerator routine) {
		MonoBehaviour mono = _model.transform.GetComponent<MonoBehaviour>();
		if (mono == null) return;
		mono.StartCoroutine(routine);
	}


	private IEnumerator getScreenTexture()
	{
		// Waits for the end of the frame so that ReadPixels reads a fully rendered frame. It stops
		// if the panel was hidden in the meantime.
		yield return new WaitForEndOfFrame();
		if (!isShow)
		{
			yield break;
		}

		float height;
		float width;
		Texture2D saveTexture = null;
		// On a pad the full screen width is kept and the height comes from the base ratio.
		// Otherwise the full height is kept and the width comes from the ratio.
		if (MatchUtil.IsPad())
		{
			height = Screen.width * ConstData.BASE_HEIGHT / ConstData.BASE_WIDTH;
			width = Screen.width;
		}
		else
		{
			height = Screen.height;
			width = Screen.height * ConstData.BASE_WIDTH / ConstData.BASE_HEIGHT;
		}
		// The offsets centre the region. For example, a screen 1200 wide with a computed width of
		// 1080 gives left = 120 / 2 = 60.
		int left = (int)(Screen.width - width) / 2;
		int bottom = (int)(Screen.height - height) / 2;
		if (_bgSprite != null) UnityEngine.Object.Destroy(_bgSprite);
		if (_saveTexture != null) UnityEngine.Object.Destroy(_saveTexture);
		// RGB24 with mipmaps enabled. ReadPixels copies the region to the texture's origin, and
		// Apply uploads it.
		saveTexture = new Texture2D((int)width, (int)height, TextureFormat.RGB24, true);
		saveTexture.ReadPixels(new Rect(left, bottom, (int)width, height), 0, 0, false);
		saveTexture.Apply();
		Sprite bgSprite = Sprite.Create(saveTexture, new Rect(0, 0, saveTexture.width, saveTexture.height), Vector2.zero);
		_saveTexture = saveTexture;
		_bgSprite = bgSprite;
		_maskCallback?.Invoke();
	}

	protected override void onExit()
	{
		base.onExit();
	}

	public override bool escHide()
	{
		// Escape never hides the mask, and the base handling is not called.
		return false;
	}
}
