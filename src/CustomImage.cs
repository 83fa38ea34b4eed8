/*
 * Makes an image accept clicks only inside the PolygonCollider2D on the same object, not across
 * its whole rectangle.
 */
using UnityEngine;
using UnityEngine.UI;

//可点击的物件需要该类
public class CustomImage : Image
{
    private PolygonCollider2D _polygon;

    private PolygonCollider2D Polygon
    {
        get
        {
            // The collider is looked up on first use and then cached.
            if (_polygon == null)
            {
                _polygon = GetComponent<PolygonCollider2D>();
            }
            return _polygon;
        }
    }

    public override bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
    {
        Vector3 pos;
        // The screen point is projected onto the rectangle's plane, and that world point is tested
        // against the collider.
        RectTransformUtility.ScreenPointToWorldPointInRectangle(rectTransform, screenPoint, eventCamera, out pos);
        return Polygon.OverlapPoint(pos);
    }
}
