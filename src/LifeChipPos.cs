/*
 * Holds inspector-tuned layout data for chips in up to three rows: a position curve and an
 * appearance delay for each row, plus a list of per-count row splits and spacing.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ShineEngine;
using TriPeaks.Core;
using UnityEngine;

public class LifeChipPos : MonoBehaviour
{
    [System.Serializable]
    public class ChipPos
    {
        [Header("总数量")]
        public int allCount;

        [Header("第一层数量")] 
        public int line0Count;
        
        [Header("第二层数量")]
        public int line1Count;
    
        [Header("第三层数量")]
        public int line2Count;
        
        [Header("横向间距常数")]
        public int dis;
    }

    [Header("一行最多6个，横坐标0.6为中心位置，高度100*配置值 \n 高层位置曲线")]
    public AnimationCurve line0;
    [Header("高层出现延时")]
    public float delay0;
    [Header("中层位置曲线")]
    public AnimationCurve line1;
    [Header("中层出现延时")]
    public float delay1;
    [Header("底层位置曲线")]
    public AnimationCurve line2;
    [Header("底层出现延时")]
    public float delay2;
    public List<ChipPos> Poses = new List<ChipPos>();

    public ChipPos GetConfigByLength(int length)
    {
        // Returns the first entry whose allCount equals length, or null when none matches; later
        // entries with a duplicate count are never returned.
        foreach (ChipPos chipPos in Poses)
        {
            if (chipPos.allCount == length)
                return chipPos;
        }

        return null;
    }
}
