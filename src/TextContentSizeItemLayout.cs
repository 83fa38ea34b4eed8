/*
 * Reports a Text component's preferred size to the parent ContentSizeLayout, capping the width at
 * its own rect width. When the text's vertices change, it switches the alignment and asks the
 * parent to refresh.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
[ExecuteInEditMode]
public class TextContentSizeItemLayout : ContentSizeItemBaseLayout
{
    private Text text;
    private RectTransform rectTransform;
    void Awake()
    {
        Init();
    }
    
    /// <summary>
    /// Adds OnChangeValue to the Text's dirty-vertices callback on each call.
    /// </summary>
    public void Init()
    {
        text = GetComponent<Text>();
        rectTransform = transform.GetComponent<RectTransform>();
        text.RegisterDirtyVerticesCallback(OnChangeValue);
    }

    public override Vector2 GetContentSize()
    {
        // Initialises lazily, for when the parent's Awake asks for a size before this component's
        // Awake has run.
        if(text == null)
        {
            Init();
        }
        if(text == null)
        {
            return Vector2.zero;
        }

        var width = text.preferredWidth;
        // The width never exceeds the rect's own width. Longer text is reported at the rect width,
        // with its full preferred height.
        if(text.preferredWidth > rectTransform.sizeDelta.x)
        {
            width = rectTransform.sizeDelta.x;
        }
        return Vector2.right * width + Vector2.up * text.preferredHeight;
    }

    private void OnChangeValue()
    {
        // Changes are ignored until a parent layout has registered this element.
        if (layout == null)
        {
            return;
        }

        // Text wider than the rect is left-aligned, and text that fits is centred.
        if (text.preferredWidth > rectTransform.sizeDelta.x)
        {
            text.alignment = TextAnchor.MiddleLeft;
        }
        else
        {
            text.alignment = TextAnchor.MiddleCenter;
        }
        layout.Refresh();
    }
}
