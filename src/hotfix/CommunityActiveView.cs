/*
 * Shows a community activity level on a UI element. SetData finds the first
 * GCommunityActivationConfig whose inclusive section range contains the activity number. It then
 * shows that config's icon image, or failing that a colored dot, and sets the name text. The
 * constructor and both Update overloads store their inputs and rerun SetData.
 */
using ShineEngine;
using UnityEngine;

namespace hotfix
{
    public class CommunityActiveView
    {
        private UIElement_communityActiveView _element;
        private int _activeNum;

        public CommunityActiveView(UIElement_communityActiveView element, int activeNum)
        {
            _element = element;
            _activeNum = activeNum;
            SetData();
        }

        private void SetData()
        {
            var dataMap = GCommunityActivationConfig.getGDic();

            GCommunityActivationConfig config = null;

            foreach (var data in dataMap)
            {
                // Both bounds are inclusive and the first matching entry in iteration order wins;
                // for example, section [10,19] matches both 10 and 19.
                if (_activeNum >= data.section[0] && _activeNum <= data.section[1])
                {
                    config = data;
                    break;
                }
            }

            if (config == null)
            {
                // With no matching range the view is left as it was, including any icon, dot or
                // text from an earlier call.
                return;
            }

            // Both images are hidden first, so after an update only the chosen one stays visible.
            _element.Image_active.setActive(false);
            _element.Image_dot.setActive(false);

            if (string.IsNullOrEmpty(config.icon) && string.IsNullOrEmpty(config.color))
            {
                Ctrl.localLogError("什么都没有配置 GCommunityActivationConfig id: " + config.id);
                return;
            }

            // The icon takes precedence, and the color is used only when the icon is empty.
            if (!string.IsNullOrEmpty(config.icon))
            {
                _element.Image_active.setActive(true);

                _element.Image_active.load(config.icon);
            }
            else if (!string.IsNullOrEmpty(config.color))
            {
                _element.Image_dot.setActive(true);

                ColorUtility.TryParseHtmlString(config.color, out Color color);

                _element.Image_dot.image.color = color;
            }

            // Reached only on the icon or color path; the early returns above keep the previous
            // name text.
            _element.Text_active.setString(config.name);
        }

        public void Update(int activeNum)
        {
            _activeNum = activeNum;
            SetData();
        }

        public void Update(UIElement_communityActiveView element, int activeNum)
        {
            _element = element;
            _activeNum = activeNum;
            SetData();
        }
    }
}
