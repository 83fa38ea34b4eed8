/*
 * Applies color to the sibling SkeletonAnimation's skeleton once at Start, in the editor as well
 * as in play mode; a missing component or skeleton leaves things unchanged.
 */
using Spine.Unity;
using UnityEngine;

[ExecuteInEditMode]
public class BuildItemSpineColor : MonoBehaviour
{
    public Color color = Color.white;
    SkeletonAnimation skeletonAnimation;

    void Start()
    {
        SetColor();
    }

    private void SetColor()
    {
        skeletonAnimation = this.GetComponent<SkeletonAnimation>();
        if (skeletonAnimation != null && skeletonAnimation.skeleton!=null)
        {
            skeletonAnimation.skeleton.SetColor(color);
        }
    }
}
