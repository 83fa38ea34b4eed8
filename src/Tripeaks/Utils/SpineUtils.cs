using UnityEngine;

namespace Tripeaks.Utils
{
    /// <summary>
    /// Helpers for spine effects.
    /// </summary>
    public static class SpineUtils
    {
        /// <summary>
        /// Draws an effect at a sorting order: every renderer under the transform (spine meshes,
        /// particles) gets the order.
        /// </summary>
        public static void SetLayer(Transform root, int sortingOrder)
        {
            if (root == null)
            {
                return;
            }
            foreach (Renderer renderer in root.GetComponentsInChildren<Renderer>(true))
            {
                renderer.sortingOrder = sortingOrder;
            }
        }
    }
}
