/*
 * Plain holder for one gift entry: function id, config, state, server data and two long time
 * values.
 */
using UnityEngine;

public class PrerogativeGiftData
{
    public int functionId;
    public GPrerogativeGiftConfig config;
    public PrerogativeGiftState state;
    public PrerogativeOneData serverData;
    public long closeTime;//高级见面礼关闭时间点
    public long coolTime;
}
