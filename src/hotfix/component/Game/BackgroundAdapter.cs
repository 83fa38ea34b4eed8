/*
 * Sizes a UI background to its parent while keeping the image's aspect ratio. On Start it takes
 * the ratio from the attached RawImage or Image texture when _useImage is set, and otherwise from
 * the serialized resolution. It then either covers the parent fully (outer mode, which crops the
 * overflow) or fits inside it (inner mode, which leaves bars). The sizing runs once and is
 * centered on the parent.
 */
using UnityEngine;
using UnityEngine.UI;

namespace hotfix.component.Game
{
    public class BackgroundAdapter : MonoBehaviour
    {
        [SerializeField] private bool _isOuter = true;

        [SerializeField] private bool _useImage;
        [SerializeField] private Vector2 _resolution = new Vector2(1920, 1080);

        private RectTransform _gamePanel;
        private RectTransform _parentPanel;


        // Use this for initialization
        void Start()
        {
            _gamePanel = GetComponent<RectTransform>();
            _parentPanel = transform.parent.GetComponent<RectTransform>();
            RefreshBGResolution();
            if (_isOuter)
            {
                BackgroundAdaptive();
            }
            else
            {
                BackgroundAdaptiveMin();
            }
        }


        void RefreshBGResolution()
        {
            if (!_useImage)
                return;
            var img = GetComponent<RawImage>();
            if (img != null)
            {
                if (img.texture != null)
                {
                    // If both a RawImage and an Image are present, the Image's values below
                    // overwrite these.
                    _resolution.x = img.texture.width;
                    _resolution.y = img.texture.height;
                }
            }

            var img2 = GetComponent<Image>();
            if (img2 != null)
            {
                if (img2.sprite != null)
                {
                    // Reads the size of the texture behind the sprite rather than the sprite's own
                    // rect.
                    _resolution.x = img2.sprite.texture.width;
                    _resolution.y = img2.sprite.texture.height;
                }
            }
        }

        void BackgroundAdaptive()
        {
            float curScreenRate = _parentPanel.rect.width / _parentPanel.rect.height;
            float imageRate = _resolution.x / _resolution.y;
            if (curScreenRate > imageRate)
            {
                // Centered anchors with a zero position make sizeDelta the panel's actual size.
                _gamePanel.anchorMin = new Vector2(0.5f, 0.5f);
                _gamePanel.anchorMax = new Vector2(0.5f, 0.5f);
                _gamePanel.anchoredPosition = Vector2.zero;
                // When the parent is wider than the image, the width matches and the height
                // overflows. For example, a 1920×900 parent with a 1920×1080 image gives
                // 1922×1082; the extra 2 units add a margin on each axis.
                _gamePanel.sizeDelta = new Vector2(_parentPanel.rect.width + 2f, _parentPanel.rect.width / imageRate + 2f);
                return;
            }
            else
            {
                _gamePanel.anchorMin = new Vector2(0.5f, 0.5f);
                _gamePanel.anchorMax = new Vector2(0.5f, 0.5f);
                _gamePanel.anchoredPosition = Vector2.zero;
                _gamePanel.sizeDelta = new Vector2(_parentPanel.rect.height * imageRate + 2f,
                    _parentPanel.rect.height + 2f);
            }
        }

        void BackgroundAdaptiveMin()
        {
            float curScreenRate = _parentPanel.rect.width / _parentPanel.rect.height;
            float imageRate = _resolution.x / _resolution.y;
            if (curScreenRate > imageRate)
            {
                _gamePanel.anchorMin = new Vector2(0.5f, 0.5f);
                _gamePanel.anchorMax = new Vector2(0.5f, 0.5f);
                _gamePanel.anchoredPosition = Vector2.zero;
                // In the same case, fit mode matches the height instead. For example, a 1920×900
                // parent with a 16:9 image gives 1602×902, leaving bars at the sides.
                _gamePanel.sizeDelta = new Vector2(_parentPanel.rect.height * imageRate + 2f, _parentPanel.rect.height+2f);
            }
            else
            {
                _gamePanel.anchorMin = new Vector2(0.5f, 0.5f);
                _gamePanel.anchorMax = new Vector2(0.5f, 0.5f);
                _gamePanel.anchoredPosition = Vector2.zero;
                _gamePanel.sizeDelta = new Vector2(_parentPanel.rect.width+ 2f, _parentPanel.rect.width / imageRate+2f);
            }
        }
    }
}
