/*
 * Shows a modal alert in one of three layouts: a single confirm button, a confirm and cancel pair,
 * or a titled pair that uses a separate confirm button. Each public show method stores the texts,
 * the callbacks and alertType in fields and then opens the panel, and onEnter builds the layout
 * from those fields. alertType carries over between calls: most show methods only raise 0 to 1 and
 * force 2 when a cancel callback is given, while Close and escHide set it back to 0. When the text
 * is tall, a scroll view takes over and is kept in step with a slider in both directions.
 */
using System;
using Tripeaks.Utils;
using ShineEngine;
using DPUITools;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 系统提示
/// </summary>
public class HAlert2UI: HGameUIBase
{
	public HPlayer hme = HGameC.player;

	UIModel_alert2UI _model;

	private string _text_error;
	private string _text_title;
	private string _text_word;
	private string _text_button_yes;
	private string _text_button_cancel;
	private Action _yesCallback;
	private Action _noCallback;
	private Action _escCallback;
	/// <summary>
	/// Layout selector read by onEnter: 0 means not yet chosen, 1 shows the single confirm button,
	/// 2 shows the confirm and cancel pair, and 3 shows the pair with a title and uses
	/// Button_yes_ex as the confirm button.
	/// </summary>
	private int alertType = 0;
	/// <summary>
	/// Chooses the facebook panel instead of the common one. Only ShowFbAlert sets it, and Close
	/// and escHide clear it.
	/// </summary>
	private bool isFacebook = false;
	/// <summary>
	/// When false, a button runs its callback but leaves the alert open and keeps the stored
	/// callback, so the button can be pressed again.
	/// </summary>
	private bool _needClose = true;
	private bool _canEscHide = true;
	/// <summary>
	/// Visible height of the scroll area, used in the slider and scroll position math in onEnter.
	/// </summary>
	private float contentHeight = 300;

	protected override UIModel createModel()
	{
		return _model = new UIModel_alert2UI();
	}

	protected override void registLogics()
	{
		base.registLogics();
	}

	protected override void init()
	{
		base.init();
		// The callback is copied to a local before the field is cleared and Close runs. It is
		// invoked last, so a callback that opens another alert is not reset or hidden by this
		// Close.
		_model.Button_yes.click = () =>
		{
			Action yesCallback = _yesCallback;

			if (_needClose)
			{
				_yesCallback = null;
				Close();
			}

			if (yesCallback != null)
			{
				yesCallback();
			}
		};
		_model.twoBtn_Button_yes.click = () =>
        {
            Action yesCallback = _yesCallback;

            if (_needClose)
			{
				_yesCallback = null;
                Close();
			}

            if (yesCallback != null)
            {
                yesCallback();
            }
        };
		// Cancel button of the pair, following the same order as the confirm handlers but using
		// _noCallback.
		_model.twoBtn_Button_no.click = () =>
        {
            Action noCallback = _noCallback;

            if (_needClose)
			{
				_noCallback = null;
                Close();
			}

            if (noCallback != null)
            {
                noCallback();
            }
        };
        // Confirm button used only by the titled layout (alertType 3).
        _model.Button_yes_ex.click = () =>
        {
            Action yesCallback = _yesCallback;

            if (_needClose)
			{
				_yesCallback = null;
                Close();
			}

            if (yesCallback != null)
            {
                yesCallback();
            }
        };
	}

	protected override void dispose()
	{
		base.dispose();
	}

	/// <summary>
	/// Resets alertType and isFacebook so the next show call starts from type 0. _needClose and
	/// _canEscHide are not touched here.
	/// </summary>
	private void Close()
	{
		alertType = 0;
		isFacebook = false;
		_escCallback = null;
		hide();
	}

