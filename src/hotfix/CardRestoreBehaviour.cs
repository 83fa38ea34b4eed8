/*
 * Defines the snapshot used to restore a card level in progress, together with a MonoBehaviour
 * whose Awake registers the generic types involved with Json.NET's AotHelper. Those Ensure calls
 * make sure the dictionary, list and class instantiations that JSON deserialization needs exist on
 * ahead-of-time platforms. CardRestoreMemento holds the level identity, random-generation and
 * streak state, prop counters, and per-card CardRestoreNodeData keyed by instance id. Each node
 * may carry buff data and a CardRestoreLockerNode. DefaultValue attributes only inform serializer
 * default handling and do not assign fields by themselves.
 */
using System;
using System.ComponentModel;
using System.Text;
using DG.Tweening.Plugins;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json.Utilities;
using UnityEngine;
using System.Collections.Generic;
using HotfixData;
using ShineEngine;
using TriPeaks.Card;
using TriPeaks.Card.CardSBNode;
using TriPeaks.Card.CSBehaviour;
using TriPeaks.Card.Snack;
using TriPeaks.EnumDeclare;
using TriPeaks.Global;
using TriPeaks.Topic;

namespace hotfix
{
    public class CardRestoreBehaviour : MonoBehaviour
    {
        void Awake()
        {
            AotHelper.EnsureDictionary<int, CardRestoreMemento>();
            AotHelper.EnsureDictionary<int, CardRestoreBuffData>();
            AotHelper.EnsureDictionary<int, CardRestoreNodeData>();
            AotHelper.EnsureDictionary<int, int>();
            AotHelper.EnsureList<int>();
            AotHelper.EnsureType<CardRestoreSpider>();
            AotHelper.EnsureType<CardRestoreLockerNode>();
        }
    }

    [Serializable]
    public class CardRestoreMemento
    {
        public string saveKey;
        public int level;
        public int realLevel;
        public int version;
        public int endState;
        public long timeStamp;

        public Dictionary<int, CardRestoreNodeData> cardNodeMap = new Dictionary<int, CardRestoreNodeData>();
        /// <summary>
        /// A freshly constructed memento starts with 1 here, not 0.
        /// </summary>
        public int EnterRate = 1;
        public int InstanceIdIndex;
        public int UserType;
        public FakeRandomController.FakeRandomType FakeRandomType;
        public List<int> SpareList = new List<int>();
        public List<int> Handlist = new List<int>();
        public List<CardSuit> streakList = new List<CardSuit>();
        public List<int> streakInstance = new List<int>();
        public int continueStreakTimes;
        public int rewardStreakClover;
        public int currentSBPointer;
        public int streakFinishCount;
        public int currentSBCount;
        public List<int> SbConfigList = new List<int>();
        public Dictionary<int, int> KiteRewardDic = new Dictionary<int, int>();
        public Dictionary<int, int> BuyPropTimes = new Dictionary<int, int>();
        public Dictionary<int, int> UsePropTimes = new Dictionary<int, int>();
        public bool IsCompleteKite = false;
        public List<int> PresetPropList = new List<int>();
        public bool IsCompletePresetProp = false;

        public int SlotInstanceId;
        /// <summary>
        /// Constructed inline, so a fresh memento always has a non-null Spider.
        /// </summary>
        public CardRestoreSpider Spider = new CardRestoreSpider();

        public override string ToString()
        {
            // Short form for logs with only timeStamp and level; for example, timeStamp 500 and
            // level 12 give "time:500, level:12".
            return "time:" + timeStamp + ", level:" + level;
        }
    }

    //蜘蛛key
    public class CardRestoreSpider
    {
        /// <summary>
        /// There is no initializer here, so construction leaves instanceId at 0, even though the
        /// attribute declares -1.
        /// </summary>
        [DefaultValue(-1)]
        public int instanceId;
        public bool DeskHasSpider;
        public int Round;
    }

    public class CardRestoreNodeData
    {
        /// <summary>
        /// The attribute and the initializer agree on -1, so both a freshly built node and a value
        /// left out by default-value handling read -1.
        /// </summary>
        [DefaultValue(-1)]
        public int originalNum = -1;
        [DefaultValue(-1)]
        public int initNum = -1;
        [DefaultValue(-1)]
        public int initSuit = -1;

        public int instanceId;
        public int crimpSuit;
        public bool isInitNum;
        public int nodeType;
        /// <summary>
        /// This has no initializer, so it is null until assigned; the same holds for HasBuff,
        /// LockerNode and streakList2.
        /// </summary>
        public List<int> nodeParams;
        public int buffId;
        public int originalBigNum;
        public int cardPosition;

        //单节点属性
        public bool IsFront;
        //卡牌覆盖高度（SingleCardBase属性CoverLayer）
        [DefaultValue(-1)]
        public int CoverLayer = -1;
        //是否消除禁用（SingleCardBase属性IsDisposed）
        public bool IsEliminate;
        //禁用、解封(SingleCardBase属性IsDisposed)
        public bool IsDisposed;
        //向上节点，派对乌龙（SingleCardBase属性UpNodes）
        public HashSet<int> UpNodes = new HashSet<int>();
        //配置数据(SingleCardBase属性SpareGenType)
        public ConstData.SpareGenFunc SpareGenType;
        //弹跳节点配置数据(SingleCardBase属性BombOver)
        public bool AlreadyBomb;
        //触发次数(SingleCardBase属性BombOver)
        public bool BombOver;
        //出牌累计次数
        public bool NormalNum;//出牌时 = true

        //saltLeft转移的值
        public int BombValue;

        //buff
        public Dictionary<int, CardRestoreBuffData> HasBuff;

        //是锔子节点
        public CardRestoreLockerNode LockerNode;

        public List<int> streakList2;

        /// <summary>
        /// Lazily creates LockerNode so callers can write into it without a null check; an existing
        /// node is kept as it is.
        /// </summary>
        public void CheckUseLockerNode()
        {
            if (LockerNode == null)
            {
                LockerNode = new CardRestoreLockerNode();
            }
        }
    }
    //buff数据
    public class CardRestoreBuffData
    {
        public bool IsChange;
        public int Round;
        public int AllRound;
        public bool Activation;
        public bool Back;

        public override string ToString()
        {
            // IsChange is not part of this text.
            return "round:" + Round + ", allRound:" + AllRound + ", activation:" + Activation + ", back:" + Back;
        }
    }

    //锔子节点
    public class CardRestoreLockerNode
    {
        public List<int> SuitList = new List<int>();
        public List<int> LightList = new List<int>(); 

        /// <summary>
        /// Compares counts only, not values: SuitList [1,2,3] with any three lit entries counts as
        /// complete, and two empty lists also count as complete.
        /// </summary>
        public bool CheckIsComplete()
        {
            //全亮
            return SuitList.Count == LightList.Count;
        }

        /// <summary>
        /// Writes the suits comma-separated, then the fixed label text, then the lit entries
        /// comma-separated; for example, suits 1,2,3 with lit 1,2 put "1,2,3" before the label and
        /// "1,2" after it.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sBuilder = new StringBuilder();
            for (var i = 0; i < SuitList.Count; i++)
            {
                sBuilder.Append(SuitList[i]);
                if (i < SuitList.Count - 1)
                {
                    sBuilder.Append(",");
                }
            }

            sBuilder.Append("；点亮：");
            for (var i = 0; i < LightList.Count; i++)
            {
                sBuilder.Append(LightList[i]);
                if (i < LightList.Count - 1)
                {
                    sBuilder.Append(",");
                }
            }

            return sBuilder.ToString();
        }
    }
}
