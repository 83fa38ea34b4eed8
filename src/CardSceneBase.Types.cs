/*
 * Declares the nested types of CardSceneBase: enums for scene state, wild-card usability,
 * gift-pack phases, motion modes and axes, private step enums, and two serializable structs for
 * black-hole event data; no logic runs here.
 */
using System;
using System.Collections.Generic;
using ShineEngine;
using UnityEngine;

public partial class CardSceneBase
{
    /// <summary>
    /// 游戏场景状态
    /// </summary>
    public enum CardSceneState
    {
        /// <summary>
        /// 空状态，无逻辑
        /// </summary>
        None,

        /// <summary>
        /// 初始化卡牌状态
        /// </summary>
        InitCardData,

        /// <summary>
        /// 卡牌的入场动画
        /// </summary>
        CardEnterAni,
    }

    /// <summary>
    /// wid类型
    /// </summary>
    public enum CanUseWildType
    {
        /// <summary>
        /// 可以正常使用
        /// </summary>
        CanUsed,

        /// <summary>
        /// 不能用
        /// </summary>
        NotUsed,

        /// <summary>
        /// 魔法
        /// </summary>
        Magic,

        /// <summary>
        /// 冰封
        /// </summary>
        Frozen,
    }

    /// <summary>
    /// Values are explicit and consecutive from 0 to 6, so comparing them numerically follows their
    /// declared order.
    /// </summary>
    public enum GiftPackState
    {
        None = 0,
        CountDown = 1,
        CountDownEnd = 2,
        GiftPackTrigger = 3,
        HasGiftPackProp = 4,
        UseGiftPackProp = 5,
        End = 6,
    }

    /// <summary>
    /// None (0) and Done (6) bracket the five numbered steps 1 to 5.
    /// </summary>
    private enum MakeTroubleStepType
    {
        None = 0,
        CardToCenter = 1,
        Recycle = 2,
        FrontToBack = 3,
        Deal = 4,
        BackToFront = 5,
        Done = 6,
    }

    private enum EliminateDeskCardOverStepType
    {
        None = 0,
        CardPack = 1,
        Ticket = 2,
        ActivityBoxKey = 3,
        Done = 4,
    }

    private enum BowAndArrowStep
    {
        Archery = 0,
        CombustionCard = 1,
        Done = 2,
    }

    /// <summary>
    /// Because this is a struct holding a List, copying it copies only the list reference, so the
    /// copies share one cardEventDatas list.
    /// </summary>
    [Serializable]
    private struct BlackHoleEventData
    {
        public int index;
        public int nodeType;
        public List<CardSceneBase.BlackHoleCardEventData> cardEventDatas;
    }

    [Serializable]
    private struct BlackHoleCardEventData
    {
        public int nodeType;
        public int buffId;
        public bool ticket;
    }

    /// <summary>
    /// Numbering starts at 1, so Rotation is 2 and All is 3, and default(MotionMode), which is 0,
    /// names no member.
    /// </summary>
    public enum MotionMode
    {
        Postion = 1,
        Rotation,
        All,
    }

    /// <summary>
    /// All is 1, None 2, x 3, y 4 and z 5; a zero value matches no member.
    /// </summary>
    public enum MotionAxial
    {
        All = 1,
        None,
        x,
        y,
        z,
    }
}