	protected override void onEnter()
	{
		base.onEnter();
		// Open2 passes the word text and the type as two show arguments, and these override the
		// stored fields. Calls that open without arguments rely on the fields alone.
		if (_showArgs != null && _showArgs.Length == 2)
		{
			_text_word = (string)_showArgs[0];
            alertType = (int)_showArgs[1];
		}

		_model.common.setActive(!isFacebook);
		_model.facebook.setActive(isFacebook);
		_model.Button_yes.setActive(alertType == 1);
		_model.twoBtn.setActive(alertType == 2 || alertType == 3);
		
        // The titled layout hides twoBtn_Button_yes, shows Button_yes_ex and labels it with the
        // unswapped confirm text.
        if(alertType == 3)
        {
            _model.Button_yes_ex.setActive(true);
			_model.twoBtn_Button_yes.setActive(false);
            _model.Button_yes_ex.setTextString(_text_button_yes);
            _model.Text_Title.setActive(true);
            _model.Text_Title.setString(_text_title);
        }
        else
        {
            _model.Text_Title.setActive(false);
			_model.Button_yes_ex.setActive(false);
            _model.twoBtn_Button_yes.setActive(true);
        }

		_model.Text_error.setString(_text_error);

		string yesTxt = _text_button_yes;
		string noTxt = _text_button_cancel;
		// An empty cancel label falls back to GTextEnum.Cancel. showAlert always clears the label,
		// so it always ends up with this default.
		if (string.IsNullOrEmpty(noTxt))
		{
			noTxt = GTextEnum.Cancel;
		}

		// Only the labels are swapped, not the callbacks. For example, confirm "Buy" with an empty
		// cancel label shows the Cancel text on the confirm button and "Buy" on the cancel button.
		if (_swapOKAndCancelTxt)
		{
			yesTxt = noTxt;
			noTxt = _text_button_yes;
		}

		_model.Button_yes.setTextString(yesTxt);
		if(alertType == 2)
		{
			_model.twoBtn_Button_yes.setTextString(yesTxt);
		}
		_model.twoBtn_Button_no.setTextString(noTxt);
		_model.Text_word.setString(_text_word);

		// Text_word1 is the plain copy shown when the text fits without scrolling, and Text_word
		// is the one inside the scroll view.
		_model.Text_word1.setString(_text_word);

		RectTransform rectContent = (RectTransform)_model.ScrollView.transform.Find("Viewport/Content");
		ScrollRect rectScroll = _model.ScrollView.transform.GetComponent<ScrollRect>();

		// The scroll content is the text's preferred height plus 100 padding. Text shorter than
		// 265 uses the static copy, with scrolling and the slider turned off.
		float realHeight = _model.Text_word.text.preferredHeight + 100;
		if (_model.Text_word.text.preferredHeight < 265)
		{
			rectScroll.enabled = false;
			_model.Slider.setActive(false);
			_model.Text_word.setActive(false);
			_model.Text_word1.setActive(true);
		}
		else
		{
			_model.Text_word.setActive(true);
			_model.Text_word1.setActive(false);

			rectScroll.enabled = true;
			_model.Slider.setActive(true);
			rectContent.sizeDelta = new Vector2(898, realHeight);
			_model.Text_word.transform.sizeDelta = new Vector2(800, _model.Text_word.text.preferredHeight);
			_model.Slider.transform.Find("Background").GetComponent<Image>().raycastTarget = true;
			// onEnter runs on every showing, so the earlier listeners, which captured an old
			// realHeight, are removed before new ones are added.
			_model.Slider.onValueChanged.RemoveAllListeners();
			rectScroll.onValueChanged.RemoveAllListeners();
			
			// Maps a slider value from 0 to 1 onto the content offset. For example, a preferred
			// height of 500 gives a realHeight of 600 and a range of 600 − 300 − 45 = 255, so a
			// slider value of 0.5 sets y to 127.5.
			_model.Slider.onValueChanged.AddListener(arg0 =>
			{
				float pos = (realHeight - contentHeight - 45) * arg0;
				rectContent.localPosition = new Vector2(rectContent.localPosition.x, pos);
			});
			// Works the reverse way: the content y divided by the same range gives the slider
			// value, capped at 1 at the top.
			rectScroll.onValueChanged.AddListener((arg0) =>
			{
				float y = rectContent.localPosition.y;
				float length = realHeight - contentHeight - 45;
				float value = y / length;
				
				_model.Slider.value = value > 1 ? 1 : value;
			});
		}
		// The swap applies to a single showing and is cleared once the labels are set.
		_swapOKAndCancelTxt = false;
	}

	public override bool escHide()
	{
		// A non-escapable alert reports the escape as handled but stays open.
		if (!_canEscHide) return true;
		base.escHide();
		alertType = 0;
		isFacebook = false;
        // The escape callback runs at most once, because it is cleared after being invoked.
        if (_escCallback != null)
        {
            _escCallback();
            _escCallback = null;
        }
        return true;
	}


	public void ShowFbAlert(string text_word, string text_button_yes,
		Action yesCallback = null, Action noCallback = null)
    {
        // Sets the facebook flag before showAlert, so onEnter picks the facebook panel. The alert
        // opens through Open2 as a sub panel.
        isFacebook = true;
        showAlert("", text_word, text_button_yes, yesCallback, noCallback, TextAnchor.UpperLeft, true);
    }

	public void showAlert(string text_error, string text_word, string text_button_yes,
    	Action yesCallback = null,Action noCallback = null, 
        TextAnchor textAnchor = TextAnchor.UpperLeft, bool isSub = false,
		bool useUIShow = false, bool needClose = true, bool canEscHide = true)
    {
        // Stores the content for onEnter and clears the cancel label, so the default Cancel text
        // is used.
        this._text_error = text_error;
        this._text_word = text_word;
        this._text_button_yes = text_button_yes;
        this._yesCallback = yesCallback;
        this._noCallback = noCallback;
        this._text_button_cancel = string.Empty;
        this._needClose = needClose;
        this._canEscHide = canEscHide;

        // An alertType that is already nonzero, such as one set by the int overload, is kept. A
        // non-null cancel callback always forces the two-button layout.
        if (alertType == 0)
        {
            alertType = 1;
        }
        if (noCallback != null)
        {
            alertType = 2;
        }
        
		// show() opens without arguments, so onEnter reads the fields. Open2 also passes the word
		// text and the type as show arguments.
		if (useUIShow)
		{
			show();
		}
		else
		{
			Open2(isSub, text_word, alertType);
		}
    }

