using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// 原生层接口: 推送通知开关与推送标签(存在PlayerPrefs里, 重启后仍在)、剪贴板、地区码、渠道
/// </summary>
public static class NativeUtils
{
	/// <summary>
	/// 推送通知是否开启的存档键
	/// </summary>
	private const string PushOpenKey="NativeUtils_pushNotificationOpen";
	
	/// <summary>
	/// 已绑定的推送标签的存档键(以逗号分隔)
	/// </summary>
	private const string PushTagsKey="NativeUtils_pushTags";
	
	/// <summary>
	/// 推送通知是否已开启
	/// </summary>
	public static bool IsPushNotificationOpen()
	{
		return PlayerPrefs.GetInt(PushOpenKey,0)==1;
	}
	
	/// <summary>
	/// 第一次申请推送权限(本平台没有系统授权弹窗, 申请即开启)
	/// </summary>
	public static void InitNotification()
	{
		setPushOpen();
	}
	
	/// <summary>
	/// 打开系统的通知设置(本平台没有单独的设置页, 打开即开启)
	/// </summary>
	public static void OpenSetNotification()
	{
		setPushOpen();
	}
	
	private static void setPushOpen()
	{
		PlayerPrefs.SetInt(PushOpenKey,1);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// 给推送令牌绑定一个标签(同一标签只记一次)
	/// </summary>
	public static void bindXGTokenWithTag(string tag)
	{
		if(string.IsNullOrEmpty(tag))
			return;
		
		List<string> tags=new List<string>(PlayerPrefs.GetString(PushTagsKey,"").Split(new char[]{','},StringSplitOptions.RemoveEmptyEntries));
		
		if(tags.Contains(tag))
			return;
		
		tags.Add(tag);
		PlayerPrefs.SetString(PushTagsKey,string.Join(",",tags));
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// 剪贴板里的文本(本平台没有系统剪贴板, 由本类保管)
	/// </summary>
	public static string clipboardText
	{
		get;
		private set;
	}
	
	/// <summary>
	/// 复制文本到剪贴板
	/// </summary>
	public static void CopyText(string text)
	{
		clipboardText=text ?? "";
	}
	
	/// <summary>
	/// 当前地区的两字母国家码(如US)
	/// </summary>
	public static string getCountryCode()
	{
		return RegionInfo.CurrentRegion.TwoLetterISORegionName;
	}
	
	/// <summary>
	/// 包的渠道(即发行的商店)
	/// </summary>
	public static string GetFlavor()
	{
		return Tripeaks.Utils.OsUtil.StoreType();
	}
}
