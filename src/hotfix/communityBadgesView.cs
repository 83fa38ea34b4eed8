/*
 * Renders a community badge from four configuration ids. The icon, border and decoration images
 * are loaded from their config paths, and the background color is parsed from a color string. Each
 * setter looks up its own config table; when the id is missing, it logs an error and leaves that
 * part unchanged, so one bad id does not stop the others. The one-argument constructor stores only
 * the element and draws nothing until UpdateBadges or a public setter runs.
 */
using ShineEngine;
using UnityEngine;

namespace hotfix
{
    public class CommunityBadgesView
    {
        private UIElement_communityBadgesView _element;
        private CommunityBadgeData _communityBadge;

        public CommunityBadgesView(UIElement_communityBadgesView element)
        {
            _element = element;
        }

        /// <summary>
        /// Draws immediately through SetData, so communityBadge must be non-null here.
        /// </summary>
        public CommunityBadgesView(UIElement_communityBadgesView element, CommunityBadgeData communityBadge)
        {
            _element = element;
            _communityBadge = communityBadge;
            SetData();
        }

        private void SetData()
        {
            // Each call writes a different image, so the order of these four does not change the
            // result.
            SetIcon(_communityBadge.icon);
            SetBorder(_communityBadge.border);
            SetDecor(_communityBadge.decor);
            SetBgColor(_communityBadge.bgColor);
        }

        public void SetIcon(int icon)
        {
            var config = GCommunityBadgeIconConfig.getG(icon);
            if (config == null)
            {
                Ctrl.localLogError("配置未找到 GCommunityBadgeIconConfig id: " + icon);
                return;
            }
            _element.Image_icon.load(config.path);
        }

        public void SetBorder(int border)
        {
            var config = GCommunityBadgeBorderConfig.getG(border);
            if (config == null)
            {
                Ctrl.localLogError("配置未找到 GCommunityBadgeBorderConfig id: " + border);
                return;
            }
            _element.Image_border.load(config.path);
        }

        public void SetDecor(int decor)
        {
            var config = GCommunityBadgeDecorConfig.getG(decor);
            if (config == null)
            {
                Ctrl.localLogError("配置未找到 GCommunityBadgeDecorConfig id: " + decor);
                return;
            }
            _element.Image_decor.load(config.path);
        }

        public void SetBgColor(int bgColor)
        {
            var config = GCommunityBadgeBGColorConfig.getG(bgColor);
            if (config == null)
            {
                Ctrl.localLogError("配置未找到 GCommunityBadgeBGColorConfig id: " + bgColor);
                return;
            }
            // Parses an HTML-style color string; for example, "#FF0000" gives red.
            ColorUtility.TryParseHtmlString(config.color, out Color color);
            _element.Image_bg_color.image.color = color;
        }

        /// <summary>
        /// Replaces the stored badge and redraws all four parts; a null badge throws a
        /// NullReferenceException inside SetData.
        /// </summary>
        public void UpdateBadges(CommunityBadgeData communityBadge)
        {
            _communityBadge = communityBadge;
            SetData();
        }
    }
}
