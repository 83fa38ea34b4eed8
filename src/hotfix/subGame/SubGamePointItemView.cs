/*
 * Drives one level node on a multi-page sub-game map. The constructor records the collect image's
 * starting position and size. Index, PageIndex and Trans are assigned from outside, and Trans and
 * PageIndex must be set before Init. Init computes the node's position across the whole strip of
 * pages and hooks up the buttons. SetData resets and then shows state images for a node data
 * entry.
 */
using ShineEngine;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Hotfix.subGame
{
	public class SubGamePointItemView
	{
		public int Index;
		public int PageIndex;
		public RectTransform Trans;
		public Text ShowText;

		private Vector2 _position;
		private UIElement_subGameNodePointView _uiElement;
		private SubGamePointItemData _pointItemData;
		private Action _enterLevelHandler;
        private Vector2 _startCollectPos;
        private Vector2 _startCollectSize;

        public SubGamePointItemView(UIElement_subGameNodePointView uiElement)
		{
			_uiElement = uiElement;
			_startCollectPos = _uiElement.Image_collect.transform.localPosition;
			_startCollectSize = _uiElement.Image_collect.transform.sizeDelta;
		}

		public void Init(float pageWidth)
		{
			ShowText = Trans.GetComponentInChildren<Text>();
			// Pages count from 1, so x is offset by (PageIndex - 1) pages. An anchored x of 120 on
			// page 3 with a width of 1080 gives 2280, and y is unchanged.
			_position = new Vector2(Trans.anchoredPosition.x + (PageIndex - 1) * pageWidth, Trans.anchoredPosition.y);

			_uiElement.Button_gift.click = OnButtonGiftClick;
			_uiElement.Button_level.click = OnButtonLevelClick;
		}

		private void OnButtonGiftClick()
		{
			var bId = _pointItemData.RewardId;
		}

		private void OnButtonLevelClick()
		{
			_enterLevelHandler?.Invoke();
		}

		public Vector2 GetPosition()
		{
			return _position;
		}

		public void RegisterListen(Action enterLevel)
		{
			_enterLevelHandler = enterLevel;
		}

		public void SetData(SubGamePointItemData pointItemData)
		{
			// A node with Level 0 or below is hidden but still filled in.
			_uiElement.setActive(pointItemData.Level>0);

			_pointItemData = pointItemData;
			_uiElement.Text_level.setText(pointItemData.ShowLevel.ToString());
			_uiElement.Image_pass.load(pointItemData.Path_pass);
			_uiElement.Image_notPass.load(pointItemData.Path_notPass);
			_uiElement.Image_current.load(pointItemData.Path_current);

            // Every state image is switched off first, so a reused node keeps nothing from its
            // previous data.
            _uiElement.Image_giftBox.setActive(false);
            _uiElement.Image_collect.setActive(false);
			_uiElement.Image_pass.setActive(false);
			_uiElement.Image_current.setActive(false);
			_uiElement.Image_notPass.setActive(false);
            _uiElement.Image_flag.setActive(false);

            if (pointItemData.RewardId > 0)
			{
                _uiElement.Image_giftBox.setActive(true);

                // The check mark follows IsReceiveNode only for nodes that have a reward.
                _uiElement.Image_check.setActive(pointItemData.IsReceiveNode);
            }

            if (_pointItemData.IsTest && !_pointItemData.IsPass)
            {
                _uiElement.Image_collect.setActive(true);
            }
               

            // Exactly one of pass, current and not-pass is shown, and pass wins over current.
            if (pointItemData.IsPass)
			{
				_uiElement.Image_pass.setActive(true);
            }
			else if (pointItemData.IsCurLevel)
			{
				_uiElement.Image_current.setActive(true);
			}
			else
			{
				_uiElement.Image_notPass.setActive(true);
			}
            
			// Only the current level's button can be clicked.
			_uiElement.Button_level.button.interactable = _pointItemData.IsCurLevel;

            // The collect image is restored to its constructor values, because GetCollectItem
            // exposes its transform to callers that may move or resize it.
            _uiElement.Image_collect.transform.localPosition = _startCollectPos;
            _uiElement.Image_collect.transform.sizeDelta = _startCollectSize;

        }

		public void SetActive(bool b)
		{
			_uiElement.setActive(b);
		}

		public RectTransform GetCollectItem()
		{
			return _uiElement.Image_collect.transform;
		}

		public void SetCollectItemActive(bool b)
		{
            _uiElement.Image_collect.setActive(b);
        }
    }
}
