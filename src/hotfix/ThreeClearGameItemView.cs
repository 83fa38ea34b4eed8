/*
 * Displays one tile of the three-clear board as an instantiated prefab. Init builds the object and
 * hooks the button, SetData binds a ThreeClearGameItemData, loads its icon and subscribes to its
 * StateHandler, and the Play*Ani methods tween the tile between board slots and given positions.
 * Movement and the frozen-mask fade run on separate DOTween sequences, _sequence and
 * _maskSequence, so starting a move never cancels a fade. _curState trails the data's State so
 * OnStateChange can tell in which direction a freeze changed. Clicks reach the registered handler
 * only while the bound data is Active.
 */
using System;
using DG.Tweening;
using ShineEngine;
using src.game.flowType;
using UnityEngine;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;

namespace hotfix
{
	public class ThreeClearGameItemView
	{
		protected GameObject _obj;

		private UIElement_threeClearGameItem _uiElement;

		private ThreeClearGameItemData _itemData;

		private Action<ThreeClearGameItemData> _clickHandler;

		/// <summary>
		/// Movement sequence. The OnKill callback of each sequence built here sets this field back
		/// to null.
		/// </summary>
		private Sequence _sequence;

		private Sequence _maskSequence;

		/// <summary>
		/// Snapshot of the data's position taken in SetData; SetDesktopPosition places the tile
		/// from it.
		/// </summary>
		private ThreeClearGameItemPos _curPos;

		/// <summary>
		/// Last state the view has shown. OnStateChange compares it with the data's state and then
		/// updates it.
		/// </summary>
		private ThreeClearItemState _curState;

		private Color _maskShowColor;

		private Color _maskHindColor;

		/// <summary>
		/// Looks up the RectTransform on every access.
		/// </summary>
		public RectTransform Transform => _obj.GetComponent<RectTransform>();

		public ThreeClearGameItemData ItemData => _itemData;

		public virtual void Init(GameObject prefab, Transform parent)
		{
			_obj = GameObject.Instantiate(prefab, parent);
			_uiElement = new UIElement_threeClearGameItem();
			_uiElement.init(_obj);
			_uiElement.Button_item.click = OnButtonItemClick;
			_maskShowColor = _uiElement.Image_mask.image.color;
			// Same RGB as the prefab's mask but with alpha 0, so hiding the mask is a colour
			// change and needs no deactivation.
			_maskHindColor = new Color(_maskShowColor.r, _maskShowColor.g, _maskShowColor.b, 0);
		}

		public void Dispose()
		{
			if (_obj != null)
			{
				GameObject.Destroy(_obj);
				_obj = null;
			}
		}

		public void OnBack()
		{
			ClearTweener();
			ClearMaskTweener();
		}

		public void SetParent(RectTransform trans)
		{
			Transform.SetParent(trans);
		}

		public void RegisterListener(Action<ThreeClearGameItemData> clickHandler)
		{
			_clickHandler = clickHandler;
		}

		public void SetData(ThreeClearGameItemData itemData)
		{
			// Drops the subscription to the previously bound data, so a reused view stops reacting
			// to the old tile.
			if (_itemData != null)
			{
				_itemData.StateHandler -= OnStateChange;
			}
			_itemData = itemData;
			_curPos = itemData.Pos;
			_curState = itemData.State;
			GThreeClearItemConfig itemConfig = GThreeClearItemConfig.getG(itemData.ItemId);
			if (itemConfig != null)
			{
				_uiElement.Image_item.load(itemConfig.icon_path);
			}
			else
			{
				Ctrl.errorLog("不存在的元素 " + itemData.ItemId);
			}
			_uiElement.gameObject.name = _itemData.Id.ToString();
			bool isFrozen = _curState == ThreeClearItemState.Freeze;
			// The mask object stays active in both cases. A frozen tile gets the visible colour
			// and any other tile gets the alpha-0 colour.
			_uiElement.Image_mask.image.gameObject.SetActive(value: true);
			_uiElement.Image_mask.image.color = (isFrozen ? _maskShowColor : _maskHindColor);
			// Removing before adding leaves exactly one subscription, even when the same data is
			// bound twice.
			_itemData.StateHandler -= OnStateChange;
			_itemData.StateHandler += OnStateChange;
			_uiElement.transform.localScale = Vector3.one;
			_uiElement.Text_debug.setText(_curPos.ToString());
		}

