using UnityEngine;

namespace Tripeaks.Utils
{
    /// <summary>
    /// Fitting the layout to the shape of the screen. The game is laid out for a 1920x1080 screen.
    /// </summary>
    public static class MatchUtil
    {
        /// <summary>Width over height of the layout's screen.</summary>
        private const float DesignRatio = 1920f / 1080f;

        /// <summary>Width over height of the screen (long side over short side).</summary>
        private static float screenRatio()
        {
            float w = Screen.width;
            float h = Screen.height;
            if (w <= 0 || h <= 0)
            {
                return DesignRatio;
            }
            return w >= h ? w / h : h / w;
        }

        /// <summary>Whether the screen is as long as a notched phone's (2:1 or longer).</summary>
        public static bool IsIphoneX()
        {
            return screenRatio() >= 2f;
        }

        /// <summary>Whether the screen is as square as a tablet's (3:2 or squarer).</summary>
        public static bool IsPad()
        {
            return screenRatio() <= 1.5f;
        }

        /// <summary>
        /// Scales a background so that it covers the whole screen whatever its shape (it is scaled up
        /// on a screen squarer or longer than the layout's).
        /// </summary>
        public static void bgMatch(RectTransform bg)
        {
            if (bg == null)
            {
                return;
            }
            float ratio = screenRatio();
            float scale = ratio >= DesignRatio ? ratio / DesignRatio : DesignRatio / ratio;
            bg.localScale = new Vector3(scale, scale, 1f);
        }
    }
}
