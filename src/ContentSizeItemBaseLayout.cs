/*
 * Base for child elements that report their size to a parent ContentSizeLayout, which sets itself
 * as their layout when it initialises.
 */
using UnityEngine;

public abstract class ContentSizeItemBaseLayout : MonoBehaviour
{
    protected ContentSizeLayout layout;

    public abstract Vector2 GetContentSize();

    public void Register(ContentSizeLayout sizeLayout)
    {
        layout = sizeLayout;
    }
}
