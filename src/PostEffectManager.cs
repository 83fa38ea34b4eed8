/*
 * Routes effect requests to one view object per effect type, created on first use and reused after
 * that. PlayEffect hands the data to the view and then opens or closes the effect based on isOpen.
 * ClearUIEffect closes each registered view against the UI camera.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ShineEngine;

public class PostEffectManager:Singleton<PostEffectManager>
{
    Dictionary<int,PostEffectViewBase> postEffectDic=new Dictionary<int, PostEffectViewBase>();

    /**播放效果 */
    public void PlayEffect(int effectType, PostEffectData effectData,Action callback=null)
    {
        PostEffectViewBase view = GetEffect(effectType);
        // One shared view per type, so each call replaces the data it holds. A callback given here is
        // the one the effect's end runs.
        if (callback != null)
        {
            effectData.callback = callback;
        }
        view.SetData(effectData);
        if(effectData.isOpen)
        {
            view.OpenEffect();
        }
        else
        {
            view.CloseEffect();
        }
    }

    /** 清理后处理特效*/
    public void ClearUIEffect()
    {
        // Each view is repointed at new data for the UI camera, so only components on that camera
        // are removed. The new data has no callback.
        PostEffectData uiEffectData = new PostEffectData(UIControl.getUICamera(), false);
        foreach (var item in postEffectDic)
        {
            item.Value.SetData(uiEffectData);
            item.Value.CloseEffect();
        }
    }

    PostEffectViewBase GetEffect(int effectType)
    {
        // The table is filled on the first lookup. An effectType not registered here makes the
        // dictionary indexer throw KeyNotFoundException.
        if(postEffectDic.Count==0)
        {
            postEffectDic.Add(PostEffectType.OldMovie,new OldMovieView());
            postEffectDic.Add(PostEffectType.CameraDream,new CameraDreamView());
            postEffectDic.Add(PostEffectType.CrossAnimator,new CrossAnimatorView());
            postEffectDic.Add(PostEffectType.Memory,new MemoryView());
        }
        return postEffectDic[effectType];
    }
}
