/*
 * Defines the serializable shapes of card recordings, plus two private debugging conversions.
 * CardRecordListSerialization lists a player's recordings as CardRecordListItem entries,
 * CardRecordSerialization holds one recording's starting state, chosen props, command list and
 * card nodes, and CacheCardRecordData keeps the gold count for the level in progress. Fields
 * marked NonSerialized are left out of the saved form, so their dictionaries are not filled from a
 * save.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

namespace hotfix
{
    public class CardRecordUtil
    {
        //写入到二进制文件（ 便于调试 ）
        private void StringToBinary(string str)
        {
            // Encoding.Unicode is UTF-16 little-endian, two bytes per character; BinaryToString
            // decodes with the same encoding.
            byte[] data = Encoding.Unicode.GetBytes(str);
            // The file is written next to the project's data folder, and FileMode.Create replaces
            // any existing file.
            FileStream fs = new FileStream(Application.dataPath + "/../test.bba", FileMode.Create);
            fs.Write(data, 0, data.Length);
            fs.Dispose();
        }

        /// <summary>
        /// 二进制转字符串(加载二进制文件，转换成字符串)
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string BinaryToString(string str)
        {
            // Matches the first run of one or more 8-character groups of 0s and 1s, and each
            // repetition becomes its own capture of group 1; for example, "0000000111111111"
            // yields the captures "00000001" and "11111111".
            var m = Regex.Match(str, @"([01]{8})+");
            var captures = m.Groups[1].Captures;
            // Trailing bits shorter than 8, and any runs after the first match, are ignored. With
            // no match the buffer is empty and an empty string is returned.
            byte[] buffer = new byte[captures.Count];
            for (int i = 0; i < captures.Count; i++)
            {
                buffer[i] = Convert.ToByte(captures[i].Value, 2);
            }
            return Encoding.Unicode.GetString(buffer, 0, buffer.Length);
        }
    }

    /// <summary>
    /// 卡牌录像（列表）
    /// </summary>
    [Serializable]
    public class CardRecordListSerialization
    {
        public Int64 PlayerId;
        public List<CardRecordListItem> LevelList;

        [NonSerialized]
        public Dictionary<int, List<CardRecordListItem>> LevelDic;

        public CardRecordListSerialization()
        {
            LevelList = new List<CardRecordListItem>();
            LevelDic = new Dictionary<int, List<CardRecordListItem>>();
        }
    }

    /// <summary>
    /// 卡牌录像，列表数据
    /// </summary>
    [Serializable]
    public class CardRecordListItem
    {
        public string SaveKey;
        public int Level;
        public int EndState;
        public Int64 TimeStamp; // 记录时间戳
    }

    /// <summary>
    /// 卡牌录像，序列化、反序列化对象
    /// </summary>
    [Serializable]
    public class CardRecordSerialization
    {
        public Int64 PlayerId;
        public string SaveKey;
        public int ResoruceVersion;
        public int Level;
        public Int64 TimeStamp; // 记录时间戳
        public Int64 GlodNum;   // 进入关卡的金币数量
        public int UseWildAddDropItemId; // 使用的万能替换卡

        public int PropWildNum; // 扑克牌炸弹修复，进入关卡时，万能牌个数 (后续插入的万能牌，是不可以编辑的）
        public int PropWildCost;  // 扑克牌炸弹修复，进入关卡时，万能牌数消耗（ +1 才是应该编辑的 ）

        public List<int> PrePropIdList;   // 玩家选中的道具
        public List<CardRecordCommandData> CommandDataList; // 命令列表


        //key为instanceId
        [NonSerialized]
        public Dictionary<int, CardRecordNodeData> CardNodeListDic;
        /// <summary>
        /// The saved counterpart of CardNodeListDic: the dictionary keyed by instanceId is not
        /// written out, so this list is what a load brings back.
        /// </summary>
        public List<CardRecordNodeData> CardNodeList;

        public CardRecordSerialization()
        {
            PrePropIdList = new List<int>();
            CardNodeListDic = new Dictionary<int, CardRecordNodeData>();
            CardNodeList = new List<CardRecordNodeData>();
            CommandDataList = new List<CardRecordCommandData>();
        }
    }

    /// <summary>
    /// 缓存当前关卡中需要录像的数据
    /// </summary>
    public class CacheCardRecordData
    {
        //当前金币数量
        public int GoldNum;
    }
}