		public void SetDesktopPosition()
		{
			SetPosition(ThreeClearUtil.GetDesktopPosition(_curPos));
		}

		public void SetPosition(Vector2 vector2)
		{
			_uiElement.transform.localPosition = vector2;
		}

		private void OnStateChange()
		{
			// When the state goes Freeze to another state, the first branch fades the mask out.
			// When it goes another state to Freeze, the second branch fades it in. The two states
			// differ here, so at most one branch runs.
			if (_curState == _itemData.State)
			{
				return;
			}
			if (_curState == ThreeClearItemState.Freeze)
			{
				PlayFreezeChangeAni();
			}
			if (_itemData.State == ThreeClearItemState.Freeze)
			{
				PlayFreezeChangeAni(freeze: true);
			}
			_curState = _itemData.State;
		}

		private void OnButtonItemClick()
		{
			if (_itemData.State == ThreeClearItemState.Active)
			{
				_clickHandler?.Invoke(_itemData);
			}
		}

		public void ClearTweener()
		{
			// Only a sequence that is still playing is killed.
			if (_sequence != null && _sequence.IsPlaying())
			{
				_sequence.Kill();
			}
		}

		public void ClearMaskTweener()
		{
			if (_maskSequence != null && _maskSequence.IsPlaying())
			{
				_maskSequence.Kill();
			}
		}

		public void PlayFreezeChangeAni(bool freeze = false, Action callback = null)
		{
			// The old fade is killed before the new sequence is assigned, because its OnKill sets
			// _maskSequence to null and would otherwise wipe the new one.
			ClearMaskTweener();
			_maskSequence = DOTween.Sequence();
			Color startColor = _maskShowColor;
			Color endColor = _maskHindColor;
			if (freeze)
			{
				startColor = _maskHindColor;
				endColor = _maskShowColor;
			}
			// The start colour is applied at once, so the 0.15s fade starts from a known alpha
			// even if an earlier fade was cut off.
			_uiElement.Image_mask.image.color = startColor;
			_maskSequence.Append(_uiElement.Image_mask.image.DOColor(endColor, 0.15f)).OnComplete(delegate
			{
				callback?.Invoke();
			}).OnKill(delegate
			{
				_maskSequence = null;
			});
		}

		public void PlayPosChangeAni(Action callback = null)
		{
			ClearTweener();
			_sequence = DOTween.Sequence();
			Vector2 desPos = ThreeClearUtil.GetDesktopPosition(_itemData.Pos);
			// Runs two 0.15s steps, 0.3s in total: first to the parent's local origin, then to the
			// slot for the data's current Pos.
			_sequence.Append(Transform.DOLocalMove(Vector3.zero, 0.15f));
			_sequence.Append(Transform.DOLocalMove(desPos, 0.15f));
			_sequence.OnComplete(delegate
			{
				callback?.Invoke();
			}).OnKill(delegate
			{
				_sequence = null;
			});
		}

		public void PlayFlayToSelectAni(Vector2 position, Action callback = null)
		{
			ClearTweener();
			_sequence = DOTween.Sequence();
			// One 0.3s move to the given local position, with the callback at the end.
			_sequence.Join(Transform.DOLocalMove(position, 0.3f));
			_sequence.OnComplete(delegate
			{
				callback?.Invoke();
			}).OnKill(delegate
			{
				_sequence = null;
			});
		}

		public void PlayFlayToDesktopAni(Action callback = null)
		{
			ClearTweener();
			_sequence = DOTween.Sequence();
			Vector2 desPos = ThreeClearUtil.GetDesktopPosition(_itemData.Pos);
			_sequence.Join(Transform.DOLocalMove(desPos, 0.3f));
			_sequence.OnComplete(delegate
			{
				callback?.Invoke();
			}).OnKill(delegate
			{
				_sequence = null;
			});
		}

		public void PlaySelectMoveAni(Vector2 position, Action callback = null)
		{
			ClearTweener();
			_sequence = DOTween.Sequence();
			_sequence.Join(Transform.DOLocalMove(position, 0.35f));
			_sequence.OnComplete(delegate
			{
				callback?.Invoke();
			}).OnKill(delegate
			{
				_sequence = null;
			});
		}
	}
}
