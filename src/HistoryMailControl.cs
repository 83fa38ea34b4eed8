/*
 * Keeps a per-game history of received mails in PlayerPrefs as a JSON list. The storage key is a
 * fixed prefix plus the game show id. CheckMailKey drops the in-memory list whenever that key
 * changes, and both public methods reload from PlayerPrefs whenever the list is empty.
 * SaveMailToLocalCache only appends and saves; sorting and trimming happen when
 * GetHistoryMailInfoList is called, and that may rewrite storage.
 */
using LuaInterface;
using Newtonsoft.Json;
using ShineEngine;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 每封邮件数据信息
/// </summary>
public class HistoryMailData
{
    /// <summary>
    /// Compared directly with HGameC.player.getTimeMillis, so it must use the same millisecond
    /// unit.
    /// </summary>
    public long sendTimeStamp; //邮件发送时间
    public string sendMailAddress;
    public string sendMailContent;
    public List<string> mailPictureDic;
}

/// <summary>
/// 历史邮件控制
/// </summary>
public class HistoryMailControl : Singleton<HistoryMailControl>
{
    int mailMax = 30; //邮件存储最大值
    string historyMailJsonName = "historyMail";//存储邮件的key 后面拼接游戏名
    List<HistoryMailData> mailDataList = new List<HistoryMailData>(); //整个邮件列表
    /// <summary>
    /// Null until the first call, so the first CheckMailKey always resets the list.
    /// </summary>
    string loadedMailKey = null; //当前邮件列表对应的key

    /// <summary>
    /// 获得历史邮件信息
    /// </summary>
    /// <returns></returns>
    public List<HistoryMailData> GetHistoryMailInfoList()
    {
        CheckMailKey();
        if(mailDataList.Count == 0)
        {
            // A null result from deserialising is ignored and the empty list is kept.
            List<HistoryMailData> mailDataArray = JsonConvert.DeserializeObject<List<HistoryMailData>>(PlayerPrefs.GetString(historyMailJsonName + HGameC.playerUtil.GetGameShowId()));
            if(mailDataArray != null)
            {
                mailDataList = mailDataArray;
            }
        }
        //邮件数据检查
        return CheckMailInfoList();
    }

    /// <summary>
    /// 检查邮件数据按时间排序 只保留最近10天和30封的邮件
    /// </summary>
    List<HistoryMailData> CheckMailInfoList()
    {
        //按照时间排序
        List<HistoryMailData> dataList = mailDataList;
        // Sorts the cached list in place, newest first, and returns that same list object, not a
        // copy. The loop walks from the end so removals never shift entries not yet visited:
        // indexes 30 and above are dropped, then any mail older than 864000000 ms (10 × 24 × 3600
        // × 1000).
        dataList.Sort(SortByStamp);
        bool isChange = false;
        long currtenTamp = HGameC.player.getTimeMillis();
        long removeTimeTamp = 864000000;//10天
        for (int i = dataList.Count - 1;i >= 0;i--)
        {
            if(i >= mailMax)
            {
                isChange = true;
                dataList.RemoveAt(i);
            }
            else
            {
                HistoryMailData data = dataList[i];
                if(currtenTamp - data.sendTimeStamp> removeTimeTamp)
                {
                    isChange = true;
                    dataList.RemoveAt(i);
                }
            }
        }
        //如果实际发生了修改则重新更新本地缓存
        if (isChange)
        {
            SaveHistoryMail();
        }

        return dataList;
    }

    /// <summary>
    /// Negating CompareTo reverses the order: x at 200 and y at 100 gives -1, so the newer mail
    /// sorts first.
    /// </summary>
    int SortByStamp(HistoryMailData x, HistoryMailData y)
    {
        //时间倒序
        return -x.sendTimeStamp.CompareTo(y.sendTimeStamp);
    }

    /// <summary>
    /// 游戏切换时清空列表以便重新读取
    /// </summary>
    void CheckMailKey()
    {
        string mailKey = historyMailJsonName + HGameC.playerUtil.GetGameShowId();
        if (loadedMailKey != mailKey)
        {
            mailDataList = new List<HistoryMailData>();
            loadedMailKey = mailKey;
        }
    }


    /// <summary>
    /// 邮件数据保存本地
    /// </summary>
    /// <param name="mailData"></param>
    public void SaveMailToLocalCache(HistoryMailData mailData)
    {
        //本服务器没有邮件数据使用则重新从缓存读取
        CheckMailKey();
        // The same reload as in GetHistoryMailInfoList runs here, so a new mail is appended to the
        // stored history rather than replacing it.
        if (mailDataList.Count == 0)
        {
            List<HistoryMailData> mailDataArray = JsonConvert.DeserializeObject<List<HistoryMailData>>(PlayerPrefs.GetString(historyMailJsonName + HGameC.playerUtil.GetGameShowId()));
            if (mailDataArray != null)
            {
                mailDataList = mailDataArray;
            }
        }

        // Appended without sorting or trimming, so storage can hold more than 30 mails until the
        // next read.
        mailDataList.Add(mailData);

        //数据检查在获取列表时处理在此只需缓存数据即可
        SaveHistoryMail();
    }

    /// <summary>
    /// 保存本地数据
    /// </summary>
    void SaveHistoryMail()
    {
        string jsonStr = JsonConvert.SerializeObject(mailDataList);
        PlayerPrefs.SetString(historyMailJsonName + HGameC.playerUtil.GetGameShowId(), jsonStr);
    }
}
