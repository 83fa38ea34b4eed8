/*
 * Shows a popup listing items, placed at the mouse or above or below a target element. show picks
 * one of two layouts. When the list is shorter than the scroll view's grid size, it fills a pooled
 * row of cells cloned from _model.itemCommon2 under _model.item. Otherwise it binds
 * ItemCommonShowTool wrappers to the scroll view's grids and lets the scroll view pull data
 * through OnRefreshScrollView. It then sizes the background, shifts background, row and scroll
 * view together to keep them on screen, and scales the popup in; a background click scales it out,
 * deactivates it and runs the optional hide callback.
 */
using DG.Tweening;
using ShineEngine;
using Tripeaks.Utils;
using src.game.view.tool;
using UnityEngine;
using Advance;

public class ItemTipsTool
{
	private UIElement_itemTips _model;

	private SList<ItemData> _itemDatas;

	private System.Action _hideAction;

	/// <summary>
	/// Local positions captured at construction; show adds the screen-edge offset to these each
	/// time, so shifts do not accumulate between calls.
	/// </summary>
	private Vector3 _itemInitPos;

	private Vector3 _imageBgInitPos;

	private Vector3 _scrollViewInitPos;

	private SList<ItemCommonShowTool> _itemCommonShowTools = new SList<ItemCommonShowTool>();

	private SList<ItemCommonShowTool> _itemCommonShowTools2 = new SList<ItemCommonShowTool>();

	/// <summary>
	/// Restarted by show; OnClickClose does nothing until it reports over, so a click landing right
	/// after opening does not close the popup.
	/// </summary>
	private TimePassData _hideTimePassData = TimePassData.createForOver(350);

	public ItemTipsTool(UIElement_itemTips model, System.Action hideAction = null)
	{
		_model = model;
		_hideAction = hideAction;
		_itemInitPos = _model.item.transform.localPosition;
		_imageBgInitPos = _model.Image_bg.transform.localPosition;
		_scrollViewInitPos = _model.sScrollView.transform.localPosition;
		_model.bg.click = OnClickClose;
		_itemCommonShowTools.clear();
		// The scroll view calls back with a grid index and a data index, which OnRefreshScrollView
		// maps onto _itemCommonShowTools2 and _itemDatas.
		_model.sScrollView.setDataAction(new System.Action<int, int>(OnRefreshScrollView));
		hide();
	}

	/// <summary>
	/// Clones the template cell into the row under _model.item, copying its local rotation,
	/// position and scale, and appends a new wrapper for it to the pool.
	/// </summary>
	private void toAddItemChild(bool isShowX1)
	{
		GameObject gameObject = Object.Instantiate(_model.itemCommon2.gameObject);
		gameObject.transform.SetParent(_model.item.transform, false);
		gameObject.transform.localRotation = _model.itemCommon2.gameObject.transform.localRotation;
		gameObject.transform.localPosition = _model.itemCommon2.gameObject.transform.localPosition;
		gameObject.transform.localScale = _model.itemCommon2.gameObject.transform.localScale;
		UIElement_itemCommon2 uIElement_itemCommon = new UIElement_itemCommon2();
		uIElement_itemCommon.init(gameObject);
		_itemCommonShowTools.add(new ItemCommonShowTool(uIElement_itemCommon, CommonTextPosition.UP, isShowX1));
	}

