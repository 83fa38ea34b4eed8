/*
 * Plain data with two strings, a detail text and an icon string.
 */
using UnityEngine;
using Newtonsoft.Json;

public class PrerogativeGiftItemData
{
    //明细内容
    public string dis;
    public string icon;
}
