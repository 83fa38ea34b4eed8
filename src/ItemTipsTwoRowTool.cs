/*
 * Shows the same item popup as one row, or split across two rows when there are more than two
 * items. show first calls CheckItemRow, which computes the last index of the first row and, once
 * only, clones _model.item as a second row root with its children hidden. show then grows the
 * shared cell pool, sizes the background for the whole list to run the screen-edge clamp,
 * positions the popup and scales it in. CheckItemRowTrans then resizes the background to the first
 * row and places the second root. Finally each cell is filled and reparented to its row; closing
 * works as in ItemTipsTool.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ShineEngine;
using Tripeaks.Utils;
using src.game.view.tool;
using UnityEngine;
using Advance;

public class ItemTipsTwoRowTool
{
	private UIElement_itemTips _model;

	private System.Action _hideAction;

	private Vector3 _itemInitPos;

	private Vector3 _imageBgInitPos;

	/// <summary>
	/// Row containers: index 0 is _model.item, index 1 a clone added by the first CheckItemRow
	/// call.
	/// </summary>
	private List<UIObject> _itemRoots;

	private SList<ItemCommonShowTool> _itemCommonShowTools = new SList<ItemCommonShowTool>();

	/// <summary>
	/// Last cell index in the first row; cells after it go to the second root.
	/// </summary>
	private int _firstMaxIndex;

	private TimePassData _hideTimePassData = TimePassData.createForOver(350);

	/// <summary>
	/// Captured at construction: show resets the height before CheckItemRowTrans adds a row, so the
	/// height does not grow across calls, and reparented or cloned cells are given _startItemScale.
	/// </summary>
	private float _startHeight;

	private Vector3 _startItemScale;

	public ItemTipsTwoRowTool(UIElement_itemTips model, System.Action hideAction = null)
	{
		_model = model;
		_hideAction = hideAction;
		_itemInitPos = _model.item.transform.localPosition;
		_imageBgInitPos = _model.Image_bg.transform.localPosition;
		_model.bg.click = OnClickClose;
		_itemCommonShowTools.clear();
		_itemRoots = new List<UIObject>();
		_itemRoots.Add(_model.item);
		_startHeight = _model.Image_bg.transform.rect.height;
		_startItemScale = _model.itemCommon2.gameObject.transform.localScale;
		hide();
	}

	private void toAddItemChild(bool isShowX1)
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(_model.itemCommon2.gameObject);
		gameObject.transform.SetParent(_model.item.transform, false);
		gameObject.transform.localRotation = _model.itemCommon2.gameObject.transform.localRotation;
		gameObject.transform.localPosition = _model.itemCommon2.gameObject.transform.localPosition;
		// Uses the scale captured at construction rather than the template's current scale.
		gameObject.transform.localScale = _startItemScale;
		UIElement_itemCommon2 uIElement_itemCommon = new UIElement_itemCommon2();
		uIElement_itemCommon.init(gameObject);
		_itemCommonShowTools.add(new ItemCommonShowTool(uIElement_itemCommon, CommonTextPosition.UP, isShowX1));
	}

	public void show(SList<ItemData> sList, GameObject target = null, bool isShowX1 = true, bool isDown = false)
	{
		CheckItemRow(sList.Count, isShowX1, isDown);
		// The pool grows to the list length and never shrinks; cell 0 is the template itself.
		if (_itemCommonShowTools.length() == 0)
		{
			_itemCommonShowTools.add(new ItemCommonShowTool(_model.itemCommon2, CommonTextPosition.UP, isShowX1));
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
		// Width of the whole list on one row (135 per cell plus 20), used only for the edge clamp
		// below; CheckItemRowTrans replaces it with the first row's width.
		float bgWidth = sList.Count * 135 + 20;
		_model.Image_bg.transform.sizeDelta = new Vector2(bgWidth, _startHeight);
		float offsetX = 0f;
		_model.Image_arrowUp.setActive(false);
		_model.Image_arrowDown.setActive(true);
		if (target == null)
		{
			Vector3 mousePosition = Input.mousePosition;
			Vector3 vector = UIControl.getUICameraComponent().ScreenToWorldPoint(new Vector3(mousePosition.x, mousePosition.y, 0f));
			Vector3 localPosition = _model.transform.parent.InverseTransformPoint(vector);
			localPosition.z = 0f;
			_model.transform.localPosition = localPosition;
		}
		else
		{
			Vector3[] corners = new Vector3[4];
			target.GetComponent<RectTransform>().GetWorldCorners(corners);
			Vector3 vector;
			// Centre of the target, on its top edge normally or its bottom edge when isDown.
			vector = (((!isDown) ? new Vector3((corners[0].x + corners[3].x) / 2f, corners[1].y, 0f) : new Vector3((corners[0].x + corners[3].x) / 2f, corners[0].y, 0f)));
			_model.transform.position = vector;
			vector = _model.transform.localPosition;
			vector.z = 0f;
			_model.transform.localPosition = vector;
			Camera uICameraComponent = UIControl.getUICameraComponent();
			if (uICameraComponent != null)
			{
				Vector3 leftEdge = uICameraComponent.ViewportToWorldPoint(new Vector3(0f, 0f, 0f));
				leftEdge = _model.transform.parent.InverseTransformPoint(leftEdge);
				Vector3 rightEdge = uICameraComponent.ViewportToWorldPoint(new Vector3(1f, 0f, 0f));
				rightEdge = _model.transform.parent.InverseTransformPoint(rightEdge);
				float halfWidth = bgWidth / 2f;
				// Slides inward when crossing an edge, capped at half the width. The offset is
				// negated when isDown because the 180 degree rotation mirrors local x.
				if (vector.x - halfWidth < leftEdge.x)
				{
					offsetX = leftEdge.x - (vector.x - halfWidth);
					if (offsetX > halfWidth)
					{
						offsetX = halfWidth;
					}
					if (MatchUtil.IsIphoneX())
					{
						offsetX += 100f;
					}
				}
				else if (vector.x + halfWidth > rightEdge.x)
				{
					offsetX = 0f - (vector.x + halfWidth - rightEdge.x);
					if (offsetX < 0f - halfWidth)
					{
						offsetX = 0f - halfWidth;
					}
					if (MatchUtil.IsIphoneX())
					{
						offsetX -= 100f;
					}
				}
				if (isDown)
				{
					offsetX = 0f - offsetX;
				}
			}
		}
		_model.Image_bg.transform.localPosition = new Vector3(_imageBgInitPos.x + offsetX, _imageBgInitPos.y, 0f);
		_model.item.transform.localPosition = new Vector3(_itemInitPos.x + offsetX, _itemInitPos.y, 0f);
		_model.transform.localScale = Vector3.zero;
		_model.transform.localRotation = Quaternion.Euler(0f, 0f, (!isDown) ? 0 : 180);
		_model.item.transform.localRotation = Quaternion.Euler(0f, 0f, (!isDown) ? 0 : 180);
		_model.transform.DOScale(Vector3.one, 0.3f);
		// Runs after offsetX is known and relies on CheckItemRow having created the second root.
		CheckItemRowTrans(sList.Count, offsetX, isDown);
		for (int i = 0; i < _itemCommonShowTools.length(); i++)
		{
			if (i < sList.length())
			{
				_itemCommonShowTools.get(i).itemData(sList.get(i));
				_itemCommonShowTools.get(i).setActive(true);
				// With 5 items _firstMaxIndex is 2, so cells 0 to 2 go to root 0 and cells 3 and 4
				// go to root 1.
				int index = ((i > _firstMaxIndex) ? 1 : 0);
				// SetParent keeps the world position by default, so local scale is reset next to
				// undo any change the new parent's scale caused.
				_itemCommonShowTools.get(i).getModel().transform.SetParent(_itemRoots[index].transform);
				_itemCommonShowTools.get(i).getModel().transform.localScale = _startItemScale;
			}
			else
			{
				_itemCommonShowTools.get(i).itemData(null);
				_itemCommonShowTools.get(i).setActive(false);
			}
		}
	}

	/// <summary>
	/// Gives the first row the larger half: 4 items give _firstMaxIndex 1 (two per row), 5 give 2
	/// (three and two), and 1 or 2 items stay in one row with index count - 1.
	/// </summary>
	private void CheckItemRow(int itemCount, bool isShowX1 = true, bool isDown = false)
	{
		if (itemCount > 2)
		{
			if (itemCount % 2 == 0)
			{
				_firstMaxIndex = itemCount / 2 - 1;
			}
			else
			{
				_firstMaxIndex = itemCount / 2;
			}
		}
		else
		{
			_firstMaxIndex = itemCount - 1;
		}
		// The second root is built only once; later calls just recompute the split.
		if (_itemRoots.Count >= 2)
		{
			return;
		}
		// Clone of the first root; its copied children are hidden, since show moves cells into it.
		GameObject gameObject = UnityEngine.Object.Instantiate(_model.item.gameObject, _model.item.transform.parent);
		UIObject uIObject = new UIObject();
		uIObject.init(gameObject);
		if (uIObject.transform.childCount > 0)
		{
			for (int i = 0; i < uIObject.transform.childCount; i++)
			{
				uIObject.transform.GetChild(i).gameObject.SetActive(false);
			}
		}
		_itemRoots.Add(uIObject);
	}

	private void CheckItemRowTrans(int itemCount, float posOff, bool isDown = false)
	{
		// Rows are spaced by the second root's height plus 20; the background gets this extra
		// height only above two items, and its width becomes (_firstMaxIndex + 1) * 135 + 20, e.g.
		// 425 for five items.
		float rowOffset = _itemRoots[1].transform.sizeDelta.y + 20f;
		// The rect height read here is the _startHeight that show set just before.
		float twoRowHeight = _model.Image_bg.transform.rect.height + rowOffset;
		float firstRowWidth = (_firstMaxIndex + 1) * 135 + 20;
		_model.Image_bg.transform.sizeDelta = new Vector2(firstRowWidth, (itemCount <= 2) ? _startHeight : twoRowHeight);
		if (_itemRoots.Count > 1)
		{
			// Places the second root rowOffset further along local y from the first root's start
			// position, with the same screen-edge offset and flip.
			_itemRoots[1].transform.localPosition = new Vector3(_itemInitPos.x + posOff, _itemInitPos.y + rowOffset, 0f);
			_itemRoots[1].transform.localRotation = Quaternion.Euler(0f, 0f, (!isDown) ? 0 : 180);
		}
	}

	public void hide()
	{
		_model.setActive(false);
	}

	/// <summary>
	/// Ignored until the hide timer is over; otherwise tweens to zero scale, then deactivates the
	/// object and runs _hideAction if set.
	/// </summary>
	private void OnClickClose()
	{
		if (_hideTimePassData.isOver())
		{
			_model.transform.localScale = Vector3.one;
			_model.transform.DOScale(Vector3.zero, 0.3f).onComplete = delegate
			{
				_model.gameObject.SetActive(false);
				if (_hideAction != null)
				{
					_hideAction();
				}
			};
		}
	}
}