	public void show(SList<ItemData> sList, GameObject target = null, bool isShowX1 = true, bool isDown = false)
	{
		_itemDatas = sList;
		float bgWidth = 0f;
		// Scroll mode starts once the count reaches the grid size: with gridSize 5, four items use
		// the row and five use the scroll view.
		bool isScroll = sList.Count > _model.sScrollView.gridSize - 1;
		_model.sScrollView.setActive(isScroll);
		_model.item.setActive(!isScroll);
		if (isScroll)
		{
			bgWidth = _model.sScrollView.transform.sizeDelta.x * _model.sScrollView.transform.localScale.x + 30;
			// Wrappers are rebuilt on every scroll show, so each call's isShowX1 is applied.
			_itemCommonShowTools2.clear();
			_model.sScrollView.gridForEach(delegate(UIElement_itemCommon2 grid)
			{
				ItemCommonShowTool item = new ItemCommonShowTool(grid, CommonTextPosition.UP, isShowX1);
				_itemCommonShowTools2.add(item);
			});
			_model.sScrollView.setDataList(_itemDatas);
		}
		else
		{
			// The first fill reuses the template cell itself as cell 0 and clones the rest; later
			// calls only add the shortfall, so the pool never shrinks and surplus cells are
			// cleared and hidden below.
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
			for (int i = 0; i < _itemCommonShowTools.length(); i++)
			{
				if (i < sList.length())
				{
					_itemCommonShowTools.get(i).itemData(sList.get(i));
					_itemCommonShowTools.get(i).setActive(true);
				}
				else
				{
					_itemCommonShowTools.get(i).itemData(null);
					_itemCommonShowTools.get(i).setActive(false);
				}
			}
			// Each cell is 135 wide plus 20 of padding, so three items give a 425-wide background.
			bgWidth = sList.Count * 135 + 20;
		}
		_hideTimePassData.reStart();
		_model.setActive(true);
		_model.Image_bg.transform.sizeDelta = new Vector2(bgWidth, _model.Image_bg.transform.rect.height);
		float offsetX = 0f;
		_model.Image_arrowUp.setActive(false);
		_model.Image_arrowDown.setActive(true);
		if (target == null)
		{
			Vector3 mousePosition = Input.mousePosition;
			// Converts the mouse from screen to UI world space, then into the parent's local space
			// with z flattened to 0.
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
			// Anchors at the horizontal centre of the target's world corners, on its top edge
			// (corner 1) normally or its bottom edge (corner 0) when isDown.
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
				// If the background would cross a screen edge, offsetX slides it inward, capped at
				// half the width so the anchor still lies within the background. Example:
				// leftEdge.x -500, vector.x -450 and halfWidth 212.5 give offsetX = -500 -
				// (-662.5) = 162.5. MatchUtil.IsIphoneX() adds a further 100 in the same
				// direction.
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
				// When isDown the popup is rotated 180 degrees, which mirrors its local x, so the
				// offset is negated to move the same way on screen.
				if (isDown)
				{
					offsetX = 0f - offsetX;
				}
			}
		}
		_model.Image_bg.transform.localPosition = new Vector3(_imageBgInitPos.x + offsetX, _imageBgInitPos.y, 0f);
		_model.item.transform.localPosition = new Vector3(_itemInitPos.x + offsetX, _itemInitPos.y, 0f);
		_model.sScrollView.transform.localPosition = new Vector3(_scrollViewInitPos.x + offsetX, _scrollViewInitPos.y, 0f);
		// Starts from zero scale so DOScale tweens the popup open over 0.3 seconds.
		_model.transform.localScale = Vector3.zero;
		_model.transform.localRotation = Quaternion.Euler(0f, 0f, (!isDown) ? 0 : 180);
		_model.item.transform.localRotation = Quaternion.Euler(0f, 0f, (!isDown) ? 0 : 180);
		_model.sScrollView.transform.localRotation = Quaternion.Euler(0f, 0f, (!isDown) ? 0 : 180);
		_model.transform.DOScale(Vector3.one, 0.3f);
	}

	/// <summary>
	/// Returns the target's rectangle in its parent's local space as (minX, minY, maxX, maxY),
	/// shifted by the pivot: width 100 at local x 0 with pivot 0.5 gives min.x -50 and max.x 50.
	/// </summary>
	private Vector4 GetTargetMaskArea(RectTransform target)
	{
		Vector2 min = Vector2.zero;
		Vector2 max = Vector2.zero;
		Vector2 localPos = target.parent.InverseTransformPoint(target.position);
		min.x = Mathf.Lerp(localPos.x, localPos.x - target.sizeDelta.x, target.pivot.x);
		min.y = Mathf.Lerp(localPos.y, localPos.y - target.sizeDelta.y, target.pivot.y);
		max.x = Mathf.Lerp(localPos.x + target.sizeDelta.x, localPos.x, target.pivot.x);
		max.y = Mathf.Lerp(localPos.y + target.sizeDelta.y, localPos.y, target.pivot.y);
		return new Vector4(min.x, min.y, max.x, max.y);
	}

	private void OnRefreshScrollView(int itemIndex, int dataIndex)
	{
		_itemCommonShowTools2.get(itemIndex).itemData(_itemDatas[dataIndex]);
	}

	public void hide()
	{
		_model.setActive(false);
	}

	/// <summary>
	/// Ignored until the hide timer is over; otherwise resets to full scale, tweens to zero over
	/// 0.3 seconds, then deactivates the object and runs _hideAction if set.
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
