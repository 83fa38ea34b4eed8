/*
 * Lays out the active RectTransform children in a row centred on this object, with fixed spacing,
 * and resizes the container to the row's width. Layout is deferred through TimeDriver.callLater
 * whenever inspector values or the child list change, including in edit mode.
 */
using ShineEngine;
using UnityEngine;
using UnityEngine.UI;

// 编辑器模式下也会执行
[ExecuteInEditMode]
public class HorizontalCenterAlignComponent : MonoBehaviour
{
    public float spacing;

    private void OnValidate()
    {
        TimeDriver.instance.callLater(AlignLayout);
    }

    private void OnTransformChildrenChanged()
    {
        TimeDriver.instance.callLater(AlignLayout);
    }

    public void AlignLayout()
    {
        // Unity's overloaded == treats a destroyed component as null, which can happen before the
        // deferred call runs.
        if (this == null)
        {
            return;
        }
        // 计算总宽度
        float totleWidth = 0f;
        SList<RectTransform> childTransformList = new SList<RectTransform>();
        int childCount = transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (child == null || !child.gameObject.activeSelf)
            {
                continue;
            }
            RectTransform rectTransform = child as RectTransform;
            if (rectTransform == null)
            {
                continue;
            }
            totleWidth += GetComponentWidth(rectTransform);
            childTransformList.add(rectTransform);
        }
        if (childTransformList.Count <= 0)
        {
            return;
        }
        totleWidth += (childTransformList.Count - 1) * spacing;

        // With widths 100 and 50 and spacing 10, the total is 160 and posX starts at -80. The
        // first child is centred at -30 and posX moves to 30, so the second child is centred at
        // 55.
        float posX = -totleWidth / 2;

        // 设置子对象位置
        foreach (var item in childTransformList)
        {
            // The pivot is forced to the centre so that localPosition marks each child's midpoint.
            item.pivot = new Vector2(0.5f, 0.5f);
            Vector3 position = item.localPosition;
            float width = GetComponentWidth(item);
            item.localPosition = new Vector3(posX + width / 2, position.y);
            posX += width + spacing;
        }

        // 设置自身容器宽度
        RectTransform r = transform as RectTransform;
        if (r != null)
        {
            r.sizeDelta = new Vector2(totleWidth, r.sizeDelta.y);
        }
    }

    /// <summary>
    /// The width includes the x scale, so a child 100 wide with a scale of 0.5 takes 50.
    /// </summary>
    private static float GetComponentWidth(RectTransform child)
    {
        return child.sizeDelta.x * child.localScale.x;
    }
}