    public void showAlert1(string text_error, string text_word,
		Action yesCallback = null, Action noCallback = null, string noText = "", bool swapOKAndCancelTxt = false)
    {
        // Same as the full overload, with GTextEnum.Ok as the confirm label.
        showAlert1(text_error, text_word, GTextEnum.Ok, yesCallback, noCallback,
			noText, swapOKAndCancelTxt);
    }

	private bool _swapOKAndCancelTxt;

    public void showAlert1(string text_error, string text_word, string text_button_yes,
    	Action yesCallback = null, Action noCallback = null, string noText = "", bool swapOKAndCancelTxt = false)
    {
		this._text_button_cancel = noText;
        this._text_error = text_error;
        this._text_word = text_word;
        this._text_button_yes = text_button_yes;
        this._yesCallback = yesCallback;
        this._noCallback = noCallback;
		_swapOKAndCancelTxt = swapOKAndCancelTxt;
        // Always overwrites the type: a cancel callback or a non-empty cancel label gives the
        // two-button layout, and anything else gives the single button. _needClose and _canEscHide
        // are left as they are.
        if (noCallback != null || !string.IsNullOrEmpty(noText))
        {
            alertType = 2;
        }
        else
        {
            alertType = 1;
        }
        
		show(false);
    }


	public void showAlert2(string text_error, string text_word, string text_button_yes,
		Action yesCallback = null, Action noCallback = null, string noText = "")
	{
		showAlert1(text_error, text_word, text_button_yes, yesCallback, noCallback, noText);

		// Resets the slider to the top, but only once the model exists.
		if (_model != null)
		{
			_model.Slider.value = 0;
		}
	}

	public void showAlertEx(string text_title, string text_word, string text_button_yes, string text_button_no,
		Action yesCallback = null, Action noCallback = null)
    {
		// Titled layout: text_button_no becomes the cancel label and the alert always closes when
		// a button is pressed.
		this._text_title = text_title;
        this._text_word = text_word;
        this._text_button_yes = text_button_yes;
        this._yesCallback = yesCallback;
        this._noCallback = noCallback;
        this._text_button_cancel = text_button_no;
		this._needClose = true;

		alertType = 3;
        show();
    }

	public void showAlert(string text_error, string text_word, string text_button_yes, int type,
		Action yesCallback = null, Action noCallback = null)
	{
		// Sets the type first, so showAlert keeps it unless noCallback is non-null, which forces
		// type 2.
		alertType = type;
		showAlert(text_error, text_word, text_button_yes, yesCallback,
			noCallback,TextAnchor.MiddleCenter);
	}

	public void showAlert3(string text_error, string text_word, string text_button_yes,
		string text_btn_cancel, Action yesCallback = null,
		Action noCallback = null, Action escCallback = null)
	{
		// Like showAlert, but also stores an escape callback and opens with Open(false) without
		// show arguments.
		this._text_button_cancel = text_btn_cancel;
		this._text_error = text_error;
		this._text_word = text_word;
		this._text_button_yes = text_button_yes;
		this._yesCallback = yesCallback;
		this._noCallback = noCallback;
		this._escCallback = escCallback;
		if (alertType == 0)
		{
			alertType = 1;
		}
		if (noCallback != null)
		{
			alertType = 2;
		}
		Open(false);
	}

	public void ShowQuitAlert(string text_error, string text_word, string text_button_yes,
		string text_btn_cancel, Action yesCallback = null,
		Action noCallback = null, Action escCallback = null)
	{
		// Same field setup as showAlert3, but opens through Open2(false).
		this._text_button_cancel = text_btn_cancel;
		this._text_error = text_error;
		this._text_word = text_word;
		this._text_button_yes = text_button_yes;
		this._yesCallback = yesCallback;
		this._noCallback = noCallback;
		this._escCallback = escCallback;
		if (alertType == 0)
		{
			alertType = 1;
		}
		if (noCallback != null)
		{
			alertType = 2;
		}
		Open2(false);
	}
	
		//noCallback = 关闭按钮的回调
	public void showAlert4(string text_error, string text_word, string text_button_yes,
		string text_btn_cancel, Action yesCallback = null,
		Action noCallback = null, Action escCallback = null)
	{
		// Same field setup as showAlert3, but opens through show(false).
		this._text_button_cancel = text_btn_cancel;
		this._text_error = text_error;
		this._text_word = text_word;
		this._text_button_yes = text_button_yes;
		this._yesCallback = yesCallback;
		this._noCallback = noCallback;
		this._escCallback = escCallback;
		if (alertType == 0)
		{
			alertType = 1;
		}
		if (noCallback != null)
		{
			alertType = 2;
		}
		show(false);
	}
	protected override void onExit()
	{
		base.onExit();
		// The non-escapable setting lasts for one showing and is restored to true whenever the
		// alert closes.
		_canEscHide = true;
	}

	protected override void onResize()
	{
		base.onResize();
	}
}
