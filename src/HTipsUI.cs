/*
 * Shows a floating text toast. showText stores the text, start position and duration and then
 * shows the screen. onEnter places the text and its background at the start, sizes the background
 * to the line count and runs a 0→2 tween over the duration. The first half of the tween holds
 * still. The second half moves the toast 200 units up and fades it from alpha 1 to 0, and the end
 * of the tween hides the screen.
 */
using ShineEngine;
using UnityEngine;


public class HTipsUI:HGameUIBase
{
	public HPlayer hme=HGameC.player;
	//---控制---//
	private UIModel_tipsUI _model;
	private string _text;
	private Vector3 _startPostion;
	private Vector3 _endPosition;
	private float _textInitHei;
	/// <summary>
	/// Background heights: 214 for one line, plus 55 (269 − 214) for each extra line.
	/// </summary>
	private static int BGHEI1 = 214;
	private static int BGHEI2 = 269;
	
	private int _tipTween = -1;
	private int _delay = 1200;

	protected override UIModel createModel()
	{
		return _model = new UIModel_tipsUI();
	}
	
	protected override void registLogics()
	{
		
	}
	
	protected override void init()
	{
		base.init();
		// The text's preferred height at init is used in onEnter as the height of one line.
		this._textInitHei = this._model.Text.text.preferredHeight;
	}

	public void showText(string text,Vector3 startPostion = default(Vector3), int delay = 1200) {
		this._text = text;
		this._startPostion = startPostion;
		this._delay = delay;
		// A zero start vector is treated as "no position" and becomes (0, 60, 0). An exact origin
		// can therefore not be requested.
		if (startPostion == default(Vector3)){
			_startPostion = this._startPostion + new Vector3(0, 60, 0);
		}
		this.show();
	}
	
	protected override void dispose()
	{
		base.dispose();
	}

	void tweenAction(float value) {
		// With the default 1200 ms, the toast stays still for 600 ms and then moves and fades over
		// the next 600 ms.
		if (value<1) {
			return;
		}
		// For example, a value of 1.5 puts the toast halfway, 100 units up, at alpha 0.5.
		Vector3 pos = this._startPostion + (this._endPosition - this._startPostion) * (value - 1);
		this._model.Text.gameObject.transform.localPosition = pos;
		this._model.Image_bg.transform.localPosition = pos;
		Color orgColor = this._model.Text.text.color;
		Color curColor = new Color(orgColor.r, orgColor.g, orgColor.b, 2 - value);
		this._model.Text.text.color = curColor;
		this._model.Image_bg.image.color = new Color(1, 1, 1, 2 - value);
	}

	protected override void onEnter()
	{
		base.onEnter();
		this._endPosition = new Vector3(this._startPostion.x, this._startPostion.y + 200, 0);
		this._model.Text.setString(this._text);
		this._model.Text.gameObject.transform.localPosition = this._startPostion;
		this._model.Image_bg.transform.localPosition = this._startPostion;
		this._tipTween = Tween.normal.create(0f, 2f, this._delay, this.tweenAction, this.hide);
		// Alpha is reset to 1 because the previous showing ended with it at 0.
		this._model.Text.text.color =
			new Color(this._model.Text.text.color.r, this._model.Text.text.color.g,
				this._model.Text.text.color.b, 1);
		this._model.Image_bg.image.color = Color.white;
		
		// The line count is truncated: a height ratio of 2.9 gives 2 lines, so the background
		// becomes 214 + 55 = 269.
		int line = (int) (this._model.Text.text.preferredHeight / _textInitHei);
		Vector2 size = this._model.Image_bg.transform.sizeDelta;
		this._model.Image_bg.transform.sizeDelta =
			new Vector2(size.x, BGHEI1 + (line - 1) * (BGHEI2 - BGHEI1));
	}
	
	protected override void onExit()
	{
		base.onExit();
		// Kills a running tween so that it cannot move or hide the screen after exit.
		if (this._tipTween != -1) {
			Tween.normal.kill(this._tipTween);
			this._tipTween = -1;
		}
	}
	
	protected override void onResize()
	{
		base.onResize();
	}

	/// <summary>
	/// The engine's value tween as this screen calls it (Tween.normal.create/kill): each frame of the
	/// TimeDriver moves the value from one number to another over delay ms, and at the end it gives the
	/// last value, stops and calls the completion. create returns the frame index that kill clears.
	/// </summary>
	private class Tween
	{
		public static readonly Tween normal = new Tween();

		public int create(float from, float to, int delay, System.Action<float> onUpdate, System.Action onComplete)
		{
			// The closure adds up the elapsed frame time and is compared with delay on every
			// frame.
			int passed = 0;
			int index = -1;
			index = TimeDriver.instance.setFrame(frameDelay =>
			{
				passed += frameDelay;
				if (passed < delay)
				{
					// Linear interpolation: with from 0, to 2 and delay 1200, 300 ms elapsed gives
					// 0.5.
					onUpdate(from + (to - from) * passed / delay);
					return;
				}
				// The frame is cleared before the final update, so the last value and the
				// completion each fire exactly once. The index is read through the closure after
				// setFrame has assigned it.
				TimeDriver.instance.clearFrame(index);
				onUpdate(to);
				onComplete();
			});
			return index;
		}

		public void kill(int index)
		{
			TimeDriver.instance.clearFrame(index);
		}
	}
}
