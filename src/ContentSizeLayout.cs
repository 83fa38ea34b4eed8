/*
 * Resizes its RectTransform to fit its ContentSizeItemBaseLayout children plus padding, and also
 * runs in edit mode. Children are collected once in Awake, inactive ones included, and each is
 * registered so it can call Refresh when its content changes.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ContentSizeLayout : MonoBehaviour
{
    /// <summary>
    /// x and y pad the height, and z and w pad the width.
    /// </summary>
    public Vector4 space;
    /// <summary>
    /// Used only when positive, and only as a lower bound on width.
    /// </summary>
    public int minSize;

    private ContentSizeItemBaseLayout[] baseLayouts;

    private RectTransform rectTransform;
    void Awake()
    {
        Init();
    }
    void OnEnable()
    {

    }

    private void Init()
    {
        rectTransform = transform.GetComponent<RectTransform>();
         baseLayouts = transform.GetComponentsInChildren<ContentSizeItemBaseLayout>(true);
        foreach (var child in baseLayouts)
        {
            child.Register(this);
        }
        Refresh();
    }

    public void Refresh()
    {
        if(baseLayouts == null)
        {
            return;
        }
        float width = 0;
        float height = 0;
        // Both axes are summed across children. For example, 100x20 and 50x30 with space
        // (5,5,10,10) give a size of 170x60.
        foreach (var child in baseLayouts)
        {
            var size = child.GetContentSize();
            width += size.x;
            height += size.y;
        }
        
        var contentWidth = space.z + space.w + width;
        var contentHeight = space.x + space.y + height;

        if (minSize > 0)
        {
            contentWidth = Mathf.Max(minSize, contentWidth);
        }

        rectTransform.sizeDelta = Vector2.right * contentWidth + Vector2.up * contentHeight;
    }
}
