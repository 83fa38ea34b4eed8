/*
 * Starts every BuildItemExhibitionGroup found under the Init target and reports completion at
 * once, without waiting for the groups to finish.
 */
using System;
using UnityEngine;

public class BuildItemExhibitionAnimStrategy : IBuildAnim
{
    private BuildItemExhibitionGroup[] itemExhibitionGroups;
    private Action callback;

    public void Init(GameObject obj, string animPath, string anim)
    {
        // Groups are collected at Init, so groups added to the object later are not played.
        itemExhibitionGroups = obj.GetComponentsInChildren<BuildItemExhibitionGroup>();
    }

    public int GetBuildAnimType()
    {
        return BuildAnimConst.BuildItemExhibition;
    }

    public void Play(Action callback = null)
    {
        this.callback = callback;
        if (itemExhibitionGroups != null)
        {
            for (int i = 0; i < itemExhibitionGroups.Length; i++)
            {
                itemExhibitionGroups[i].Play();
            }
        }

        Complete();
    }
    public void Complete()
    {
        if (callback != null)
            callback();
    }

    /// <summary>
    /// Does nothing, since Play has already fired the completion synchronously.
    /// </summary>
    public void Interrpt(bool needComplete = true)
    {
    }

    public void Clear()
    {
        itemExhibitionGroups = null;
    }
}
