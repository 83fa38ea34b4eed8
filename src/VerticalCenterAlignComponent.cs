/*
 * Lays out the active RectTransform children of this object as one vertical column and resizes the
 * object to fit them. Changes made in the inspector and changes to the child list both queue
 * AlignLayout through TimeDriver.callLater rather than running it inside the Unity callback.
 * AlignLayout first sums the scaled heights of the active children, then places them one after
 * another along increasing local y, starting from a point chosen by the pivot.
 */
using UnityEngine;
using UnityEngine.UI;
using ShineEngine;


[ExecuteInEditMode]
public class VerticalCenterAlignComponent : MonoBehaviour
{
    public float spacing = 0;
    [UnityEngine.SerializeField]
    public bool isCaculatePivot = false;
    // 最上方偏移
    [UnityEngine.SerializeField]
    public float UpOffect = 0;
    // 下方偏移
    [UnityEngine.SerializeField]
    public float DownOffect = 0;

    void OnValidate()
    {
        TimeDriver.instance.callLater(AlignLayout);
    }

    void OnTransformChildrenChanged()
    {
        TimeDriver.instance.callLater(AlignLayout);
    }

    public void AlignLayout()
    {
        // Unity's overloaded equality makes a destroyed component compare equal to null, so a
        // layout queued before destruction does nothing.
        if(this == null)
        {
            return;
        }

        float _allContentHeight = 0;
        var _tempRectTransformArray = new SList<RectTransform>();
        int _childCount = transform.childCount;
        for (int i = 0; i < _childCount; i++)
        {
            var _child = transform.GetChild(i);
            if (_child == null)
                continue;
            // 不计算隐藏的节点
            if (!_child.gameObject.activeSelf)
                continue;
            var _childTransform = _child as RectTransform;
            if (_childTransform != null)
            {
                _allContentHeight += GetComponentHeight(_childTransform);
                _tempRectTransformArray.add(_childTransform);
            }
        }
        if (_tempRectTransformArray.Count <= 0)
            return;
        // Worked example: heights 100 and 50, spacing 10, UpOffect 0 and pivot 0.5 give a total of
        // 160 and a start of -80. The first child is centred at -30 and the second at 55.
        _allContentHeight += (_tempRectTransformArray.Count - 1) * spacing + UpOffect;
        var _rootRectTransform = transform as RectTransform;
        float _rootChildPivotY = 0.5f;
        if (isCaculatePivot && _rootRectTransform != null)
            _rootChildPivotY = _rootRectTransform.pivot.y;
        float _offset = -_allContentHeight * _rootChildPivotY;
        foreach (var _rectTransformChild in _tempRectTransformArray)
        {
            // The child pivot is forced to the centre so that localPosition marks the child's
            // middle, which matches the +height/2 below.
            _rectTransformChild.pivot = 0.5f * Vector2.one;
            Vector3 _pos = _rectTransformChild.localPosition;
            float _childHeight = GetComponentHeight(_rectTransformChild);
            _rectTransformChild.localPosition = new Vector3(_pos.x, _offset + _childHeight / 2);
            _offset += _childHeight + spacing;
        }
        if (_rootRectTransform != null)
            _rootRectTransform.sizeDelta = new Vector2(_rootRectTransform.sizeDelta.x, _allContentHeight + DownOffect);
    }

    private static float GetComponentHeight(RectTransform child)
    {
        // The height is sizeDelta.y times the vertical scale, so a child 40 high at scale 0.5
        // counts as 20.
        return child.sizeDelta.y * child.localScale.y;
    }
}
