/*
 * Wraps one prop button. SetData or SetDataMultiCore resolves the bag item id for a use type,
 * RefreshShow shows the owned count or an add icon, and a click passes the item id and use type to
 * the registered handler.
 */
using System;
using ShineEngine;

namespace hotfix
{
	/// <summary>
	/// 三消选牌道具按钮item
	/// </summary>
	public class ThreeClearPropBtnItemView
	{
		private UIElement_threeClearPropBtn _uiElement;

		private int _itemId;

		private int _useType;

		private Action<int, int> _clickHandler;
	    /// <summary>
	    /// Taken from HGameC.player when the view is constructed.
	    /// </summary>
	    public HPlayer hme = HGameC.player;

	    public ThreeClearPropBtnItemView(UIElement_threeClearPropBtn uiElement)
		{
			_uiElement = uiElement;
			_uiElement.Button.click = OnButtonClick;
		}

		public void RegisterListen(Action<int, int> clickHandler)
		{
			_clickHandler = clickHandler;
		}

		private void OnButtonClick()
		{
			// Before SetData or SetDataMultiCore has run, both values are 0.
			_clickHandler?.Invoke(_itemId, _useType);
		}

		public void SetData(int functionId, int useType)
		{
			_itemId = GMiniGameMainConfig.GetPropItemId(functionId, useType);
			_useType = useType;
			GItemConfig itemConfig = GItemConfig.getG(_itemId);
			_uiElement.Image_bg.load(itemConfig.icon);
		}

	    public void SetDataMultiCore(int functionId, int useType)
	    {
	        GMultiCoreMainConfig multiCoreMain = GMultiCoreMainConfig.getG(functionId);
	        if (multiCoreMain != null && multiCoreMain.gameItems != null)
	        {
				for (int i = 0; i < multiCoreMain.gameItems.Length; i++)
				{
					// gameItems pairs map a use type (key) to an item id (value), and the first
					// match wins. If nothing matches, the earlier _itemId and _useType are kept.
					if (multiCoreMain.gameItems[i].key == useType)
					{
	                    _itemId = multiCoreMain.gameItems[i].value;
	                    _useType = useType;
	                    GItemConfig itemConfig = GItemConfig.getG(_itemId);
	                    _uiElement.Image_bg.load(itemConfig.icon);
	                    break;
	                }
	            }
	        }
	    }

		public void RefreshShow()
		{
	        int num = hme.hbag.getContainer().getItemNum(_itemId);
			// Both badges are hidden first so exactly one ends up visible. For example, 3 items in
			// the bag shows "3", while 0 shows the add icon.
			_uiElement.Image_num.setActive(false);
			_uiElement.Image_add.setActive(false);
			if (num > 0)
			{
				_uiElement.Image_num.setActive(true);
				_uiElement.Text_num.setText(num.ToString());
	        }
	        else
			{
				_uiElement.Image_add.setActive(true);
	        }
		}
	}
}
