/*
 * Shows a popup that lays out a row of item icons and points an arrow at a target UI element, or
 * sits at the mouse position when no target is given. show() grows a pool of item views cloned
 * from one template, fills or hides each view, and places the panel above or below the target.
 * When it would run past the screen edge, it shifts the background and items sideways, then pops
 * the panel in with a scale tween. A click on the background closes it, but only after a short
 * timer has run since show(), and then calls the optional hide callback.
 */
using DG.Tweening;
using ShineEngine;
using src.game.view.tool;
using Tripeaks.Utils;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// tip类
/// </summary>
public class ItemTipsTitleTool
{
	/// <summary>
	/// 界面
	/// </summary>
	private UIElement_itemTipsTitle _model;

	/// 回调方法
	private System.Action _hideAction;
	/// 初始化位置
	private Vector3 _itemInitPos;
	/// <summary>
	/// Both initial positions are the base for the horizontal shift that show() applies on every
	/// call.
	/// </summary>
	private Vector3 _imageBgInitPos;

	///子项
	private SList<ItemCommonShowTool> _itemCommonShowTools =
			new SList<ItemCommonShowTool>();

	///隐藏计时
	private TimePassData _hideTimePassData = TimePassData.createForOver(350);

	/// <summary>
	/// 构造
	/// </summary>
	public ItemTipsTitleTool(UIElement_itemTipsTitle model, System.Action hideAction = null)
	{
		_model      = model;
		_hideAction = hideAction;
		_itemInitPos = _model.item.transform.localPosition;
		_imageBgInitPos = _model.Image_bg.transform.localPosition;
		_model.bg.click = OnClickClose;
		_itemCommonShowTools.clear();
		hide();
	}
	/// <summary>
	/// 添加子项
	/// </summary>
	private void toAddItemChild(bool isShowX1)
	{
		// Clones the template item under the grid container and copies its rotation, position and
		// scale so the clone matches it.
		GameObject upgradeDeviceItemChild = GameObject.Instantiate(_model.itemCommon2.gameObject);
		upgradeDeviceItemChild.transform.SetParent(_model.item.transform, false);
		upgradeDeviceItemChild.transform.localRotation =
				_model.itemCommon2.gameObject.transform.localRotation;
		upgradeDeviceItemChild.transform.localPosition =
				_model.itemCommon2.gameObject.transform.localPosition;
		upgradeDeviceItemChild.transform.localScale =
				_model.itemCommon2.gameObject.transform.localScale;

		UIElement_itemCommon2 itemCommon = new UIElement_itemCommon2();
		itemCommon.init(upgradeDeviceItemChild);

		_itemCommonShowTools.add(new ItemCommonShowTool(itemCommon, src.game.view.tool.CommonTextPosition.UP, isShowX1));
	}
	/// <summary>
	/// 展示
	/// </summary>
	public void show(SList<ItemData> sList, GameObject target = null, bool isShowX1 = true, bool isDown = false, string title="")
	{
		// The grid holds at most 5 items per row and fewer when the list is shorter.
		_model.item.transform.GetComponent<GridLayoutGroup>().constraintCount = sList.Count < 5 ? sList.Count : 5;
		_model.Text_title.setString(title);
		// The first call reuses the template itself for the first item and clones one view for
		// each further item; later calls only add clones, so the pool never shrinks.
		if (_itemCommonShowTools.length() == 0)
		{
			_itemCommonShowTools.add(new ItemCommonShowTool(_model.itemCommon2, src.game.view.tool.CommonTextPosition.UP, isShowX1));
			for (int i = 0; i < sList.length() - 1; i++)
			{
				toAddItemChild(isShowX1);
			}
		}
		else if (_itemCommonShowTools.length() < sList.length())
		{
			for (int i = _itemCommonShowTools.length(); i < sList.length(); i++)
			{
				toAddItemChild(isShowX1);
			}
		}
		_hideTimePassData.reStart();
		_model.setActive(true);
		for (int i = 0; i < _itemCommonShowTools.length(); i++)
		{
			if (i < sList.length())
			{
				_itemCommonShowTools[i].itemData(sList[i]);
				_itemCommonShowTools[i].setActive(true);
			}
			else
			{
				// Pooled views beyond the list are cleared and hidden rather than destroyed.
				_itemCommonShowTools[i].itemData(null);
				_itemCommonShowTools[i].setActive(false);
			}
		}

		// Estimated panel width of 135 per item plus 20, e.g. 3 items give 425; it is used only
		// for edge clamping.
		float w = sList.Count * 135 + 20;
		float mh = 0;
		_model.Image_arrowUp.setActive(isDown);
		_model.Image_arrowDown.setActive(!isDown);
		//坐标
		Vector3 resultPos;
		if (target == null)
		{
			Vector3 pos = Input.mousePosition;
			Vector3 wPos = UIControl.getUICameraComponent().ScreenToWorldPoint(new Vector3(pos.x, pos.y, 0));
			resultPos = _model.transform.parent.InverseTransformPoint(wPos);
			resultPos.z = 0;
			_model.transform.localPosition = resultPos;
		}
		else
		{
			Vector3[] targetCrosss = new Vector3[4];
			// Unity returns the corners as bottom-left, top-left, top-right, bottom-right, so the
			// anchor is the horizontal middle of the bottom edge when isDown and of the top edge
			// otherwise.
			target.GetComponent<RectTransform>().GetWorldCorners(targetCrosss);  // 首先拿到目标的world corners
			
			resultPos = isDown ? 
					new Vector3((targetCrosss[0].x + targetCrosss[3].x) / 2 , targetCrosss[0].y) 
					: new Vector3((targetCrosss[0].x + targetCrosss[3].x) / 2, targetCrosss[1].y);
			_model.transform.position = resultPos;
			resultPos = _model.transform.localPosition;
			resultPos.z = 0;
			_model.transform.localPosition = resultPos;
			
			// 获取到相机可视区域的边边坐标
			Camera uiCamera = UIControl.getUICameraComponent();
			if (uiCamera != null)
			{
				Vector3 phsLeft = uiCamera.ViewportToWorldPoint(new Vector3(0, 0, 0));
				phsLeft = _model.transform.parent.InverseTransformPoint(phsLeft);
				Vector3 phsRight = uiCamera.ViewportToWorldPoint(new Vector3(1, 0, 0));
				phsRight = _model.transform.parent.InverseTransformPoint(phsRight);
				float halfW = w / 2;
				// Shifts the contents inward by the amount they overflow the viewport edge, capped
				// at half the width. For example, x -300, half-width 212.5 and left edge -360 give
				// a shift of 152.5.
				if (resultPos.x - halfW < phsLeft.x)
				{
					// 溢出了左边
					mh = phsLeft.x - (resultPos.x - halfW);
					if (mh > halfW)
					{
						mh = halfW;
					}
					// 如果是刘海屏，需要额外偏移

					if (MatchUtil.IsIphoneX())
					{
						mh += 100;
					}
				} else if (resultPos.x + halfW > phsRight.x)
				{
					// 溢出了右边
					mh = (phsRight.x - (resultPos.x + halfW));
					if (mh < -halfW)
					{
						mh = -halfW;
					}

					// 如果是刘海屏，需要额外偏移
					if (MatchUtil.IsIphoneX())
					{
						mh -= 100;
					}
				}
				if (isDown)
				{
					// The whole panel is rotated 180° when isDown, so the local sideways shift is
					// mirrored to move the same way on screen.
					mh = -mh;
				}
			}
		}
		_model.Image_bg.transform.localPosition = _imageBgInitPos + new Vector3(mh, 0, 0);
		_model.item.transform.localPosition = _itemInitPos + new Vector3(mh, 0, 0);
		_model.Image_bg.transform.localRotation = Quaternion.Euler(0, 0, isDown ? 180 : 0);
		_model.transform.localScale = Vector3.zero;
		_model.transform.localRotation = Quaternion.Euler(0, 0, isDown ? 180 : 0);
		_model.transform.DOScale(Vector3.one, 0.3f);
	}
	/// <summary>
	/// 提示功能使用
	/// </summary>
	/// <param name="target"></param>
	/// <returns></returns>
	private Vector4 GetTargetMaskArea(RectTransform target)
	{
		Vector2 min = Vector2.zero;
		Vector2 max = Vector2.zero;
		Vector2 pivotPostion =
				target.parent.InverseTransformPoint(target.position);
		// Uses the pivot to turn the pivot position into rect edges in parent space, e.g. pivot
		// 0.5, x 100, width 200 give left 0 and right 200.
		min.x = Mathf.Lerp(pivotPostion.x, pivotPostion.x - target.sizeDelta.x, target.pivot.x);
		min.y = Mathf.Lerp(pivotPostion.y, pivotPostion.y - target.sizeDelta.y, target.pivot.y);
		max.x = Mathf.Lerp(pivotPostion.x + target.sizeDelta.x, pivotPostion.x, target.pivot.x);
		max.y = Mathf.Lerp(pivotPostion.y + target.sizeDelta.y, pivotPostion.y, target.pivot.y);

		//mask 左、下、右、上
		return new Vector4(min.x, min.y, max.x, max.y);
	}

	public void hide()
	{
		_model.setActive(false);
	}
	private void OnClickClose()
	{
		// Clicks before the hide timer, restarted in show(), reports over are ignored, so the tap
		// that opened the tip cannot close it at once.
		if (!_hideTimePassData.isOver())
		{
			return;
		}
		_model.transform.localScale = Vector3.one;
		// Scales the panel down over 0.3 s, then deactivates it and runs the hide callback if one
		// was given.
		_model.transform.DOScale(Vector3.zero, 0.3f).onComplete =(() =>
		{
			_model.gameObject.SetActive(false);
			if (_hideAction != null)
			{
				_hideAction();
			}
		});
	}
}
