/*
 * Wraps one discount button of the degraded gift pack UI. It finds the mask, image, text and
 * sale-badge children by name and exposes the image, text and transform. Clicks go to a handler
 * registered with an id, so one handler can serve several views.
 */
using System;
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

namespace hotfix
{
	/// <summary>
	/// 降级礼包折扣界面
	/// </summary>
	public class DegradedGiftPackDiscountView
	{
		private Image _mask;
		private Image _image;
		private Text _text;
		/// <summary>
		/// 折扣角标
		/// </summary>
		private Image _sale;

		private UIButton _button;

		private int _id;
		
		private Action<int> _clickHandler;

		public DegradedGiftPackDiscountView(UIButton obj)
		{
			// Each named child must exist under the button, or GetComponent on the missing child
			// throws.
			_mask = obj.transform.Find("ImageMask").GetComponent<Image>();
			_image = obj.transform.Find("Image").GetComponent<Image>();
			_text = obj.transform.Find("Text").GetComponent<Text>();
			_sale = obj.transform.Find("sale").GetComponent<Image>();
			_button = obj;
			// Plain assignment replaces any click callback the button already had.
			_button.click = OnBtnClick;
		}

		public void Dispose()
		{
			_clickHandler = null;
		}

		/// <summary>
		/// 设置激活状态
		/// </summary>
		/// <param name="active"></param>
		public void SetActive(bool active)
		{
			_button.setActive(active);
		}

		private void OnBtnClick()
		{
			// A click before RegisterLister, or after Dispose, reaches no handler.
			_clickHandler?.Invoke(_id);
		}

		public Image GetImage
		{
			get { return _image; }
		}

		public Text GetText
		{
			get{ return _text; }
		}

		public RectTransform GetTrans
		{
			get { return _button.transform; }
		}

		/// <summary>
		/// 设置选择状态
		/// </summary>
		/// <param name="isSelect"></param>
		public void SetSelectState(bool isSelect)
		{
			_mask.gameObject.SetActive(isSelect);
		}

		/// <summary>
		/// 注册点击方法
		/// </summary>
		/// <param name="clickHandler"></param>
		public void RegisterLister(int id, Action<int> clickHandler)
		{
			_id = id;
			_clickHandler = clickHandler;
		}
	}
}
