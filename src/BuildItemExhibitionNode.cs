/*
 * Exhibition node that runs the base Play and then, if a SkeletonAnimation with an AnimationState
 * is present, plays animName once on track 0 without looping; NormalState adds nothing to the
 * base.
 */
using Spine.Unity;
using System;
using UnityEngine;

public class BuildItemExhibitionNode : BuildItemExhibitionBaseNode
{
    public String animName = "unlock";
    private SkeletonAnimation skeletonAnimation;

    private void Awake()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();
    }

    public override void Play()
    {
        base.Play();
        if (skeletonAnimation != null)
        {
            if (skeletonAnimation.AnimationState != null)
            {
                skeletonAnimation.AnimationState.SetAnimation(0, animName, false);
            }
        }

    }

    public override void NormalState()
    {
        base.NormalState();
    }
}
